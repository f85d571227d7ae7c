/*
 * Holds one activity's preferred-rooms constraint and writes it to or reads it from XML. Room
 * names exist both as a '~'-joined string and as a SortedList. Only String2List_InternalConversion
 * or AssigningObject fills the list, and GenerateXML reads only the list. The string must
 * therefore be converted first on any object whose list is null, such as one returned by
 * ImportFromXML. ImportFromXML uses this object as scratch space and restores it before returning
 * a new object.
 */
using System;
using System.Xml;
using System.Collections;
using System.Security;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Space_Constraints
{
	/// <summary>
	/// Summary for ConstraintActivityPreferredRooms
	/// </summary>
	public class ConstraintActivityPreferredRooms : Space_Constraint
	{
		#region ConstraintActivityPreferredRooms Variables

		private int Weight_Percentage_;
		private int Activity_Id_;
		private	int Number_of_Preferred_Rooms_;
		private	string Preferred_Room_List_;
		/// <summary>
		/// Each room name is both key and value, so GetByIndex yields names in sorted order; it
		/// stays null until String2List_InternalConversion or AssigningObject sets it.
		/// </summary>
		private SortedList Preferred_Rooms_List;

		#endregion ConstraintActivityPreferredRooms Variables

		public ConstraintActivityPreferredRooms()
		{
			Tag_Constraint = DEFINE.Tag_ConstraintActivityPreferredRooms;
		}

		#region ConstraintActivityPreferredRooms Properties

		public int Weight_Percentage
		{
			get {return Weight_Percentage_;}
			set	{Weight_Percentage_= value;}
		}
		public int Activity_Id
		{
			get {return Activity_Id_;}
			set	{Activity_Id_= value;}
		}
		public int Number_of_Preferred_Rooms
		{
			get {return Number_of_Preferred_Rooms_;}
			set	{Number_of_Preferred_Rooms_= value;}
		}
		public string Preferred_Room_List
		{
			get {return Preferred_Room_List_;}
			set	{Preferred_Room_List_= value;}
		}

		#endregion ConstraintActivityPreferredRooms Properties

		/// <summary>
		/// The room list is copied, so later changes to either object's list do not show in the
		/// other.
		/// </summary>
		public override void AssigningObject(AbstractObject aoObject)
		{
			ConstraintActivityPreferredRooms stcObject = (ConstraintActivityPreferredRooms) aoObject;

			this.Weight_Percentage = stcObject.Weight_Percentage;
			this.Activity_Id = stcObject.Activity_Id;
			this.Number_of_Preferred_Rooms = stcObject.Number_of_Preferred_Rooms;
			this.Preferred_Room_List = stcObject.Preferred_Room_List;
			// A null source list stays null, and such a copy needs String2List_InternalConversion
			// before GenerateXML.
			this.Preferred_Rooms_List = stcObject.Preferred_Rooms_List == null ? null : new SortedList(stcObject.Preferred_Rooms_List);
		}

		/// <summary>
		/// Adds each '~'-separated name of Preferred_Room_List to Preferred_Rooms_List and keeps
		/// any entries already there. SortedList.Add throws ArgumentException on a name already
		/// present, so names must differ and a list is filled once. Example: "R2~R1" adds R2 then
		/// R1, which are stored as R1, R2.
		/// </summary>
		public void String2List_InternalConversion()
		{
			string currentRoom;
			string remainingRooms;

			if (Preferred_Rooms_List == null) Preferred_Rooms_List = new SortedList();

			// With a count of zero the list ends up empty but non-null and the string is not read,
			// so GenerateXML writes no room elements.
			if (Number_of_Preferred_Rooms == 0) return;

			remainingRooms = this.Preferred_Room_List;
			
			int SeparatorPosition = remainingRooms.IndexOf('~');

			// Each pass cuts off the text before the first '~'. The last name has no '~' after it
			// and is added after the loop, so "R1~" adds R1 and an empty name.
			while(SeparatorPosition != -1)
			{
				currentRoom = remainingRooms.Substring(0, SeparatorPosition);

				remainingRooms = remainingRooms.Substring(SeparatorPosition+1);
				SeparatorPosition = remainingRooms.IndexOf('~');

				Preferred_Rooms_List.Add(currentRoom, currentRoom);
			}

			currentRoom = remainingRooms;
			Preferred_Rooms_List.Add(currentRoom, currentRoom);
		}

		public override string GenerateXML()
		{
			string XML = 	 GenerateXML_ConstraintActivityPreferredRooms_Begin()
							+GenerateXML_ConstraintActivityPreferredRooms_Weight_Percentage()
							+GenerateXML_ConstraintActivityPreferredRooms_Activity_Id()
							+GenerateXML_ConstraintActivityPreferredRooms_Number_of_Preferred_Rooms()
							+GenerateXML_ConstraintActivityPreferredRooms_Preferred_Room_List()
							+GenerateXML_ConstraintActivityPreferredRooms_End();

			return XML;
		}

		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			// Shallow snapshot of the current values; it shares Preferred_Rooms_List with this
			// object.
			ConstraintActivityPreferredRooms saObject = (ConstraintActivityPreferredRooms) this.MemberwiseClone();

			// A missing element makes InnerText throw on a null node, and non-integer text makes
			// Convert.ToInt32 throw FormatException. The room count is taken as written, not
			// counted from the room elements.
			this.Weight_Percentage			 = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintActivityPreferredRooms_Weight_Percentage).InnerText);
			this.Activity_Id				 = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintActivityPreferredRooms_Activity_Id).InnerText);
			this.Number_of_Preferred_Rooms   = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintActivityPreferredRooms_Number_of_Preferred_Rooms).InnerText);

			XmlNodeList Temp = Node.SelectNodes(DEFINE.Tag_ConstraintActivityPreferredRooms_Preferred_Room);
			string bgString = "";
			SortedList sl = new SortedList();

			foreach (XmlNode xmlRoom in Temp)
			{
				string key = xmlRoom.InnerText;

				// Sorts the names, which the loop below joins with '~': rooms B then A give "A~B".
				// A room listed twice makes Add throw ArgumentException.
				sl.Add(key, key);
			}

			for (int i=0; i<sl.Count; i++)
			{
				string tempString = (string) sl.GetByIndex(i);
				if (bgString != "")
					bgString += '~';

				bgString += tempString;
			}

			this.Preferred_Room_List_ = bgString;

			ConstraintActivityPreferredRooms bgObject = new ConstraintActivityPreferredRooms();
			// Setting this object's list to null leaves the snapshot's reference intact, so the
			// returned copy gets a null list and carries only the string.
			this.Preferred_Rooms_List = null;
			bgObject.AssigningObject(this);

			// Restores this object from the snapshot, with a fresh copy of its original list.
			this.AssigningObject(saObject);
			return bgObject;
		}

		#region Generate XML
		private string GenerateXML_ConstraintActivityPreferredRooms_Begin()
		{
			string XML = "";
			XML = "	<"+DEFINE.Tag_ConstraintActivityPreferredRooms+">\n";
			return XML;
		}

		private string GenerateXML_ConstraintActivityPreferredRooms_End()
		{
			string XML = "";
			XML = "	</"+DEFINE.Tag_ConstraintActivityPreferredRooms+">\n";
			return XML;
		}

		private string GenerateXML_ConstraintActivityPreferredRooms_Weight_Percentage()
		{
			string XML = "";
			XML = "		<"+DEFINE.Tag_ConstraintActivityPreferredRooms_Weight_Percentage+">"+this.Weight_Percentage.ToString()+"</"+DEFINE.Tag_ConstraintActivityPreferredRooms_Weight_Percentage+">\n";
			return XML;
		}

		private string GenerateXML_ConstraintActivityPreferredRooms_Activity_Id()
		{
			string XML = "";
			XML = "		<"+DEFINE.Tag_ConstraintActivityPreferredRooms_Activity_Id+">"+this.Activity_Id.ToString()+"</"+DEFINE.Tag_ConstraintActivityPreferredRooms_Activity_Id+">\n";
			return XML;
		}

		private string GenerateXML_ConstraintActivityPreferredRooms_Number_of_Preferred_Rooms()
		{
			string XML = "";
			XML = "		<"+DEFINE.Tag_ConstraintActivityPreferredRooms_Number_of_Preferred_Rooms+">"+this.Number_of_Preferred_Rooms.ToString()+"</"+DEFINE.Tag_ConstraintActivityPreferredRooms_Number_of_Preferred_Rooms+">\n";
			return XML;
		}

		/// <summary>
		/// Needs a non-null Preferred_Rooms_List; writes one escaped element per name in key order.
		/// </summary>
		private string GenerateXML_ConstraintActivityPreferredRooms_Preferred_Room_List()
		{
			string XML = DEFINE.NULL;

			for (int i=0; i<Preferred_Rooms_List.Count; i++)
			{
				string room_name = Preferred_Rooms_List.GetByIndex(i).ToString();
				XML += "		<"+DEFINE.Tag_ConstraintActivityPreferredRooms_Preferred_Room+">"+SecurityElement.Escape(room_name)+"</"+DEFINE.Tag_ConstraintActivityPreferredRooms_Preferred_Room+">\n";
			}

			return XML;
		}

		#endregion
	}
}
