/*
 * Holds a room's unavailable day/hour slots in two forms that are kept in step by hand: a
 * '~'-joined text of "(day,hour)" pairs and a SortedList of Room_Not_Available_Time entries keyed
 * by pair text. ImportFromXML reads a constraint element into both forms and returns a new object,
 * leaving the receiver as it was. String2List_InternalConversion goes from text to list, mapping
 * IDs to names through GMETHOD and rewriting the text with names, while GetStringIDs goes back
 * from the list to an ID text. GenerateXML writes the list form, so the text form does not reach
 * the output.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using System.Security;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Space_Constraints
{
    public class ConstraintRoomNotAvailableTimes : Space_Constraint
    {
        private int m_weight_percentage;
        private string m_room;
        /// <summary>
        /// Stored as set or read; nothing here checks it against the list's size, and GenerateXML
        /// writes it unchanged.
        /// </summary>
        private int m_number_of_not_available_times;
        /// <summary>
        /// Text form, such as "(a,b)~(c,d)". String2List_InternalConversion reads it as IDs and
        /// rewrites it with names; ImportFromXML fills it with the names found in the XML.
        /// </summary>
        private string m_not_available_time_list;
        /// <summary>
        /// Entries are sorted by key text, so iteration follows key order, not input order; adding
        /// a key already present throws ArgumentException.
        /// </summary>
        private SortedList m_not_available_times_List;

        #region Constructor
        public ConstraintRoomNotAvailableTimes()
        {
            Tag_Constraint = TimeTableLinking.Globals.DEFINE.Tag_ConstraintRoomNotAvailableTimes;
        }
        #endregion

        #region Properties
        public int Weight_Percentage
        {
            get { return m_weight_percentage; }
            set { m_weight_percentage = value; }
        }

        public string Room
        {
            get { return m_room; }
            set { m_room = value; }
        }

        public int Number_of_Not_Available_Times
        {
            get { return m_number_of_not_available_times; }
            set { m_number_of_not_available_times = value; }
        }
        public string Not_Available_Time_List
        {
            get { return m_not_available_time_list; }
            set { m_not_available_time_list = value; }
        }

        public SortedList Not_Available_Times_List
        {
            get { return m_not_available_times_List; }
            set { m_not_available_times_List = value; }
        }
        #endregion

        #region Assigning
        /// <summary>
        /// Copies field by field. The list is copied too, so changes through one object do not
        /// show in the other.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            // Casting another AbstractObject subtype throws InvalidCastException; a null argument
            // passes the cast and throws on the first read below.
            ConstraintRoomNotAvailableTimes crnat = (ConstraintRoomNotAvailableTimes)aoObject;

            Weight_Percentage = crnat.Weight_Percentage;
            Room = crnat.Room;
            Number_of_Not_Available_Times = crnat.Number_of_Not_Available_Times;
            Not_Available_Time_List = crnat.Not_Available_Time_List;
            Not_Available_Times_List = crnat.Not_Available_Times_List == null ? null : new SortedList(crnat.Not_Available_Times_List);
        }
        #endregion

        #region String2List_InternalConversion
        /// <summary>
        /// Parses the text form into the list: each "(dayID,hourID)" segment becomes an entry whose
        /// Day and Hour names come from GMETHOD.EntityID2Entity, and the text is then rebuilt with
        /// those names in place of the IDs.
        /// </summary>
        public void String2List_InternalConversion()
        {
            // Created only when absent; an existing list is added to, not cleared first.
            if (Not_Available_Times_List == null)
                Not_Available_Times_List = new SortedList();

            // Only zero stops the parse; any other count goes on, and then the text must be
            // non-null or IndexOf throws.
            if (Number_of_Not_Available_Times == 0)
                return;
                
            string stringFull = Not_Available_Time_List;
            string result = "";
            string tempRest;
            string tempFull;
            string tempDay="";
            string tempHour="";

            int tilde = stringFull.IndexOf('~');
            int start = 0;

            // For "(1,2)~(3,4)" the loop handles "(1,2)" and leaves "(3,4)", which has no '~', for
            // the block after the loop.
            while(tilde != -1)
            {
                tempFull = stringFull.Substring(0, tilde);
                tempRest = tempFull;

                // The day is the text between the first '(' and the next ',', and the hour the
                // text from there to the next ')'; a segment without ',' or ')' makes Substring
                // throw ArgumentOutOfRangeException.
                start = tempRest.IndexOf('(');
                tempRest = tempRest.Substring(start+1);

                start = tempRest.IndexOf(',');

                tempDay = tempRest.Substring(0, start);

                tempRest = tempRest.Substring(start + 1);
                start = tempRest.IndexOf(')');
                tempHour = tempRest.Substring(0, start);

                Room_Not_Available_Time RNAT = new Room_Not_Available_Time();
                RNAT.Day = new Day();
                RNAT.Day.Name = GMETHOD.EntityID2Entity(tempDay, GMETHOD.EntityType.Day);
                RNAT.Hour = new Hour();
                RNAT.Hour.Name = GMETHOD.EntityID2Entity(tempHour, GMETHOD.EntityType.Hour);


                // The key is the segment as read, with IDs, taken before the rewrite below; the
                // same segment twice throws here.
                Not_Available_Times_List.Add(tempFull, RNAT);
                // Replace changes every match, and the '(' and ',' or ',' and ')' around each ID
                // tie it to its position, so in "(1,1)" each 1 is swapped for its own name.
                tempFull = tempFull.Replace("(" + tempDay + ",", "(" + RNAT.Day.Name + ",");
                tempFull = tempFull.Replace("," + tempHour + ")", "," + RNAT.Hour.Name + ")");

                result += tempFull + "~";
                
                stringFull = stringFull.Substring(tilde+1);
                tilde = stringFull.IndexOf('~');

                
            }
            // The last segment, or the only one when there is no '~', has no trailing separator
            // and is parsed here with the same steps.
            tempFull = stringFull;
            tempRest = tempFull;

            start = tempRest.IndexOf('(');
            tempRest = tempRest.Substring(start + 1);

            start = tempRest.IndexOf(',');

            tempDay = tempRest.Substring(0, start);

            tempRest = tempRest.Substring(start + 1);
            start = tempRest.IndexOf(')');
            tempHour = tempRest.Substring(0, start);

            Room_Not_Available_Time RNAT2 = new Room_Not_Available_Time();
            RNAT2.Day = new Day();
            RNAT2.Day.Name = GMETHOD.EntityID2Entity(tempDay, GMETHOD.EntityType.Day);
            RNAT2.Hour = new Hour();
            RNAT2.Hour.Name = GMETHOD.EntityID2Entity(tempHour, GMETHOD.EntityType.Hour);


            Not_Available_Times_List.Add(tempFull, RNAT2);
            tempFull = tempFull.Replace("(" + tempDay + ",", "(" + RNAT2.Day.Name + ",");
            tempFull = tempFull.Replace("," + tempHour + ")", "," + RNAT2.Hour.Name + ")");

            result += tempFull;

            // The rebuilt text keeps the input order and separators, with names in place of IDs.
            Not_Available_Time_List = result;

        }

        /// <summary>
        /// Builds an ID text from the list: each entry's Day and Hour names go through
        /// GMETHOD.Entity2EntityID and are written as "(dayID,hourID)" in list key order. An empty
        /// list gives "", a null list throws.
        /// </summary>
        public string GetStringIDs()
        {
            string s = "";

            for (int i = 0; i < Not_Available_Times_List.Count; ++i)
            {
                Room_Not_Available_Time rnat = (Room_Not_Available_Time)Not_Available_Times_List.GetByIndex(i);
                string day = rnat.Day.Name;
                string dayID = GMETHOD.Entity2EntityID(day, GMETHOD.EntityType.Day);
                string hour = rnat.Hour.Name;
                string hourID = GMETHOD.Entity2EntityID(hour, GMETHOD.EntityType.Hour);
                // The separator goes before every entry but the first, so two entries give
                // "(a,b)~(c,d)" with no trailing '~'.
                if(i>0)
                s += '~';
                s += '(';
                s += dayID;
                s += ',';
                s += hourID;
                s += ')';
            }


            return s;
        }
        #endregion

        #region GenerateXML
        /// <summary>
        /// Writes the open tag, weight, room, count, one child block per list entry and the close
        /// tag; a null list or Room throws.
        /// </summary>
        public override string GenerateXML()
        {
            return String.Format("{0}{1}{2}{3}{4}{5}", GenerateXML_ConstraintRoomNotAvailableTimes_Begin(), 
                GenerateXML_ConstraintRoomNotAvailableTimes_Weight_Percentage(),
                GenerateXML_ConstraintRoomNotAvailableTimes_Room(),
                GenerateXML_ConstraintRoomNotAvailableTimes_Number_of_Not_Available_Times(),
                GenerateXML_ConstraintRoomNotAvailableTimes_Not_Available_Time_List(),
                GenerateXML_ConstraintRoomNotAvailableTimes_End());
                
        }
        #endregion

        #region ImportFromXML
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // Shallow snapshot of the current state; it shares the current list object, which is
            // replaced below rather than changed, so the snapshot keeps the old entries.
            ConstraintRoomNotAvailableTimes crnat = (ConstraintRoomNotAvailableTimes)this.MemberwiseClone();

            // A missing child element makes InnerText throw NullReferenceException; non-numeric
            // text makes Convert.ToInt32 throw FormatException.
            Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintRoomNotAvailableTimes_Weight_Percentage).InnerText);
            Room = Node.SelectSingleNode(DEFINE.Tag_ConstraintRoomNotAvailableTimes_Room).InnerText;
            Number_of_Not_Available_Times = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintRoomNotAvailableTimes_Number_of_Not_Available_Times).InnerText);

            // Every matching child is one slot; none found leaves the list empty and the text "".
            XmlNodeList notAvailableTimeNodes = Node.SelectNodes(DEFINE.Tag_ConstraintRoomNotAvailableTimes_Not_Available_Time_List);
            Not_Available_Times_List = new SortedList();
            foreach (XmlNode temp in notAvailableTimeNodes)
            {
                Room_Not_Available_Time Room_Not_Available_Time = new Room_Not_Available_Time();

                Room_Not_Available_Time.Day = new Day();
                Room_Not_Available_Time.Day.Name = temp.SelectSingleNode(DEFINE.Tag_ConstraintRoomNotAvailableTimes_Room_Not_Available_Time_Day).InnerText;

                Room_Not_Available_Time.Hour = new Hour();
                Room_Not_Available_Time.Hour.Name = temp.SelectSingleNode(DEFINE.Tag_ConstraintRoomNotAvailableTimes_Room_Not_Available_Time_Hour).InnerText;

                // Keys use the names as read from the XML, so two children with the same day and
                // hour throw on Add.
                string key = "(" + Room_Not_Available_Time.Day.Name + "," + Room_Not_Available_Time.Hour.Name + ")";
                Not_Available_Times_List.Add(key, Room_Not_Available_Time);
            }


            string tempnotavailablelist = "";

            // Rebuilds the text in key order, not document order: children for "(B,1)" then
            // "(A,1)" give "(A,1)~(B,1)".
            for (int i = 0; i < Not_Available_Times_List.Count; i++)
            {
                Room_Not_Available_Time rnat = (Room_Not_Available_Time)Not_Available_Times_List.GetByIndex(i);
                string temp = "(";
                temp += rnat.Day.Name.ToString();
                temp += ",";
                temp += rnat.Hour.Name.ToString();
                temp += ")";

                if (tempnotavailablelist != "")
                {
                    tempnotavailablelist += '~';
                }

                tempnotavailablelist += temp;
            }

            Not_Available_Time_List = tempnotavailablelist;

            // The result is a fresh object; AssigningObject gives it its own copy of the parsed
            // list.
            ConstraintRoomNotAvailableTimes temp2 = new ConstraintRoomNotAvailableTimes();
            temp2.AssigningObject(this);

            // Restoring from the snapshot also puts back the original list's entries. The newly
            // parsed list stays only in temp2.
            this.AssigningObject(crnat);

            return temp2;
        }



        private String GenerateXML_ConstraintRoomNotAvailableTimes_Begin()
        {
            return String.Format("\t<{0}>\n", DEFINE.Tag_ConstraintRoomNotAvailableTimes);
        }
        private String GenerateXML_ConstraintRoomNotAvailableTimes_End()
        {
            return String.Format("\t</{0}>\n", DEFINE.Tag_ConstraintRoomNotAvailableTimes);
        }

        private String GenerateXML_ConstraintRoomNotAvailableTimes_Weight_Percentage()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n",
                            DEFINE.Tag_ConstraintRoomNotAvailableTimes_Weight_Percentage, this.Weight_Percentage.ToString());
        }

        private String GenerateXML_ConstraintRoomNotAvailableTimes_Room()
        {
            // A null Room throws here; the value is escaped with SecurityElement.Escape.
            return String.Format("\t\t<{0}>{1}</{0}>\n",
                            DEFINE.Tag_ConstraintRoomNotAvailableTimes_Room, SecurityElement.Escape(this.Room.ToString()));
        }

        private String GenerateXML_ConstraintRoomNotAvailableTimes_Number_of_Not_Available_Times()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n",
                            DEFINE.Tag_ConstraintRoomNotAvailableTimes_Number_of_Not_Available_Times, this.Number_of_Not_Available_Times.ToString());
        }

        private String GenerateXML_ConstraintRoomNotAvailableTimes_Not_Available_Time_List()
        {
            // Starts from DEFINE.NULL, so an empty list yields that value alone. Each entry's
            // block gets three more tabs before its first line only, and an extra newline after
            // its own closing newline.
            String retVal = DEFINE.NULL;
            for (int i = 0; i < this.Not_Available_Times_List.Count; i++)
            {
                Room_Not_Available_Time RNAT = (Room_Not_Available_Time)this.Not_Available_Times_List.GetByIndex(i);
                retVal += String.Format("\t\t\t{0}\n", RNAT.GenerateXML());
            }
            return retVal;
        }
        #endregion
    }
}
