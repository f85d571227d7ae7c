/*
 * Builds a small timetable in memory, turns it into FET XML text, writes it to the path in the
 * first argument, then loads that file back and prints the entities and constraints it finds. Main
 * must fill the shared GMETHOD day and hour name lists first, because GenerateXML_Timetable
 * indexes them directly and the constraint conversions map day and hour IDs to those names.
 * Writing is done by plain string concatenation, with GenerateXML_List wrapping each object's own
 * GenerateXML output. Reading goes through the objects' ImportFromXML and
 * ImportFromXmlToListObjects, each called on a fresh instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Xml;
using TimeTableLinking.Globals;
using TimeTableLinking.Objects;
using TimeTableLinking.Objects.Space_Constraints;
using TimeTableLinking.Objects.Time_Constraints;

namespace TimeTableLinking.Example
{
	/// <summary>
	/// Builds a small timetable with the library, writes it as a FET file at the path given, reads
	/// the file back and prints what it read.
	/// </summary>
	class Program
	{
		/// <summary>
		/// Exit codes: 2 when no path is given, 1 when the file cannot be written, 0 after the file
		/// is written, read back and printed.
		/// </summary>
		static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.Error.WriteLine("usage: Example <file.fet>");
				return 2;
			}

			// IDs are 1-based positions in these lists, so the constraint text "(1,1)" means
			// Monday at 08:00 and "(2,3)" means Tuesday at 10:00. The three entries per list also
			// match the <Number>3</Number> heads and the indexes 0 to 2 used in
			// GenerateXML_Timetable.
			GMETHOD.Day_Names = new List<string> { "Monday", "Tuesday", "Wednesday" };
			GMETHOD.Hour_Names = new List<string> { "08:00", "09:00", "10:00" };

			try
			{
				// The whole document is built before the file is opened, so a failure while
				// building leaves no partial file behind.
				File.WriteAllText(args[0], GenerateXML_Timetable());
			}
			catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException || exception is ArgumentException)
			{
				// Only IO, access and argument errors are caught; an invalid path, for example,
				// lands here as an ArgumentException. Any other exception propagates out of Main.
				Console.Error.WriteLine(string.Format("cannot write {0}: {1}", args[0], exception.Message));
				return 1;
			}
			Console.WriteLine(string.Format("wrote {0}", args[0]));

			// Loads the file from disk rather than reusing the string, so what gets printed is
			// what was actually written.
			XmlDocument document = new XmlDocument();
			document.Load(args[0]);
			Print_Timetable(document.DocumentElement);
			return 0;
		}

		#region Build and write
		/// <summary>
		/// Builds one year of 30 students with one group split into subgroups of 14 and 16, two
		/// teachers, two subjects, one room, three activities, and time and space constraints, then
		/// concatenates each list section inside a &lt;fet&gt; root.
		/// </summary>
		static string GenerateXML_Timetable()
		{
			Institution institution = new Institution { NameSchool = "Central", IdSchool = "12" };
			Comments comments = new Comments { TenNamHoc = "2026-2027", MaNamHoc = "NH26", TenHocKy = "Term 1", MaHocKy = "HK1", CYRAFEN_Timetable_Version = "1.0" };

			Subgroup subgroup1 = new Subgroup { Name = "10A1", Number_of_Students = 14 };
			Subgroup subgroup2 = new Subgroup { Name = "10A2", Number_of_Students = 16 };
			Group group = new Group { Name = "10A", Number_of_Students = 30, Subgroups_List = new List<Subgroup> { subgroup1, subgroup2 } };
			Year year = new Year { Name = "10", Number_of_Students = 30, Groups_List = new List<Group> { group } };

			Teacher ann = new Teacher { Name = "Ann" };
			Teacher bob = new Teacher { Name = "Bob" };
			Subject math = new Subject { Name = "Math" };
			Subject physics = new Subject { Name = "Physics" };
			Activity_Tag lab = new Activity_Tag { Name = "Lab" };
			// DEFINE.NULL is the same value GMETHOD.GetValueFromXmlNode returns for an absent
			// element. This tag is used only by activities and is not added to Activity_Tags_List,
			// which lists only lab.
			Activity_Tag noTag = new Activity_Tag { Name = DEFINE.NULL };
			Building building = new Building { Name = "Main" };
			Room room = new Room { Name = "R1", Building = building, Capacity = 30 };

			Activity activity1 = new Activity { Id = 1, Teachers_List = new List<Teacher> { ann, bob }, Subject = math, Activity_Tag = noTag, Students = "10A", Duration = 1, Total_Duration = 1, Active = true };
			Activity activity2 = new Activity { Id = 2, Teachers_List = new List<Teacher> { ann }, Subject = physics, Activity_Tag = lab, Students = "10A1", Duration = 1, Total_Duration = 1, Active = true };
			Activity activity3 = new Activity { Id = 3, Teachers_List = new List<Teacher> { bob }, Subject = physics, Activity_Tag = noTag, Students = DEFINE.NULL, Duration = 1, Total_Duration = 1, Active = true };

			// List constraints are given as "~"-separated text along with a Number_of_ count. The
			// String2List_InternalConversion calls that follow build the internal lists that
			// GenerateXML writes; the tests show that a count of 0 leaves the list empty and that
			// a repeated entry throws ArgumentException.
			ConstraintTeacherNotAvailableTimes notAvailable = new ConstraintTeacherNotAvailableTimes { Weight_Percentage = 100, Teacher = "Ann", Number_of_Not_Available_Times = 2, Not_Available_Time_List = "(1,1)~(2,3)" };
			ConstraintBreakTimes breakTimes = new ConstraintBreakTimes { Weight_Percentage = 100, Number_of_Break_Times = 1, Break_Time_List = "(3,3)" };
			ConstraintActivitiesNotOverlapping notOverlapping = new ConstraintActivitiesNotOverlapping { Weight_Percentage = 100, Number_of_Activities = 2, Activity_Id_List = "1~2" };
			ConstraintActivityPreferredRooms preferredRooms = new ConstraintActivityPreferredRooms { Weight_Percentage = 100, Activity_Id = 1, Number_of_Preferred_Rooms = 1, Preferred_Room_List = "R1" };
			notAvailable.String2List_InternalConversion();
			breakTimes.String2List_InternalConversion();
			notOverlapping.String2List_InternalConversion();
			preferredRooms.String2List_InternalConversion();

			string XML = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<fet version=\"5.0.0\">\n";
			// ToString output is placed straight into element text, so it is escaped with
			// SecurityElement.Escape. The Comments string spans several lines joined by "\n".
			XML += string.Format("<Institution_Name>{0}</Institution_Name>\n<Comments>{1}</Comments>\n", SecurityElement.Escape(institution.ToString()), SecurityElement.Escape(comments.ToString()));
			// Only the Hours and Days sections carry a <Number> head. The other sections pass
			// DEFINE.NULL as the head, which GenerateXML_List inserts as-is after the opening tag.
			XML += GenerateXML_List("Hours_List", "<Number>3</Number>\n", new Hour { Name = GMETHOD.Hour_Names[0] }, new Hour { Name = GMETHOD.Hour_Names[1] }, new Hour { Name = GMETHOD.Hour_Names[2] });
			XML += GenerateXML_List("Days_List", "<Number>3</Number>\n", new Day { Name = GMETHOD.Day_Names[0] }, new Day { Name = GMETHOD.Day_Names[1] }, new Day { Name = GMETHOD.Day_Names[2] });
			// Only the year is passed in; its groups and subgroups are written nested inside it.
			XML += GenerateXML_List("Students_List", DEFINE.NULL, year);
			XML += GenerateXML_List("Teachers_List", DEFINE.NULL, ann, bob);
			XML += GenerateXML_List("Subjects_List", DEFINE.NULL, math, physics);
			XML += GenerateXML_List("Activity_Tags_List", DEFINE.NULL, lab);
			XML += GenerateXML_List("Activities_List", DEFINE.NULL, activity1, activity2, activity3);
			XML += GenerateXML_List("Buildings_List", DEFINE.NULL, building);
			XML += GenerateXML_List("Rooms_List", DEFINE.NULL, room);
			// The basic compulsory constraints have no list text, so they are created inline
			// without a conversion call.
			XML += GenerateXML_List("Time_Constraints_List", DEFINE.NULL, new ConstraintBasicCompulsoryTime { Weight_Percentage = 100 }, notAvailable, breakTimes, notOverlapping);
			XML += GenerateXML_List("Space_Constraints_List", DEFINE.NULL, new ConstraintBasicCompulsorySpace { Weight_Percentage = 100 },
				new ConstraintActivityPreferredRoom { Weight_Percentage = 100, Activity_Id = 2, Room = "R1" }, preferredRooms);
			return XML + "</fet>\n";
		}

		/// <summary>
		/// Returns the opening tag, then head, then every item's GenerateXML in argument order,
		/// then the closing tag. With no items, the result is just the tags around head.
		/// </summary>
		static string GenerateXML_List(string tag, string head, params AbstractObject[] items)
		{
			string XML = string.Format("<{0}>\n{1}", tag, head);
			foreach (AbstractObject item in items)
				XML += item.GenerateXML();
			return XML + string.Format("</{0}>\n", tag);
		}
		#endregion

		#region Read and print
		/// <summary>
		/// Entities are read one element at a time with ImportFromXML, which returns a new object,
		/// so each fresh instance serves only as a reader. Each constraint reader is handed the
		/// whole list element, and the foreach casts every object it returns to that reader's type.
		/// </summary>
		static void Print_Timetable(XmlNode fet)
		{
			foreach (XmlNode node in fet.SelectNodes("Students_List/Year"))
			{
				Year year = (Year)new Year().ImportFromXML(node);
				foreach (Group group in year.Groups_List)
					Console.WriteLine(string.Format("year {0} ({1}): group {2} ({3}) with {4} subgroups", year.Name, year.Number_of_Students, group.Name, group.Number_of_Students, group.Subgroups_List.Count));
			}
			foreach (XmlNode node in fet.SelectNodes("Teachers_List/Teacher"))
				Console.WriteLine(string.Format("teacher {0}", ((Teacher)new Teacher().ImportFromXML(node)).Name));
			foreach (XmlNode node in fet.SelectNodes("Activities_List/Activity"))
			{
				Activity activity = (Activity)new Activity().ImportFromXML(node);
				// For activity 1 this prints "Ann and Bob".
				List<string> teachers = activity.Teachers_List.ConvertAll(teacher => teacher.Name);
				Console.WriteLine(string.Format("activity {0}: {1}, {2}, tag '{3}', students '{4}'", activity.Id, string.Join(" and ", teachers), activity.Subject.Name, activity.Activity_Tag.Name, activity.Students));
			}

			XmlNode time = fet.SelectSingleNode("Time_Constraints_List");
			XmlNode space = fet.SelectSingleNode("Space_Constraints_List");
			foreach (ConstraintBasicCompulsoryTime read in new ConstraintBasicCompulsoryTime().ImportFromXmlToListObjects(time))
				Console.WriteLine(string.Format("basic compulsory time {0}%", read.Weight_Percentage));
			// GetStringIDs maps the day and hour names back to 1-based positions using the GMETHOD
			// lists set in Main, giving text such as "(1,1)~(2,3)".
			foreach (ConstraintTeacherNotAvailableTimes read in new ConstraintTeacherNotAvailableTimes().ImportFromXmlToListObjects(time))
				Console.WriteLine(string.Format("teacher {0} not available at {1}", read.Teacher, read.GetStringIDs()));
			foreach (ConstraintBreakTimes read in new ConstraintBreakTimes().ImportFromXmlToListObjects(time))
				Console.WriteLine(string.Format("break times {0}", read.GetStringIDs()));
			// This prints the list text filled on import. The tests show it is read back sorted,
			// for example "1~2".
			foreach (ConstraintActivitiesNotOverlapping read in new ConstraintActivitiesNotOverlapping().ImportFromXmlToListObjects(time))
				Console.WriteLine(string.Format("activities not overlapping {0}", read.Activity_Id_List));
			foreach (ConstraintBasicCompulsorySpace read in new ConstraintBasicCompulsorySpace().ImportFromXmlToListObjects(space))
				Console.WriteLine(string.Format("basic compulsory space {0}%", read.Weight_Percentage));
			foreach (ConstraintActivityPreferredRoom read in new ConstraintActivityPreferredRoom().ImportFromXmlToListObjects(space))
				Console.WriteLine(string.Format("activity {0} preferred room {1}", read.Activity_Id, read.Room));
			// Preferred_Room_List is text filled on import. It is only printed here, so no
			// conversion is needed.
			foreach (ConstraintActivityPreferredRooms read in new ConstraintActivityPreferredRooms().ImportFromXmlToListObjects(space))
				Console.WriteLine(string.Format("activity {0} preferred rooms {1}", read.Activity_Id, read.Preferred_Room_List));
		}
		#endregion
	}
}
