/*
 * xUnit tests that round-trip every time and space constraint class through a shared fixture file,
 * check that ImportFromXML returns a new object and leaves the caller untouched, and check
 * String2List_InternalConversion with a zero count and with repeated entries. Classes listed in
 * TextOnly need that conversion before they are written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using TimeTableLinking.Objects;
using TimeTableLinking.Objects.Space_Constraints;
using TimeTableLinking.Objects.Time_Constraints;
using Xunit;

namespace TimeTableLinking.Tests
{
	public class ConstraintTests
	{
		/// <summary>
		/// Constraints whose import leaves only the list text, so the caller turns it into the list
		/// before writing.
		/// </summary>
		static readonly string[] TextOnly =
		{
			"ConstraintActivityPreferredRooms", "ConstraintActivityTagPreferredRooms", "ConstraintSubjectActivityTagPreferredRooms",
			"ConstraintStudentsSetHomeRooms", "ConstraintTeacherHomeRooms", "ConstraintActivitiesSameStartingDay", "ConstraintActivitiesSameStartingHour",
			"ConstraintActivitiesSameStartingTime", "ConstraintMinDaysBetweenActivities", "ConstraintMaxDaysBetweenActivities", "ConstraintMinGapsBetweenActivities"
		};

		/// <summary>
		/// Reflection picks up every direct or indirect subclass of Time_Constraint or
		/// Space_Constraint in the library assembly. A new constraint class is therefore tested
		/// automatically and needs exactly one element of its own name in data/constraints.fet.
		/// </summary>
		public static IEnumerable<object[]> ConstraintClasses()
		{
			return typeof(AbstractObject).Assembly.GetTypes()
				.Where(t => t.IsSubclassOf(typeof(Time_Constraint)) || t.IsSubclassOf(typeof(Space_Constraint)))
				.Select(t => new object[] { t.Name });
		}

		[Theory]
		[MemberData(nameof(ConstraintClasses))]
		public void Constraint_ReadFromItsList_IsWrittenBackTheSame(string className)
		{
			// Day and hour names are set because the time constraints map IDs to these names. The
			// "<" and "&" in some names make the writers' escaping part of the check.
			Fet.SetDaysAndHours();
			Type type = typeof(AbstractObject).Assembly.GetTypes().Single(t => t.Name == className);
			XmlDocument file = new XmlDocument();
			file.Load(Path.Combine(AppContext.BaseDirectory, "data", "constraints.fet"));
			// "//" finds the first element with the class's name anywhere in the file. The reader
			// is given that element's parent, and Assert.Single then requires the parent to hold
			// only one element of this type.
			XmlNode element = file.SelectSingleNode("//" + type.Name);

			List<AbstractObject> read = ((AbstractObject)Activator.CreateInstance(type)).ImportFromXmlToListObjects(element.ParentNode);

			Assert.Single(read);
			if (TextOnly.Contains(type.Name))
				((dynamic)read[0]).String2List_InternalConversion();
			// AssertSame compares element names and trimmed leaf text in document order, so
			// whitespace and attributes do not affect the result.
			Fet.AssertSame(element.OuterXml, read[0].GenerateXML());

			// Read again through the object read, and copied into one whose lists are then emptied:
			// neither shares a list with it.
			AbstractObject again = read[0].ImportFromXML(element);
			if (TextOnly.Contains(type.Name))
				((dynamic)again).String2List_InternalConversion();
			Fet.AssertSame(element.OuterXml, again.GenerateXML());
			AbstractObject copy = (AbstractObject)Activator.CreateInstance(type);
			copy.AssigningObject(read[0]);
			// Type.GetFields does not return private fields of base classes, so only the
			// SortedList fields declared by the constraint class itself are cleared; "?." skips
			// any that are null.
			foreach (FieldInfo list in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(SortedList)))
				((SortedList)list.GetValue(copy))?.Clear();
			Fet.AssertSame(element.OuterXml, read[0].GenerateXML());
		}

		[Fact]
		public void ImportFromXML_ReturnsANewObject_AndLeavesTheCallerAsItWas()
		{
			// The caller holds values that differ from the element's, so a reader that wrote into
			// itself would change its own XML and fail the final Equal.
			ConstraintTeacherMaxGapsPerDay caller = new ConstraintTeacherMaxGapsPerDay { Weight_Percentage = 50, Teacher = "Bob", Max_Gaps = 3 };
			string before = caller.GenerateXML();

			AbstractObject read = caller.ImportFromXML(Fet.Element(
				"<ConstraintTeacherMaxGapsPerDay><Weight_Percentage>100</Weight_Percentage><Teacher_Name>Ann</Teacher_Name><Max_Gaps>1</Max_Gaps></ConstraintTeacherMaxGapsPerDay>"));

			Assert.NotSame(caller, read);
			Assert.Equal(before, caller.GenerateXML());
		}

		[Fact]
		public void CountOfZero_LeavesTheListEmpty_AndTheTextUntouched()
		{
			ConstraintActivityPreferredRooms constraint = new ConstraintActivityPreferredRooms { Weight_Percentage = 100, Activity_Id = 3, Number_of_Preferred_Rooms = 0, Preferred_Room_List = "R1~R2" };

			constraint.String2List_InternalConversion();

			// "Preferred_Room>" matches the opening and closing tags of a room entry but not
			// "Number_of_Preferred_Rooms>", so this checks only that no room element is written.
			Assert.DoesNotContain("Preferred_Room>", constraint.GenerateXML());
			Assert.Equal("R1~R2", constraint.Preferred_Room_List);
		}

		[Fact]
		public void RepeatedDayAndHourOrRoom_ThrowsArgumentException()
		{
			Fet.SetDaysAndHours();
			// The pair (1,2) appears twice. Both the text conversion and the import with two
			// identical Preferred_Room elements are expected to throw ArgumentException.
			ConstraintTeacherNotAvailableTimes times = new ConstraintTeacherNotAvailableTimes { Number_of_Not_Available_Times = 2, Not_Available_Time_List = "(1,2)~(1,2)" };

			Assert.Throws<ArgumentException>(() => times.String2List_InternalConversion());
			Assert.Throws<ArgumentException>(() => new ConstraintActivityPreferredRooms().ImportFromXML(Fet.Element(
				"<ConstraintActivityPreferredRooms><Weight_Percentage>100</Weight_Percentage><Activity_Id>3</Activity_Id>"
				+ "<Number_of_Preferred_Rooms>2</Number_of_Preferred_Rooms><Preferred_Room>R1</Preferred_Room><Preferred_Room>R1</Preferred_Room></ConstraintActivityPreferredRooms>")));
		}
	}
}
