/*
 * Holds one unavailable slot for a students set as a Day and Hour pair. It converts the slot to
 * and from an XML element that uses the not-available-time list tag, with day and hour child
 * elements. ImportFromXML fills the receiver itself and returns it instead of creating a new
 * object.
 */
using System.Xml;
using System.Security;

namespace TimeTableLinking.Objects.Time_Constraints
{
	public class Students_Not_Available_Time : AbstractObject
	{
		#region Declaration

		private Day day;
		public Day Day
		{
			get { return day; }
			set { day = value; }
		}
		private Hour hour;
		public Hour Hour
		{
			get { return hour; }
			set { hour = value; }
		}

		#endregion Declaration

		public Students_Not_Available_Time()
		{
			Tag_Constraint = Globals.DEFINE.Tag_ConstraintStudentsSetNotAvailableTimes_Not_Available_Time_List;
		}

		public override void AssigningObject(AbstractObject aoObject)
		{
			// Shares the source's Day and Hour references instead of copying them.
			Students_Not_Available_Time sna = (Students_Not_Available_Time)aoObject;
			this.Day = sna.Day;
			this.Hour = sna.Hour;
		}

		public override string GenerateXML()
		{
			const string NormalFormat = "{0}{1}{2}{3}";
			object[] Argv = new object[4];
			Argv[0] = GenerateXML_Students_Not_Available_Time_Begin();
			Argv[1] = GenerateXML_Students_Not_Available_Time_Day();
			Argv[2] = GenerateXML_Students_Not_Available_Time_Hour();
			Argv[3] = GenerateXML_Students_Not_Available_Time_End();
			return string.Format(NormalFormat, Argv);
		}

		/// <summary>
		/// Each child element must exist, or InnerText on the null result of SelectSingleNode
		/// throws. The element text becomes the Name of a new Day or Hour.
		/// </summary>
		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			//namming
			Day day = new Day();
			day.Name = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintStudentsSetNotAvailableTimes_Students_Not_Available_Time_Day).InnerText;
			this.Day = day;
			Hour hour = new Hour();
			hour.Name = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintStudentsSetNotAvailableTimes_Students_Not_Available_Time_Hour).InnerText;
			this.Hour = hour;

			return this;
		}

		#region Generate XML
		private string GenerateXML_Students_Not_Available_Time_Begin()
		{
			// Uses the same tag the constructor stores in Tag_Constraint, so the written element
			// matches that tag.
			return string.Format("\t\t<{0}>\n", Globals.DEFINE.Tag_ConstraintStudentsSetNotAvailableTimes_Not_Available_Time_List);
		}

		private string GenerateXML_Students_Not_Available_Time_End()
		{
			return string.Format("\t\t</{0}>\n", Globals.DEFINE.Tag_ConstraintStudentsSetNotAvailableTimes_Not_Available_Time_List);
		}

		private string GenerateXML_Students_Not_Available_Time_Day()
		{
			// Day and Hour must be set, since ToString is called on them; the text is escaped with
			// SecurityElement.Escape.
			return string.Format("\t\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintStudentsSetNotAvailableTimes_Students_Not_Available_Time_Day, SecurityElement.Escape(this.Day.ToString()));
		}

		private string GenerateXML_Students_Not_Available_Time_Hour()
		{
			return string.Format("\t\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintStudentsSetNotAvailableTimes_Students_Not_Available_Time_Hour, SecurityElement.Escape(this.Hour.ToString()));
		}

		#endregion
	}
}
