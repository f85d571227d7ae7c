/*
 * Holds one day-and-hour pair of a break-times constraint and writes or reads it as an XML element
 * with a day child and an hour child. GenerateXML nests the children one tab deeper than the
 * element and escapes the text of Day.ToString() and Hour.ToString(). ImportFromXML fills Day.Name
 * and Hour.Name from those children and returns this same instance, not a new one, so the caller's
 * object is changed.
 */
using System.Xml;
using System.Security;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
	public class Break_Time : AbstractObject
	{
		private Day  _Day;
		private Hour _Hour;

		public Break_Time()
			: base()
		{
			this.Tag_Constraint = DEFINE.Tag_ConstraintBreakTimes_Break_Time;
		}

		public Day  Day { get { return _Day;  } set { _Day  = value; } }
		public Hour Hour{ get { return _Hour; } set { _Hour = value; } }

		#region Public Override Methods of AbstractObject

		public override void AssigningObject(AbstractObject aoObject)
		{
			// A non-matching AbstractObject makes the cast throw InvalidCastException. Day and
			// Hour are copied by reference, so both objects then share the same Day and Hour
			// instances.
			Break_Time btObject = (Break_Time) aoObject;

			this.Day  = btObject.Day;
			this.Hour = btObject.Hour;
		}

		public override string GenerateXML()
		{
			return string.Format("{0}{1}{2}{3}",
				GenerateXML_Break_Time_Begin(),
				GenerateXML_Break_Time_Day(),
				GenerateXML_Break_Time_Hour(),
				GenerateXML_Break_Time_End());
		}

		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			Day day = new Day();
				// SelectSingleNode returns null when a child is missing, so a missing day child
				// throws NullReferenceException here.
				day.Name = Node.SelectSingleNode(DEFINE.Tag_ConstraintBreakTimes_Break_Time_Day).InnerText;

				this.Day = day;

			Hour hour = new Hour();
				// A missing hour child throws here after Day has already been replaced on this.
				hour.Name = Node.SelectSingleNode(DEFINE.Tag_ConstraintBreakTimes_Break_Time_Hour).InnerText;

				this.Hour = hour;

			return this;
		}

		#endregion

		#region Private Methods

		// <Break_Time>
		private string GenerateXML_Break_Time_Begin()
		{
			return string.Format("\t\t<{0}>\n", DEFINE.Tag_ConstraintBreakTimes_Break_Time);
		}

		// </Break_Time>
		private string GenerateXML_Break_Time_End()
		{
			return string.Format("\t\t</{0}>\n", DEFINE.Tag_ConstraintBreakTimes_Break_Time);
		}

		private string GenerateXML_Break_Time_Day()
		{
			// Throws NullReferenceException when Day is unset, as on a freshly constructed object.
			return string.Format("\t\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintBreakTimes_Break_Time_Day, SecurityElement.Escape(this.Day.ToString()));
		}

		private string GenerateXML_Break_Time_Hour()
		{
			return string.Format("\t\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintBreakTimes_Break_Time_Hour, SecurityElement.Escape(this.Hour.ToString()));
		}

		#endregion
	}
}
