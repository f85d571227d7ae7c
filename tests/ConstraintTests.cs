using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using TimeTableLinking.Objects;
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
			Fet.SetDaysAndHours();
			Type type = typeof(AbstractObject).Assembly.GetTypes().Single(t => t.Name == className);
			XmlDocument file = new XmlDocument();
			file.Load(Path.Combine(AppContext.BaseDirectory, "data", "constraints.fet"));
			XmlNode element = file.SelectSingleNode("//" + type.Name);

			List<AbstractObject> read = ((AbstractObject)Activator.CreateInstance(type)).ImportFromXmlToListObjects(element.ParentNode);

			Assert.Single(read);
			if (TextOnly.Contains(type.Name))
				((dynamic)read[0]).String2List_InternalConversion();
			Fet.AssertSame(element.OuterXml, read[0].GenerateXML());
		}
	}
}
