/*
 * Holds one preferred starting day and hour for subactivities and writes or reads it as an XML
 * element with a day child and an hour child. The children use the FK_Preferred_DayID and
 * FK_Preferred_HourID tag constants. ImportFromXML fills this same instance and returns it.
 * AssigningObject shares the Day and Hour instances rather than copying them.
 */
using System.Xml;
using System.Security;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
	public class Subactivities_Preferred_Starting_Time : AbstractObject
	{
		private Day  _Day;
		private Hour _Hour;

		public Subactivities_Preferred_Starting_Time()
			: base()
		{
			this.Tag_Constraint = DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_Preferred_Starting_Time;
		}

		public Day  Day { get { return _Day;  } set { _Day  = value; } }
		public Hour Hour{ get { return _Hour; } set { _Hour = value; } }

		#region Public Override Methods of AbstractObject

		public override void AssigningObject(AbstractObject aoObject)
		{
			// A non-matching AbstractObject makes the cast throw InvalidCastException.
			Subactivities_Preferred_Starting_Time spsObject = (Subactivities_Preferred_Starting_Time) aoObject;

			this.Day  = spsObject.Day;
			this.Hour = spsObject.Hour;
		}

		public override string GenerateXML()
		{
			return string.Format("{0}{1}{2}{3}",
				GenerateXML_Subactivities_Preferred_Starting_Time_Begin(),
				GenerateXML_Subactivities_Preferred_Starting_Time_Day(),
				GenerateXML_Subactivities_Preferred_Starting_Time_Hour(),
				GenerateXML_Subactivities_Preferred_Starting_Time_End());
		}

		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			Day day = new Day();
				// A missing child makes SelectSingleNode return null and InnerText throw
				// NullReferenceException; a missing hour child fails only after Day has been
				// replaced.
				day.Name = Node.SelectSingleNode(DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_FK_Preferred_DayID).InnerText;

				this.Day = day;

			Hour hour = new Hour();
				hour.Name = Node.SelectSingleNode(DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_FK_Preferred_HourID).InnerText;

				this.Hour = hour;

			return this;
		}

		#endregion

		#region Private Methods

		// <Subactivities_Preferred_Starting_Time>
		private string GenerateXML_Subactivities_Preferred_Starting_Time_Begin()
		{
			return string.Format("\t\t<{0}>\n", DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_Preferred_Starting_Time);
		}

		// </Subactivities_Preferred_Starting_Time>
		private string GenerateXML_Subactivities_Preferred_Starting_Time_End()
		{
			return string.Format("\t\t</{0}>\n", DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_Preferred_Starting_Time);
		}

		private string GenerateXML_Subactivities_Preferred_Starting_Time_Day()
		{
			// Throws NullReferenceException when Day is unset; the escaped text comes from
			// Day.ToString(), not directly from Day.Name.
			return string.Format("\t\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_FK_Preferred_DayID, SecurityElement.Escape(this.Day.ToString()));
		}

		private string GenerateXML_Subactivities_Preferred_Starting_Time_Hour()
		{
			return string.Format("\t\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_FK_Preferred_HourID, SecurityElement.Escape(this.Hour.ToString()));
		}

		#endregion
	}
}
