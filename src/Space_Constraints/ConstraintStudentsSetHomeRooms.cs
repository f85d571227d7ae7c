/*
 * Keeps a weighted rule linking a students set to preferred rooms, and holds the rooms twice: as a
 * '~'-joined string and as a SortedList keyed by room name. ImportFromXML reads the room elements,
 * sorts them and joins them into the string, but the object it returns has a null list.
 * String2List_InternalConversion then splits the string into that list. GenerateXML writes room
 * elements from the list alone, so the split has to run before it, and AssigningObject gives the
 * target its own copy of the list.
 */
using System;
using System.Collections;
using System.Xml;
using System.Security;

namespace TimeTableLinking.Objects.Space_Constraints
{
	/// <summary>
	/// Space Constraint 'ConstraintStudentsSetHomeRooms'.
	/// </summary>
	public class ConstraintStudentsSetHomeRooms : Space_Constraint
	{
		#region Private members
		private int miWeight_Percentage;
		private string miStudents;
		private int miNumber_of_Preferred_Rooms;
		private string miPreferred_Room_List;

		/// <summary>
		/// Stays null until String2List_InternalConversion fills it or AssigningObject copies a
		/// non-null list in. Each room name is both key and value, so entries are ordered by name
		/// and a name can occur once.
		/// </summary>
		private SortedList miPreferred_Rooms_List = null;
		#endregion Private members

		#region Constructor
		/// <summary>
		/// Create a new ConstraintStudentsSetHomeRooms object.
		/// </summary>
		public ConstraintStudentsSetHomeRooms()
		{
			Tag_Constraint = Globals.DEFINE.Tag_ConstraintStudentsSetHomeRooms;
		}
		#endregion Constructor

		#region Public properties
		/// <summary>
		/// The weight in percentage for the given ConstraintStudentsSetHomeRooms.
		/// </summary>
		public int Weight_Percentage
		{
			set
			{
				miWeight_Percentage = value;
			}
			get
			{
				return miWeight_Percentage;
			}
		}
		/// <summary>
		/// Students set to which the ConstraintStudentsSetHomeRooms applyes.
		/// </summary>
		public string Students
		{
			set
			{
				miStudents = value;
			}
			get
			{
				return miStudents;
			}
		}
		/// <summary>
		/// Number of preferred rooms.
		/// </summary>
		public int Number_of_Preferred_Rooms
		{
			set
			{
				miNumber_of_Preferred_Rooms = value;
			}
			get
			{
				return miNumber_of_Preferred_Rooms;
			}
		}
		/// <summary>
		/// Preferred rooms, separated by '~'.
		/// </summary>
		public string Preferred_Room_List
		{
			set
			{
				miPreferred_Room_List = value;
			}
			get
			{
				return miPreferred_Room_List;
			}
		}
		#endregion Public properties

		/// <summary>
		/// Assigns to the given ConstraintStudentsSetHomeRooms object values from internal one.
		/// </summary>
		/// <param name="aoObject">The AbstractObject object.</param>
		public override void AssigningObject(AbstractObject aoObject)
		{
			ConstraintStudentsSetHomeRooms lcoConstraintStudentsSetHomeRooms = (ConstraintStudentsSetHomeRooms)aoObject;

			Weight_Percentage = lcoConstraintStudentsSetHomeRooms.Weight_Percentage;
			Students = lcoConstraintStudentsSetHomeRooms.Students;
			Number_of_Preferred_Rooms = lcoConstraintStudentsSetHomeRooms.Number_of_Preferred_Rooms;
			Preferred_Room_List = lcoConstraintStudentsSetHomeRooms.Preferred_Room_List;
			
			// The source's list is copied, so adding a room through one object is not seen by the
			// other.
			miPreferred_Rooms_List = lcoConstraintStudentsSetHomeRooms.miPreferred_Rooms_List == null ? null : new SortedList(lcoConstraintStudentsSetHomeRooms.miPreferred_Rooms_List);
		}

		/// <summary>
		/// Splits Preferred_Room_List at each '~' and adds every piece to the list, keeping
		/// whatever entries the list already holds. For "R1~R2", '~' is found at index 2, so "R1"
		/// is added and "R2" is left over; no further '~' turns up, so the loop ends and the code
		/// after it adds "R2". A piece that is already a key, from a repeated name or a second
		/// call, makes SortedList.Add throw ArgumentException.
		/// </summary>
		public void String2List_InternalConversion()
		{
			int liIndex;
			string lsSubstring,
				lsValue;

			if (miPreferred_Rooms_List == null)
				miPreferred_Rooms_List = new SortedList();

			// With a count of zero the string is never read and the list stays empty. Any other
			// count is not compared with the number of pieces.
			if (Number_of_Preferred_Rooms == 0)
				return;

			lsSubstring = Preferred_Room_List;
			liIndex = lsSubstring.IndexOf('~');

			while(liIndex != -1)
			{
				lsValue = lsSubstring.Substring(0, liIndex);
				lsSubstring = lsSubstring.Substring(liIndex + 1);
				liIndex = lsSubstring.IndexOf('~');

				miPreferred_Rooms_List.Add(lsValue, lsValue);
			}
			// The text after the last '~', or the whole string when it has no '~', is a room too
			// and is added here.
			lsValue = lsSubstring;
			miPreferred_Rooms_List.Add(lsValue, lsValue);
		}

