/*
 * Carries two integers, a weight percentage and a maximum of hours per day, for one time
 * constraint, and converts them to and from XML. GenerateXML writes both as child elements in that
 * order. ImportFromXML parses a node into a new object without changing the one it is called on.
 * AssigningObject is the copy step import uses in both directions.
 */
using System;
using System.Xml;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
	public class ConstraintStudentsMaxHoursDaily : Time_Constraint
	{
		/// <summary>
		/// Sets the inherited Tag_Constraint to the element name that the Begin and End helpers
		/// write.
		/// </summary>
		public ConstraintStudentsMaxHoursDaily()
		{
			this.Tag_Constraint = DEFINE.Tag_ConstraintStudentsMaxHoursDaily;
		}
		
		#region *** GETTER && SETTER ***
		private int nWeightPercentage;
		public int Weight_Percentage
		{
			get
			{
				return nWeightPercentage;
			}
			set
			{
				nWeightPercentage = value;
			}
		}
		private int nMaximumHoursDaily;
		public int Maximum_Hours_Daily
		{
			get
			{
				return nMaximumHoursDaily;
			}
			set
			{
				nMaximumHoursDaily = value;
			}
		}
		#endregion

		#region *** PUBLIC METHOD ***
		/// <summary>
		/// A source of any other type makes the cast throw InvalidCastException.
		/// </summary>
		public override void AssigningObject ( AbstractObject aoObject )
		{
			ConstraintStudentsMaxHoursDaily csmhdNew = (ConstraintStudentsMaxHoursDaily) aoObject;
			this.Weight_Percentage = csmhdNew.Weight_Percentage;
			this.Maximum_Hours_Daily = csmhdNew.Maximum_Hours_Daily;
		}

		#region * GENERATE XML FILE *
		public override String GenerateXML () 
		{
			return String.Format ( "{0}{1}{2}{3}" , 
				this.GenerateXML_ConstraintStudentsMaxHoursDaily_Begin () , 
				this.GenerateXML_ConstraintStudentsMaxHoursDaily_Weight_Percentage () , 
				this.GenerateXML_ConstraintStudentsMaxHoursDaily_Maximum_Hours_Daily () , 
				this.GenerateXML_ConstraintStudentsMaxHoursDaily_End () );
		}
		#endregion

		#region * IMPORT FROM XML FILE * 
		/// <summary>
		/// The object's own values are saved by MemberwiseClone and overwritten with the parsed
		/// ones. These are copied into the returned instance, and the object is then restored from
		/// the snapshot.
		/// </summary>
		public override AbstractObject ImportFromXML (XmlNode Node)
		{
			ConstraintStudentsMaxHoursDaily csmhdObject = (ConstraintStudentsMaxHoursDaily) this.MemberwiseClone () ;
			
			// Both children must exist and hold integer text, such as "6". A missing child throws
			// on InnerText, and non-numeric text makes Convert.ToInt32 throw FormatException.
			this.Weight_Percentage = Convert.ToInt32 ( Node.SelectSingleNode ( DEFINE.Tag_ConstraintStudentsMaxHoursDaily_Weight_Percentage ).InnerText ) ;
			this.Maximum_Hours_Daily = Convert.ToInt32 ( Node.SelectSingleNode ( DEFINE.Tag_ConstraintStudentsMaxHoursDaily_Maximum_Hours_Daily ).InnerText ) ;
			ConstraintStudentsMaxHoursDaily csmhdNew = new ConstraintStudentsMaxHoursDaily ();
			csmhdNew.AssigningObject ( this ) ;
			this.AssigningObject ( csmhdObject ) ;
			return csmhdNew;
		}
		#endregion

		#region * GENERATE XML FUNCTION *
		private 	String 	GenerateXML_ConstraintStudentsMaxHoursDaily_Begin () 
		{
			return String.Format		 ( "\t<{0}>\n"		, DEFINE.Tag_ConstraintStudentsMaxHoursDaily ) ;
		}

		private 	String 	GenerateXML_ConstraintStudentsMaxHoursDaily_End () 
		{
			return String.Format		 ( "\t</{0}>\n"	, DEFINE.Tag_ConstraintStudentsMaxHoursDaily ) ;
		}

		/// <summary>
		/// Integers need no escaping, so unlike the text fields elsewhere they are written with
		/// ToString alone.
		/// </summary>
		private 	String 	GenerateXML_ConstraintStudentsMaxHoursDaily_Weight_Percentage ()
		{
			return String.Format		 ( "\t\t<{0}>{1}</{0}>\n"	, DEFINE.Tag_ConstraintStudentsMaxHoursDaily_Weight_Percentage , this.Weight_Percentage.ToString () ) ;
		}

		
		private 	String 	GenerateXML_ConstraintStudentsMaxHoursDaily_Maximum_Hours_Daily ()
		{
			return String.Format		 ( "\t\t<{0}>{1}</{0}>\n"	, DEFINE.Tag_ConstraintStudentsMaxHoursDaily_Maximum_Hours_Daily , this.Maximum_Hours_Daily.ToString () ) ;
		}
		#endregion
		#endregion
	}
}
