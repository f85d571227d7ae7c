/*
 * xUnit tests for turning "~"-separated list text into list elements. Day and hour IDs become
 * names through the GMETHOD lists, room names and activity IDs are written as sorted elements, and
 * constraints read from XML hold their list text sorted. The text-to-list direction goes through
 * String2List_InternalConversion; the reverse goes through import or GetStringIDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TimeTableLinking.Objects;
using TimeTableLinking.Objects.Space_Constraints;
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
			// With the names from SetDaysAndHours, (2,1) is Tuesday 08:00 and (1,3) is Monday
			// 10:00. They are written with (1,3) first, and reading back gives "(1,3)~(2,1)".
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

		/// <summary>
		/// The conversion rewrites the text property in place, replacing IDs with names while
		/// keeping the parentheses, commas and "~". For ConstraintSubactivitiesPreferredTimeSlots
		/// the expected text stays as IDs.
		/// </summary>
		[Theory]
		[InlineData("ConstraintTeacherNotAvailableTimes", "(Tuesday,08:00)~(Monday,10:00)")]
		[InlineData("ConstraintStudentsSetNotAvailableTimes", "(Tuesday,08:00)~(Monday,10:00)")]
		[InlineData("ConstraintRoomNotAvailableTimes", "(Tuesday,08:00)~(Monday,10:00)")]
		[InlineData("ConstraintBreakTimes", "(Tuesday,08:00)~(Monday,10:00)")]
		[InlineData("ConstraintActivityPreferredStartingTimes", "(Tuesday,08:00)~(Monday,10:00)")]
		[InlineData("ConstraintActivitiesPreferredStartingTimes", "(Tuesday,08:00)~(Monday,10:00)")]
		[InlineData("ConstraintSubactivitiesPreferredStartingTimes", "(Tuesday,08:00)~(Monday,10:00)")]
		[InlineData("ConstraintActivityPreferredTimeSlots", "(Tuesday,08:00)~(Monday,10:00)")]
		[InlineData("ConstraintActivitiesPreferredTimeSlots", "(Tuesday,08:00)~(Monday,10:00)")]
		[InlineData("ConstraintSubactivitiesPreferredTimeSlots", "(2,1)~(1,3)")]
		public void DayAndHourIdText_KeepsItsSeparators_WhenTurnedIntoTheList(string className, string text)
		{
			Fet.SetDaysAndHours();
			Type type = typeof(AbstractObject).Assembly.GetTypes().Single(t => t.Name == className);
			dynamic constraint = Activator.CreateInstance(type);
			// Single requires each class to have exactly one string property ending in "_List" and
			// one property starting with "Number_of_"; a class with none or several fails here.
			PropertyInfo list = type.GetProperties().Single(p => p.PropertyType == typeof(string) && p.Name.EndsWith("_List"));
			// The count is set to 2 to match the two entries in the text.
			type.GetProperties().Single(p => p.Name.StartsWith("Number_of_")).SetValue(constraint, 2);
			list.SetValue(constraint, "(2,1)~(1,3)");

			constraint.String2List_InternalConversion();

			Assert.Equal(text, list.GetValue(constraint));
			Assert.Equal("(1,3)~(2,1)", constraint.GetStringIDs());
		}

		[Fact]
		public void RoomAndActivityIdText_IsWrittenAsSortedElements()
		{
			// The text is given out of order: "R2~R1" must be written as R1 then R2, and "9~4" as
			// 4 then 9.
			ConstraintActivityPreferredRooms rooms = new ConstraintActivityPreferredRooms { Weight_Percentage = 100, Activity_Id = 3, Number_of_Preferred_Rooms = 2, Preferred_Room_List = "R2~R1" };
			ConstraintActivitiesSameStartingTime ids = new ConstraintActivitiesSameStartingTime { Weight_Percentage = 100, Number_of_Activities = 2, Activity_Id_List = "9~4" };
			rooms.String2List_InternalConversion();
			ids.String2List_InternalConversion();

			Fet.AssertSame("<ConstraintActivityPreferredRooms><Weight_Percentage>100</Weight_Percentage><Activity_Id>3</Activity_Id>"
				+ "<Number_of_Preferred_Rooms>2</Number_of_Preferred_Rooms><Preferred_Room>R1</Preferred_Room><Preferred_Room>R2</Preferred_Room></ConstraintActivityPreferredRooms>", rooms.GenerateXML());
			Fet.AssertSame("<ConstraintActivitiesSameStartingTime><Weight_Percentage>100</Weight_Percentage><Number_of_Activities>2</Number_of_Activities>"
				+ "<Activity_Id>4</Activity_Id><Activity_Id>9</Activity_Id></ConstraintActivitiesSameStartingTime>", ids.GenerateXML());
		}

		/// <summary>
		/// Each case gives a reader instance, the name of its text property, whether to convert
		/// before writing, the text expected after import, and the input XML. Only classes in
		/// ConstraintTests.TextOnly need the conversion; the others rebuild their lists during
		/// import.
		/// </summary>
		public static IEnumerable<object[]> ReadListConstraints()
		{
			// Elements given out of order are read back as sorted text and written back sorted.
			yield return new object[] { new ConstraintActivityPreferredRooms(), "Preferred_Room_List", true, "R1~R2",
				"<ConstraintActivityPreferredRooms><Weight_Percentage>100</Weight_Percentage><Activity_Id>3</Activity_Id>"
				+ "<Number_of_Preferred_Rooms>2</Number_of_Preferred_Rooms><Preferred_Room>R2</Preferred_Room><Preferred_Room>R1</Preferred_Room></ConstraintActivityPreferredRooms>" };
			yield return new object[] { new ConstraintTeacherHomeRooms(), "Preferred_Room_List", true, "R1~R2",
				"<ConstraintTeacherHomeRooms><Weight_Percentage>100</Weight_Percentage><Teacher>Ann</Teacher>"
				+ "<Number_of_Preferred_Rooms>2</Number_of_Preferred_Rooms><Preferred_Room>R1</Preferred_Room><Preferred_Room>R2</Preferred_Room></ConstraintTeacherHomeRooms>" };
			yield return new object[] { new ConstraintMinGapsBetweenActivities(), "Activity_Id_List", true, "4~9",
				"<ConstraintMinGapsBetweenActivities><Weight_Percentage>100</Weight_Percentage><Number_of_Activities>2</Number_of_Activities>"
				+ "<Activity_Id>9</Activity_Id><Activity_Id>4</Activity_Id><MinGaps>1</MinGaps></ConstraintMinGapsBetweenActivities>" };
			yield return new object[] { new ConstraintActivitiesNotOverlapping(), "Activity_Id_List", false, "4~9",
				"<ConstraintActivitiesNotOverlapping><Weight_Percentage>100</Weight_Percentage><Number_of_Activities>2</Number_of_Activities>"
				+ "<Activity_Id>4</Activity_Id><Activity_Id>9</Activity_Id></ConstraintActivitiesNotOverlapping>" };
			// Here the text is expected to hold day and hour names,
			// "(Monday,10:00)~(Tuesday,08:00)", not IDs.
			yield return new object[] { new ConstraintRoomNotAvailableTimes(), "Not_Available_Time_List", false, "(Monday,10:00)~(Tuesday,08:00)",
				"<ConstraintRoomNotAvailableTimes><Weight_Percentage>100</Weight_Percentage><Room>R1</Room><Number_of_Not_Available_Times>2</Number_of_Not_Available_Times>"
				+ "<Not_Available_Time><Day>Monday</Day><Hour>10:00</Hour></Not_Available_Time>"
				+ "<Not_Available_Time><Day>Tuesday</Day><Hour>08:00</Hour></Not_Available_Time></ConstraintRoomNotAvailableTimes>" };
		}

		[Theory]
		[MemberData(nameof(ReadListConstraints))]
		public void ConstraintReadFromFile_HoldsItsListText_AndIsWrittenBack(AbstractObject reader, string property, bool convert, string text, string xml)
		{
			// ImportFromXmlToListObjects expects the parent list element, so the constraint is
			// wrapped in one and the first object returned is used.
			dynamic read = reader.ImportFromXmlToListObjects(Fet.Element("<Constraints_List>" + xml + "</Constraints_List>"))[0];

			Assert.Equal(text, read.GetType().GetProperty(property).GetValue(read));
			if (convert)
				read.String2List_InternalConversion();
			// The expected XML is the input with the out-of-order pairs swapped into sorted order.
			// For cases that were already sorted, the Replace calls change nothing.
			Fet.AssertSame(xml.Replace("R2</Preferred_Room><Preferred_Room>R1", "R1</Preferred_Room><Preferred_Room>R2").Replace("9</Activity_Id><Activity_Id>4", "4</Activity_Id><Activity_Id>9"), read.GenerateXML());
		}
	}
}
