using System.Xml;
using TimeTableLinking.Objects.Time_Constraints;
using Xunit;

namespace TimeTableLinking.Tests
{
	public class ListTextTests
	{
		[Fact]
		public void DayAndHourIdText_IsWrittenAsNames_AndReadBackAsIds()
		{
			Fet.SetDaysAndHours();
			ConstraintTeacherNotAvailableTimes constraint = new ConstraintTeacherNotAvailableTimes
			{
				Weight_Percentage = 100, Teacher = "Ann", Number_of_Not_Available_Times = 2, Not_Available_Time_List = "(2,1)~(1,3)"
			};
			constraint.String2List_InternalConversion();
			string xml = constraint.GenerateXML();

			Fet.AssertSame("<ConstraintTeacherNotAvailableTimes><Weight_Percentage>100</Weight_Percentage><Teacher>Ann</Teacher>"
				+ "<Number_of_Not_Available_Times>2</Number_of_Not_Available_Times>"
				+ "<Not_Available_Time><Day>Monday</Day><Hour>10:00</Hour></Not_Available_Time>"
				+ "<Not_Available_Time><Day>Tuesday</Day><Hour>08:00</Hour></Not_Available_Time></ConstraintTeacherNotAvailableTimes>", xml);
			ConstraintTeacherNotAvailableTimes read = (ConstraintTeacherNotAvailableTimes)new ConstraintTeacherNotAvailableTimes().ImportFromXML(Fet.Element(xml));
			Assert.Equal("(1,3)~(2,1)", read.GetStringIDs());
		}
	}
}
