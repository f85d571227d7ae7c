using System;
using System.Collections.Generic;
using System.Xml;

namespace TimeTableLinking.Globals
{
	/// <summary>
	/// Shared helpers of the objects: day and hour IDs to names and back, and the text of an
	/// optional element. An ID is the 1-based position of a name in Day_Names or Hour_Names,
	/// which the caller fills in the timetable's order.
	/// </summary>
	public class GMETHOD
	{
		public enum EntityType
		{
			Day,
			Hour,
			DAY = Day,
			HOUR = Hour,
			day = Day,
			hour = Hour
		}

		public static List<string> Day_Names = new List<string>();
		public static List<string> Hour_Names = new List<string>();

		public static string EntityID2Entity(string ID, EntityType type)
		{
			return Names(type)[Convert.ToInt32(ID) - 1];
		}

		public static string Entity2EntityID(string Name, EntityType type)
		{
			return (Names(type).IndexOf(Name) + 1).ToString();
		}

		/// <summary>
		/// The text of Node, or DEFINE.NULL when the element is absent.
		/// </summary>
		public static string GetValueFromXmlNode(XmlNode Node)
		{
			if (Node == null)
				return DEFINE.NULL;
			return Node.InnerText;
		}

		private static List<string> Names(EntityType type)
		{
			return type == EntityType.Day ? Day_Names : Hour_Names;
		}
	}
}
