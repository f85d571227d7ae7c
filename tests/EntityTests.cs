using TimeTableLinking.Objects;
using Xunit;

namespace TimeTableLinking.Tests
{
	public class EntityTests
	{
		[Fact]
		public void Group_WithTwoSubgroups_IsReadAndWrittenBack()
		{
			string xml = "<Group><Name>10A</Name><Number_of_Students>30</Number_of_Students>"
				+ "<Subgroup><Name>10A1</Name><Number_of_Students>14</Number_of_Students></Subgroup>"
				+ "<Subgroup><Name>10A2</Name><Number_of_Students>16</Number_of_Students></Subgroup></Group>";

			Group group = (Group)new Group().ImportFromXML(Fet.Element(xml));

			Assert.Equal(2, group.Subgroups_List.Count);
			Fet.AssertSame(xml, group.GenerateXML());
		}

		[Fact]
		public void Activity_WithoutStudentsAndTag_IsWrittenBackWithoutThem()
		{
			string xml = "<Activity><Teacher>Ann</Teacher><Subject>Math</Subject><Duration>1</Duration><Total_Duration>1</Total_Duration>"
				+ "<Id>3</Id><Activity_Group_Id>0</Activity_Group_Id><Active>true</Active></Activity>";

			Activity activity = (Activity)new Activity().ImportFromXML(Fet.Element(xml));

			Fet.AssertSame(xml, activity.GenerateXML());
		}
	}
}
