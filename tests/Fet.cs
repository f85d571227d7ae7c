using System.Collections.Generic;
using System.Linq;
using System.Xml;
using TimeTableLinking.Globals;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TimeTableLinking.Tests
{
	/// <summary>
	/// Test helper: FET XML text to nodes, the timetable's days and hours, and a comparison of
	/// two elements by their names and values.
	/// </summary>
	static class Fet
	{
		public static XmlNode Element(string xml)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(xml);
			return document.DocumentElement;
		}

		public static void SetDaysAndHours()
		{
			GMETHOD.Day_Names = new List<string> { "Monday", "Tuesday", "Wed<&" };
			GMETHOD.Hour_Names = new List<string> { "08:00", "09:00 & <", "10:00" };
		}

		public static string Shape(XmlNode node)
		{
			List<XmlNode> children = node.ChildNodes.OfType<XmlElement>().Cast<XmlNode>().ToList();
			if (children.Count == 0)
				return node.Name + "=" + node.InnerText.Trim();
			return node.Name + "{" + string.Join(",", children.Select(Shape)) + "}";
		}

		public static void AssertSame(string expected, string written)
		{
			Assert.Equal(Shape(Element(expected)), Shape(Element(written)));
		}
	}
}
