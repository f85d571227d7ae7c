/*
 * Carries a weight percentage plus subject, activity tag and room strings for one space
 * constraint, and converts them to and from XML. GenerateXML wraps each field in its own child
 * element under the constraint tag. ImportFromXML parses a node into a fresh object and leaves the
 * object it is called on as it was. AssigningObject is the field-by-field copy that import uses in
 * both directions.
 */
using System;
using System.Xml;
using System.Security;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Space_Constraints
{
	public class ConstraintSubjectActivityTagPreferredRoom : Space_Constraint
	{
		/// <summary>
		/// The inherited Tag_Constraint gets the same tag that the Begin and End helpers write, so
		/// the element name is known before any import or export.
		/// </summary>
		public ConstraintSubjectActivityTagPreferredRoom()
		{
			this.Tag_Constraint = DEFINE.Tag_ConstraintSubjectActivityTagPreferredRoom;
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
		private string sSubject;
		public string Subject
		{
			get
			{
				return sSubject;
			}
			set
			{
				sSubject = value;
			}
		}
		private string sActivityTag;
		public string Activity_Tag
		{
			get
			{
				return sActivityTag;
			}
			set
			{
				sActivityTag = value;
			}
		}
		private string sRoom;
		public string Room
		{
			get
			{
				return sRoom;
			}
			set
			{
				sRoom = value;
			}
		}
		#endregion

		#region *** PUBLIC METHOD ***
		/// <summary>
		/// Copies the four values one by one. The cast throws InvalidCastException if the source is
		/// another constraint type.
		/// </summary>
		public override void AssigningObject ( AbstractObject aoObject )
		{
			ConstraintSubjectActivityTagPreferredRoom csatprNew = (ConstraintSubjectActivityTagPreferredRoom) aoObject;
			this.Weight_Percentage = csatprNew.Weight_Percentage;
			this.Subject = csatprNew.Subject;
			this.Activity_Tag = csatprNew.Activity_Tag;
			this.Room = csatprNew.Room;
		}

		#region * GENERATE XML FILE *
		public override String GenerateXML () 
		{
			// Child order is weight, subject, activity tag, room. Text values are escaped.
			return String.Format ( "{0}{1}{2}{3}{4}{5}" , 
				this.GenerateXML_ConstraintSubjectActivityTagPreferredRoom_Begin () , 
				this.GenerateXML_ConstraintSubjectActivityTagPreferredRoom_Weight_Percentage () , 
				this.GenerateXML_ConstraintSubjectActivityTagPreferredRoom_Subject () , 
				this.GenerateXML_ConstraintSubjectActivityTagPreferredRoom_Activity_Tag () , 
				this.GenerateXML_ConstraintSubjectActivityTagPreferredRoom_Room () , 
				this.GenerateXML_ConstraintSubjectActivityTagPreferredRoom_End ()  );
		}
		#endregion

		#region * IMPORT FROM XML FILE *
		/// <summary>
		/// Works on a snapshot. MemberwiseClone saves the current values, and the parsed values are
		/// written into this object. They are then copied into a new instance, and the snapshot is
		/// copied back. The caller's object ends unchanged and the returned one holds the node's
		/// data.
		/// </summary>
		public override AbstractObject ImportFromXML (XmlNode Node)
		{
			ConstraintSubjectActivityTagPreferredRoom csatprObject = (ConstraintSubjectActivityTagPreferredRoom) this.MemberwiseClone () ;

			// Each child must be present, or InnerText on the null result throws. The weight text
			// must be an integer, such as "95", or Convert.ToInt32 throws FormatException.
			this.Weight_Percentage = Convert.ToInt32 ( Node.SelectSingleNode ( DEFINE.Tag_ConstraintSubjectActivityTagPreferredRoom_Weight_Percentage ).InnerText ) ;
			this.Subject = Node.SelectSingleNode ( DEFINE.Tag_ConstraintSubjectActivityTagPreferredRoom_Subject ).InnerText ;
			this.Activity_Tag = Node.SelectSingleNode ( DEFINE.Tag_ConstraintSubjectActivityTagPreferredRoom_Activity_Tag ).InnerText ;
			this.Room = Node.SelectSingleNode ( DEFINE.Tag_ConstraintSubjectActivityTagPreferredRoom_Room ).InnerText ;
			ConstraintSubjectActivityTagPreferredRoom csatprNew = new ConstraintSubjectActivityTagPreferredRoom ();
			csatprNew.AssigningObject ( this ) ;
			this.AssigningObject ( csatprObject ) ;
			return csatprNew ;
		}
		#endregion

		#region * GENERATE XML FUNCTION *
		private 	String 	GenerateXML_ConstraintSubjectActivityTagPreferredRoom_Begin () 
		{
			return String.Format		 ( "\t<{0}>\n"		, DEFINE.Tag_ConstraintSubjectActivityTagPreferredRoom ) ;
		}

		private 	String 	GenerateXML_ConstraintSubjectActivityTagPreferredRoom_End () 
		{
			return String.Format		 ( "\t</{0}>\n"	, DEFINE.Tag_ConstraintSubjectActivityTagPreferredRoom ) ;
		}

		private 	String 	GenerateXML_ConstraintSubjectActivityTagPreferredRoom_Weight_Percentage ()
		{
			return String.Format		 ( "\t\t<{0}>{1}</{0}>\n"	, DEFINE.Tag_ConstraintSubjectActivityTagPreferredRoom_Weight_Percentage , this.Weight_Percentage.ToString () ) ;
		}

		/// <summary>
		/// ToString on a null Subject throws, so Subject, and likewise Activity_Tag and Room, must
		/// be set before GenerateXML runs.
		/// </summary>
		private 	String 	GenerateXML_ConstraintSubjectActivityTagPreferredRoom_Subject ()
		{
			return String.Format		 ( "\t\t<{0}>{1}</{0}>\n"	, DEFINE.Tag_ConstraintSubjectActivityTagPreferredRoom_Subject , SecurityElement.Escape(this.Subject.ToString ()) ) ;
		}

		private 	String 	GenerateXML_ConstraintSubjectActivityTagPreferredRoom_Activity_Tag ()
		{
			return String.Format		 ( "\t\t<{0}>{1}</{0}>\n"	, DEFINE.Tag_ConstraintSubjectActivityTagPreferredRoom_Activity_Tag , SecurityElement.Escape(this.Activity_Tag.ToString ()) ) ;
		}

		private 	String 	GenerateXML_ConstraintSubjectActivityTagPreferredRoom_Room ()
		{
			return String.Format		 ( "\t\t<{0}>{1}</{0}>\n"	, DEFINE.Tag_ConstraintSubjectActivityTagPreferredRoom_Room , SecurityElement.Escape(this.Room.ToString ()) ) ;
		}	
		#endregion
		#endregion
	}
}
