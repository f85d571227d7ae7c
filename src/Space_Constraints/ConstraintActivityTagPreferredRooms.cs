/*
 * Preferred-rooms constraint for an activity tag, which holds its rooms twice: once as a single
 * '~'-joined string and once as a SortedList keyed by room name. ImportFromXML fills the string
 * from the room nodes but leaves the list null. String2List_InternalConversion builds the list
 * from the string, and GenerateXML writes the rooms from the list. So the conversion must run
 * between import and export.
 */
#region namespace inclusion
using System;
using System.Xml;
using System.Collections;
using System.Security;
using TimeTableLinking.Globals;
using TimeTableLinking.Objects;
#endregion

namespace TimeTableLinking.Objects.Space_Constraints
{
    public class ConstraintActivityTagPreferredRooms
		: Space_Constraint
    {
        #region Constructors
        /// <summary>
        /// Setting Tag_Constraint lets the inherited ImportFromXmlToListObjects find the nodes of
        /// this constraint.
        /// </summary>
        public ConstraintActivityTagPreferredRooms()
        {
            this.Tag_Constraint = DEFINE.Tag_ConstraintActivityTagPreferredRooms;
        }
        #endregion

        #region Properties
        private int weight_percentage;
        public int Weight_Percentage
        {
            get { return weight_percentage; }
            set { this.weight_percentage = value; }
        }

        private string activity_tag;
        public string Activity_Tag
        {
            get { return activity_tag; }
            set { this.activity_tag = value; }
        }

        private int number_of_preferred_rooms;
        public int Number_of_Preferred_Rooms
        {
            get { return number_of_preferred_rooms; }
            set { this.number_of_preferred_rooms = value; }
        }

        private string preferred_room_list;
        public string Preferred_Room_List
        {
            get { return preferred_room_list; }
            set { this.preferred_room_list = value; }
        }

		/// <summary>
		/// Type SortedList, IList, ICollection, IEnumerable, Count.
		/// </summary>
        private SortedList Preferred_Rooms_List;
		#endregion

        #region Override methods
        public override void AssigningObject(AbstractObject aoObject)
        {
            // The cast throws InvalidCastException for any other constraint type.
            ConstraintActivityTagPreferredRooms ctagTemp = (ConstraintActivityTagPreferredRooms)aoObject;
            this.Weight_Percentage = ctagTemp.Weight_Percentage;
			this.Activity_Tag = ctagTemp.Activity_Tag;
			this.Number_of_Preferred_Rooms = ctagTemp.Number_of_Preferred_Rooms;
			this.Preferred_Room_List = ctagTemp.Preferred_Room_List;
			
			// Copy of Preferred Rooms List.
			// This copies the other object's SortedList, so the two lists stay apart.
			this.Preferred_Rooms_List = ctagTemp.Preferred_Rooms_List == null ? null : new SortedList(ctagTemp.Preferred_Rooms_List);
        }

		/// <summary>
        /// in List the tags are sorted alphabetically. in String not;
        /// therefore String-tags must be sorted first.
        /// </summary>
        public void String2List_InternalConversion()
        {
			// Splits the string at each '~', starting from the left, and adds each piece as both
			// key and value. For "R1~R2~R3" the loop adds R1 and R2, and the code after the loop
			// adds R3.
			string st = Preferred_Room_List;
			int pos;
			// An existing list is kept and added to. So a second call adds the same keys again,
			// and SortedList.Add throws ArgumentException; a duplicate name in the string has the
			// same effect.
			if(Preferred_Rooms_List == null)
				Preferred_Rooms_List = new SortedList();
			// With a count of zero the string is ignored and the list stays empty, so the count,
			// not the string, decides whether any rooms exist. A non-zero count needs a non-null
			// string, or IndexOf throws.
			if(Number_of_Preferred_Rooms != 0)
			{
				pos = st.IndexOf('~');
				while(pos != -1)
				{
					string room = st.Substring(0,pos);		// Pop.
					st = st.Substring(pos+1);				// Pop.
					pos = st.IndexOf('~');
					Preferred_Rooms_List.Add(room, room);
				}
				// For a string with no '~', such as "R1", the loop is skipped and only R1 is added
				// here.
				string last_room = st;
				Preferred_Rooms_List.Add(last_room, last_room);// Last room or no room (in case of empty constraint).
			}
		}
		public override string GenerateXML()
        {
			// Elements come out in the order weight, tag, count, rooms. The rooms part reads
			// Preferred_Rooms_List, so that list must not be null.
			return String.Format("{0}{1}{2}{3}{4}{5}",
                                 this.GenerateXML_ConstraintActivityTagPreferredRooms_Begin(),
                                 this.GenerateXML_ConstraintActivityTagPreferredRooms_Weight_Percentage(),
                                 this.GenerateXML_ConstraintActivityTagPreferredRooms_Activity_Tag(),
                                 this.GenerateXML_ConstraintActivityTagPreferredRooms_Number_of_Preferred_Rooms(),
                                 this.GenerateXML_ConstraintActivityTagPreferredRooms_Preferred_Room_List(),
                                 this.GenerateXML_ConstraintActivityTagPreferredRooms_End());
        }
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
			// The shallow clone takes a snapshot of this object's current values so they can be
			// restored after parsing into this instance.
			ConstraintActivityTagPreferredRooms ObjTemp = (ConstraintActivityTagPreferredRooms)this.MemberwiseClone();

            // If a child element is missing, SelectSingleNode returns null and the InnerText
            // access throws. Non-numeric text makes Convert.ToInt32 throw FormatException.
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintActivityTagPreferredRooms_Weight_Percentage).InnerText);
			this.Activity_Tag = Node.SelectSingleNode(DEFINE.Tag_ConstraintActivityTagPreferredRooms_Activity_Tag).InnerText;
			this.Number_of_Preferred_Rooms = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintActivityTagPreferredRooms_Number_of_Preferred_Rooms).InnerText);
			
			XmlNodeList xnlPreferredRoomList;
			xnlPreferredRoomList = Node.SelectNodes(DEFINE.Tag_ConstraintActivityTagPreferredRooms_Preferred_Room);
			string preferred_room_list_string = "";
			// Room names become SortedList keys, which puts them in order and rejects duplicates
			// with ArgumentException.
			SortedList ActPreferredRoomList = new SortedList();
			foreach(XmlNode nodePreferredRoom in xnlPreferredRoomList)
			{
				string s = nodePreferredRoom.InnerText;
				ActPreferredRoomList.Add(s,s);
			}
			// Joins the sorted names with '~' between them, so nodes B then A give "A~B".
			for(int i = 0; i < ActPreferredRoomList.Count; ++i)
			{
				string cur = (string)ActPreferredRoomList.GetByIndex(i);
				if(preferred_room_list_string != "")
					preferred_room_list_string += '~';
				preferred_room_list_string += cur;
			}
			this.Preferred_Room_List = preferred_room_list_string;

            ConstraintActivityTagPreferredRooms ctagTemp = new ConstraintActivityTagPreferredRooms();
            // Because the list is nulled before copying, the returned object has no room list
            // until String2List_InternalConversion runs. The next step restores this object's own
            // values, including a copy of its earlier list.
            this.Preferred_Rooms_List = null;
            ctagTemp.AssigningObject(this);
            this.AssigningObject(ObjTemp);

            // The caller gets a new object, and this instance ends with the values it had before
            // the call.
            return ctagTemp;
        }
        #endregion
        #region GenerateXML methods
        private string GenerateXML_ConstraintActivityTagPreferredRooms_Begin()
        {
			return String.Format("\t<{0}>\n", DEFINE.Tag_ConstraintActivityTagPreferredRooms);
        }
        private string GenerateXML_ConstraintActivityTagPreferredRooms_End()
        {
			return String.Format("\t</{0}>\n", DEFINE.Tag_ConstraintActivityTagPreferredRooms);
        }

        private string GenerateXML_ConstraintActivityTagPreferredRooms_Weight_Percentage()
        {
			return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivityTagPreferredRooms_Weight_Percentage, this.Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintActivityTagPreferredRooms_Activity_Tag()
        {
			// Activity_Tag must be non-null here, because ToString is called on it.
			return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivityTagPreferredRooms_Activity_Tag, SecurityElement.Escape(this.Activity_Tag.ToString()));
        }
        private string GenerateXML_ConstraintActivityTagPreferredRooms_Number_of_Preferred_Rooms()
        {
			return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivityTagPreferredRooms_Number_of_Preferred_Rooms, this.Number_of_Preferred_Rooms.ToString());
        }
        private string GenerateXML_ConstraintActivityTagPreferredRooms_Preferred_Room_List()
        {
            // Starts from DEFINE.NULL and appends one escaped room element per list entry, in key
            // order.
            string str = DEFINE.NULL;
			for(int i = 0; i < this.Preferred_Rooms_List.Count; ++i)
            {
                string s = this.Preferred_Rooms_List.GetByIndex(i).ToString();
                str += String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivityTagPreferredRooms_Preferred_Room, SecurityElement.Escape(s));
            }
            return str;
        }
        #endregion
    }
}