		#region Public functions
		/// <summary>
		/// Generates XML string from object.
		/// </summary>
		/// <returns>A XML string.</returns>
		public override string GenerateXML()
		{
			string lsReturn = "{0}" +
				"{1}" +
				"{2}" +
				"{3}" +
				"{4}" +
				"{5}";

			return string.Format(lsReturn,
				GenerateXML_ConstraintStudentsSetHomeRooms_Begin(),
				GenerateXML_ConstraintStudentsSetHomeRooms_Weight_Percentage(),
				GenerateXML_ConstraintStudentsSetHomeRooms_Students(),
				GenerateXML_ConstraintStudentsSetHomeRooms_Number_of_Preferred_Rooms(),
				GenerateXML_ConstraintStudentsSetHomeRooms_Preferred_Room_List(),
				GenerateXML_ConstraintStudentsSetHomeRooms_End()
				);
		}
		
		/// <summary>
		/// Create object from a given XmlNode.
		/// </summary>
		/// <param name="Node">The XmlNode to be parsed.</param>
		/// <returns>An AbstractObject type.</returns>
		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			// A shallow snapshot that shares this instance's room list reference. AssigningObject
			// later restores from it and copies that list.
			ConstraintStudentsSetHomeRooms acoConstraintStudentsSetHomeRooms = (ConstraintStudentsSetHomeRooms)this.MemberwiseClone();


			Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintStudentsSetHomeRooms_Weight_Percentage).InnerText);
			Students = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintStudentsSetHomeRooms_Students).InnerText;
			Number_of_Preferred_Rooms = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintStudentsSetHomeRooms_Number_of_Preferred_Rooms).InnerText);
			XmlNodeList liNodeList = Node.SelectNodes(Globals.DEFINE.Tag_ConstraintStudentsSetHomeRooms_Preferred_Room);

			string lsRooms = "";

			// Collecting the names in a SortedList orders the joined string by name whatever order
			// the XML lists them in. A repeated room element makes Add throw ArgumentException.
			SortedList lslPreferred_Room_List = new SortedList();
			foreach (XmlNode liNode in liNodeList)
			{
				string lsRoom = liNode.InnerText;
				lslPreferred_Room_List.Add(lsRoom, lsRoom);
			}
			// Puts '~' only before the second and later names, so rooms B and A become "A~B".
			for (int i = 0; i < lslPreferred_Room_List.Count; i++)
			{
				string lsValue = (string)lslPreferred_Room_List.GetByIndex(i);
				if (lsRooms != "")
				{
					lsRooms += '~';
				}
				lsRooms += lsValue;
			}
			Preferred_Room_List = lsRooms;

			ConstraintStudentsSetHomeRooms lcoConstraintStudentsSetHomeRooms = new ConstraintStudentsSetHomeRooms();
			// Clearing this list before the copy leaves the returned object with a null list, and
			// String2List_InternalConversion must run on it before GenerateXML. The snapshot still
			// holds the old list and puts it back two lines below.
			miPreferred_Rooms_List = null;
			// The new object is filled from the parsed fields before this instance is restored.
			// Swapping the two calls would hand back the snapshot's old values.
			lcoConstraintStudentsSetHomeRooms.AssigningObject(this);
			this.AssigningObject(acoConstraintStudentsSetHomeRooms);

			return lcoConstraintStudentsSetHomeRooms;
		}
		#endregion Public functions

		#region Private functions
		private string GenerateXML_ConstraintStudentsSetHomeRooms_Begin()
		{
			return string.Format("\t<{0}>\n",
				Globals.DEFINE.Tag_ConstraintStudentsSetHomeRooms);
		}
		private string GenerateXML_ConstraintStudentsSetHomeRooms_End()
		{
			return string.Format("\t</{0}>\n",
				Globals.DEFINE.Tag_ConstraintStudentsSetHomeRooms);
		}
		private string GenerateXML_ConstraintStudentsSetHomeRooms_Weight_Percentage()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n",
				Globals.DEFINE.Tag_ConstraintStudentsSetHomeRooms_Weight_Percentage,
				Weight_Percentage.ToString());
		}
		private string GenerateXML_ConstraintStudentsSetHomeRooms_Students()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n",
				Globals.DEFINE.Tag_ConstraintStudentsSetHomeRooms_Students,
				SecurityElement.Escape(Students.ToString()));
		}
		private string GenerateXML_ConstraintStudentsSetHomeRooms_Number_of_Preferred_Rooms()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n",
				Globals.DEFINE.Tag_ConstraintStudentsSetHomeRooms_Number_of_Preferred_Rooms,
				Number_of_Preferred_Rooms.ToString());
		}
		private string GenerateXML_ConstraintStudentsSetHomeRooms_Preferred_Room_List()
		{
			// Starts from Globals.DEFINE.NULL and appends one escaped element per list entry, in
			// sorted key order. An empty list returns just that starting value.
			string lsReturn = Globals.DEFINE.NULL;

			for (int i = 0; i < miPreferred_Rooms_List.Count; i++)
			{
				string lsValue = miPreferred_Rooms_List.GetByIndex(i).ToString();
				lsReturn += string.Format("\t\t<{0}>{1}</{0}>\n",
					Globals.DEFINE.Tag_ConstraintActivityPreferredRooms_Preferred_Room,
					SecurityElement.Escape(lsValue));
			}
			return lsReturn;
		}
		#endregion Private functions
	}
}
