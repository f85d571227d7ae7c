/*
 * xUnit round-trip tests for the entity classes, using names that contain escaped "&" and "<".
 * Reading must unescape them and writing must escape them again, or Fet.Element fails to parse the
 * written text. They also check that AssigningObject copies without sharing lists, and they check
 * the display strings of Institution and Comments.
 */
using System;
using System.Collections.Generic;
using TimeTableLinking.Objects;
using Xunit;

namespace TimeTableLinking.Tests
{
	public class EntityTests
	{
		/// <summary>
		/// Activity_Group_Id and Active are included, so the round trip also covers those fields.
		/// </summary>
		const string ActivityXml = "<Activity><Teacher>A&amp;nn</Teacher><Teacher>Bob</Teacher><Subject>M&lt;ath</Subject><Activity_Tag>L&amp;ab</Activity_Tag>"
			+ "<Duration>2</Duration><Total_Duration>4</Total_Duration><Id>3</Id><Activity_Group_Id>3</Activity_Group_Id><Active>false</Active>"
			+ "<Students>10&lt;A</Students></Activity>";

		[Theory]
		[InlineData(typeof(Teacher), "<Teacher><Name>A&amp;nn</Name></Teacher>")]
		[InlineData(typeof(Subject), "<Subject><Name>M&lt;ath</Name></Subject>")]
		[InlineData(typeof(Activity_Tag), "<Activity_Tag><Name>L&amp;ab</Name></Activity_Tag>")]
		[InlineData(typeof(Building), "<Building><Name>M&amp;ain</Name></Building>")]
		[InlineData(typeof(Room), "<Room><Name>R&lt;1</Name><Building>M&amp;ain</Building><Capacity>30</Capacity></Room>")]
		[InlineData(typeof(Day), "<Name>Mon&amp;day</Name>")]
		[InlineData(typeof(Hour), "<Name>08:00 &lt;</Name>")]
		public void Entity_IsReadAndWrittenBack(Type type, string xml)
		{
			AbstractObject read = ((AbstractObject)Activator.CreateInstance(type)).ImportFromXML(Fet.Element(xml));

			Fet.AssertSame(xml, read.GenerateXML());
		}

		[Fact]
		public void Year_WithGroupsAndSubgroups_IsReadAndWrittenBack()
		{
			string xml = "<Year><Name>10 &amp; 11</Name><Number_of_Students>60</Number_of_Students>"
				+ "<Group><Name>10&lt;A</Name><Number_of_Students>30</Number_of_Students>"
				+ "<Subgroup><Name>10&amp;A1</Name><Number_of_Students>14</Number_of_Students></Subgroup>"
				+ "<Subgroup><Name>10A2</Name><Number_of_Students>16</Number_of_Students></Subgroup></Group>"
				+ "<Group><Name>10B</Name><Number_of_Students>30</Number_of_Students></Group></Year>";

			// The year has one group with two subgroups and one group with none, so both the
			// nested and the empty case are written back.
			Year year = (Year)new Year().ImportFromXML(Fet.Element(xml));
			Year copy = new Year();
			copy.AssigningObject(year);
			// The copy's list is cleared before the original is written. The test passes only if
			// AssigningObject gave the copy its own Groups_List.
			copy.Groups_List.Clear();

			Fet.AssertSame(xml, year.GenerateXML());
		}

		[Fact]
		public void Group_WithTwoSubgroups_IsReadAndWrittenBack()
		{
			string xml = "<Group><Name>10A</Name><Number_of_Students>30</Number_of_Students>"
				+ "<Subgroup><Name>10A1</Name><Number_of_Students>14</Number_of_Students></Subgroup>"
				+ "<Subgroup><Name>10A2</Name><Number_of_Students>16</Number_of_Students></Subgroup></Group>";

			Group group = (Group)new Group().ImportFromXML(Fet.Element(xml));

			Group copy = new Group();
			copy.AssigningObject(group);
			// This clears the copy's subgroups; the count of 2 and the XML check then confirm the
			// original still has both.
			copy.Subgroups_List.Clear();

			Assert.Equal(2, group.Subgroups_List.Count);
			Fet.AssertSame(xml, group.GenerateXML());
		}

		[Fact]
		public void Activity_IsReadAndWrittenBack()
		{
			Activity activity = (Activity)new Activity().ImportFromXML(Fet.Element(ActivityXml));

			Fet.AssertSame(ActivityXml, activity.GenerateXML());
		}

		[Fact]
		public void Activity_WithoutStudentsAndTag_IsWrittenBackWithoutThem()
		{
			// The Students and Activity_Tag elements are absent here, and the written XML must
			// omit them too.
			string xml = "<Activity><Teacher>Ann</Teacher><Subject>Math</Subject><Duration>1</Duration><Total_Duration>1</Total_Duration>"
				+ "<Id>3</Id><Activity_Group_Id>0</Activity_Group_Id><Active>true</Active></Activity>";

			Activity activity = (Activity)new Activity().ImportFromXML(Fet.Element(xml));

			Fet.AssertSame(xml, activity.GenerateXML());
		}

		[Fact]
		public void Activity_WithoutSubject_Throws_AndWithANonNumberDuration_ThrowsFormatException()
		{
			// A missing Subject is expected to raise NullReferenceException, and the duration text
			// "two" is expected to raise FormatException from the number parse.
			Assert.Throws<NullReferenceException>(() => new Activity().ImportFromXML(Fet.Element(ActivityXml.Replace("<Subject>M&lt;ath</Subject>", ""))));
			Assert.Throws<FormatException>(() => new Activity().ImportFromXML(Fet.Element(ActivityXml.Replace("<Duration>2<", "<Duration>two<"))));
		}

		[Fact]
		public void AssigningObject_CopyHoldsTheSourceValues()
		{
			Activity source = (Activity)new Activity().ImportFromXML(Fet.Element(ActivityXml));
			Activity copy = new Activity();

			copy.AssigningObject(source);

			Fet.AssertSame(ActivityXml, copy.GenerateXML());
			// Clearing the copy's teachers must leave the source writing both Teacher elements.
			copy.Teachers_List.Clear();
			Fet.AssertSame(ActivityXml, source.GenerateXML());
		}

		[Fact]
		public void InstitutionAndComments_GiveTheirDisplayStrings()
		{
			Institution institution = new Institution { NameSchool = "Central", IdSchool = "12" };
			Comments comments = new Comments { TenNamHoc = "2026-2027", MaNamHoc = "NH26", TenHocKy = "Term 1", MaHocKy = "HK1", CYRAFEN_Timetable_Version = "1.0" };

			// Institution is formatted as Name_(Id); Comments gives year, term and version lines
			// joined by "\n".
			Assert.Equal("Central_(12)", institution.ToString());
			Assert.Equal("2026-2027_(NH26)\nTerm 1_(HK1)\nCYRAFEN_Timetable_(1.0)", comments.ToString());
		}
	}
}
