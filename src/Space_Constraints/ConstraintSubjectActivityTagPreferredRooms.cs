/*
 * Holds one preferred-rooms space constraint for a subject and activity tag, and reads and writes
 * it as XML. The rooms are kept two ways: as a ~ separated string and as a SortedList, and neither
 * one updates the other by itself. ImportFromXML parses a node into a new instance, filling the
 * string in sorted order, and leaves this instance's values as they were.
 * String2List_InternalConversion then turns the string into the SortedList, which is the only
 * source GenerateXML reads rooms from. AssigningObject is the copy step that ImportFromXML uses to
 * move parsed values out and restore the old ones.
 */
using System;
using System.Collections.Generic;
using System.Security;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Space_Constraints
{
    public class ConstraintSubjectActivityTagPreferredRooms : Space_Constraint
    {
        /// <summary>
        /// Each room string is stored as both key and value, so GetByIndex returns rooms in sorted
        /// key order. The list stays null until String2List_InternalConversion or AssigningObject
        /// from a populated instance sets it.
        /// </summary>
        private System.Collections.SortedList Preferred_Rooms_List;
        private int _Weight_Percentage;
        private string _Subject;
        private string _Activity_Tag;
        private int _Number_of_Preferred_Rooms;
        /// <summary>
        /// Text form of the rooms, for example "12~5~7". ImportFromXML writes it, and
        /// String2List_InternalConversion is the only code here that reads it back.
        /// </summary>
        private string _Preferred_Room_List;
        public ConstraintSubjectActivityTagPreferredRooms()
        {
            // Tag_Constraint is the inherited field. It gets the same constant that the Begin and
            // End helpers write as the outer element name.
            Tag_Constraint = DEFINE.Tag_ConstraintSubjectActivityTagPreferredRooms;            
        }
        /// <summary>
        ///  weight (percentage)
        /// </summary>
        public int Weight_Percentage
        {
            get
            {
                return _Weight_Percentage;
            }
            set
            {
                _Weight_Percentage = value;
            }
        }
        /// <summary>
        /// Subject
        /// </summary>
        public string Subject
        {
            get
            {
                return _Subject;
            }
            set
            {
                _Subject = value;
            }
        }
        /// <summary>
        /// Activity Tag
        /// </summary>
        public string Activity_Tag
        {
            get
            {
                return _Activity_Tag;
            }
            set
            {
                _Activity_Tag = value;
            }
        }        
        /// <summary>
        ///  number of preferred rooms
        /// </summary>
        public int Number_of_Preferred_Rooms
        {
            get
            {
                return _Number_of_Preferred_Rooms;
            }
            set
            {
                _Number_of_Preferred_Rooms = value;
            }
        }
        /// <summary>
        ///  the ~ separated list of preferred room indices
        /// </summary>
        public string Preferred_Room_List
        {
            get
            {
                return _Preferred_Room_List;
            }
            set
            {
                _Preferred_Room_List = value;
            }
        }
        /// <summary>
        /// Copies every field from aoObject, which must be a
        /// ConstraintSubjectActivityTagPreferredRooms or the cast throws. The SortedList is
        /// copied, so changes through either object do not appear in the other.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintSubjectActivityTagPreferredRooms cSAT = (ConstraintSubjectActivityTagPreferredRooms)aoObject;
            this.Weight_Percentage = cSAT.Weight_Percentage;
            this.Subject = cSAT.Subject;
            this.Activity_Tag = cSAT.Activity_Tag;
            this.Number_of_Preferred_Rooms = cSAT.Number_of_Preferred_Rooms;
            this.Preferred_Room_List = cSAT.Preferred_Room_List;
            // A source whose list is still null gives a copy with a null list, so that copy also
            // needs String2List_InternalConversion before GenerateXML.
            this.Preferred_Rooms_List = cSAT.Preferred_Rooms_List == null ? null : new System.Collections.SortedList(cSAT.Preferred_Rooms_List);
        }
        public void String2List_InternalConversion()
        {
            // The list is created before the zero check, so a constraint with no rooms ends with
            // an empty list and GenerateXML writes no room elements.
            if (this.Preferred_Rooms_List == null)
                this.Preferred_Rooms_List = new System.Collections.SortedList();
            // Only zero versus non-zero matters here. The count is never compared with the parts
            // of the string, so a count of 2 with "4~9~11" still adds three rooms.
            if (this.Number_of_Preferred_Rooms == 0)
                return;
            string stringList = this.Preferred_Room_List;
            // Trace for "12~5~7": the loop adds "12", then "5", leaves "7" in stringList, and the
            // final Add after the loop adds "7". A null string throws NullReferenceException here.
            int i = stringList.IndexOf('~');
            while (i != -1)
            {
                string String = stringList.Substring(0, i);
                stringList = stringList.Substring(i + 1);
                i = stringList.IndexOf('~');
                // SortedList.Add throws ArgumentException on a duplicate key. This happens for a
                // room repeated in the string, or when the method runs a second time on a list
                // that already holds the rooms.
                this.Preferred_Rooms_List.Add(String, String);

            }
            // This is the text after the last ~, or the whole string when there is none. An empty
            // string with a non-zero count adds one empty-string room.
            string finalString = stringList;
            this.Preferred_Rooms_List.Add(finalString, finalString);            
        }

        public override string GenerateXML()
        {
            string XMLString;
            // The placeholder order fixes the element order: begin, weight, subject, tag, count,
            // rooms, end. ImportFromXML selects elements by name, so it does not depend on this
            // order.
            XMLString = "{0}{1}{2}{3}{4}{5}{6}";
            return string.Format(XMLString, 
                GenerateXML_ConstraintSubjectActivityTagPreferredRooms_Begin(),
                GenerateXML_ConstraintSubjectActivityTagPreferredRooms_Weight_Percentage(),
                GenerateXML_ConstraintSubjectActivityTagPreferredRooms_Subject(),
                GenerateXML_ConstraintSubjectActivityTagPreferredRooms_Activity_Tag(),
                GenerateXML_ConstraintSubjectActivityTagPreferredRooms_Number_of_Preferred_Rooms(),
                GenerateXML_ConstraintSubjectActivityTagPreferredRooms_Preferred_Room_List(),
                GenerateXML_ConstraintSubjectActivityTagPreferredRooms_End());
        }
        /// <summary>
        /// Convert.ToInt32 throws FormatException for text that is not an integer. A missing child
        /// element makes SelectSingleNode return null, and reading InnerText then throws
        /// NullReferenceException.
        /// </summary>
        public override AbstractObject ImportFromXML(System.Xml.XmlNode Node)
        {
            // A shallow snapshot taken before the fields below are overwritten, so they can be
            // restored at the end. Its list field refers to the same SortedList instance as this
            // object's.
            ConstraintSubjectActivityTagPreferredRooms cSAT = (ConstraintSubjectActivityTagPreferredRooms)this.MemberwiseClone();
            this.Weight_Percentage = System.Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintSubjectActivityTagPreferredRooms_Weight_Percentage).InnerText);
            this.Subject = Node.SelectSingleNode(DEFINE.Tag_ConstraintSubjectActivityTagPreferredRooms_Subject).InnerText;
            this.Activity_Tag = Node.SelectSingleNode(DEFINE.Tag_ConstraintSubjectActivityTagPreferredRooms_Activity_Tag).InnerText;
            // The count comes from its own element and is not derived from how many room nodes
            // follow.
            this.Number_of_Preferred_Rooms = System.Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintSubjectActivityTagPreferredRooms_Number_of_Preferred_Rooms).InnerText);
            System.Xml.XmlNodeList Preferred_Rooms = Node.SelectNodes(DEFINE.Tag_ConstraintSubjectActivityTagPreferredRooms_Preferred_Room);            
            string String = "";
            System.Collections.SortedList aSortedList = new System.Collections.SortedList();
            // Rooms are keyed by their text, so a repeated room throws ArgumentException, and the
            // order of the nodes in the file is lost.
            foreach (System.Xml.XmlNode activityNode in Preferred_Rooms)
            {
                string activityString = activityNode.InnerText;
                aSortedList.Add(activityString, activityString);
            }
            // Join the sorted rooms with ~. Nodes "5", "12", "7" sort as strings and give
            // "12~5~7". No room nodes leave the string empty.
            for (int i = 0; i < aSortedList.Count; i++)
            {
                string activitystring = (string)aSortedList.GetByIndex(i);
                if (String != "")
                {
                    String = String + '~';
                }
                String = String + activitystring;
            }
            Preferred_Room_List = String;
            // The returned object holds no room list, neither this object's nor one built from the
            // parsed rooms. Run String2List_InternalConversion on it before GenerateXML if the
            // rooms must appear.
            ConstraintSubjectActivityTagPreferredRooms cSAT_new = new ConstraintSubjectActivityTagPreferredRooms();
            this.Preferred_Rooms_List = null;
            cSAT_new.AssigningObject(this);
            // Restores this object from the snapshot, so the call returns parsed data without
            // changing the receiver's values. The snapshot still points at the original list,
            // which AssigningObject copies into a new SortedList.
            this.AssigningObject(cSAT);
            return cSAT_new;
        }        
        // GenerateXML   
        private string GenerateXML_ConstraintSubjectActivityTagPreferredRooms_Begin()
        {
            // The outer tags are indented one tab and child elements two, and every element ends
            // with a newline.
            return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintSubjectActivityTagPreferredRooms);
        }
        private string GenerateXML_ConstraintSubjectActivityTagPreferredRooms_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintSubjectActivityTagPreferredRooms);
        }
        private string GenerateXML_ConstraintSubjectActivityTagPreferredRooms_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintSubjectActivityTagPreferredRooms_Weight_Percentage, this.Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintSubjectActivityTagPreferredRooms_Subject()
        {
            // SecurityElement.Escape turns &, <, >, " and ' into entities so free text cannot
            // break the markup. Subject must be non-null, or ToString throws.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintSubjectActivityTagPreferredRooms_Subject, SecurityElement.Escape(this.Subject.ToString()));
        }
        private string GenerateXML_ConstraintSubjectActivityTagPreferredRooms_Activity_Tag()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintSubjectActivityTagPreferredRooms_Activity_Tag, SecurityElement.Escape(this.Activity_Tag.ToString()));
        }
        private string GenerateXML_ConstraintSubjectActivityTagPreferredRooms_Number_of_Preferred_Rooms()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintSubjectActivityTagPreferredRooms_Number_of_Preferred_Rooms, this.Number_of_Preferred_Rooms.ToString());
        }
        private string GenerateXML_ConstraintSubjectActivityTagPreferredRooms_Preferred_Room_List()
        {            
            // Writes one element per list entry, in sorted key order. Preferred_Rooms_List must be
            // non-null here, or reading Count throws.
            string XMLString = DEFINE.NULL;
            for (int mProcessIndex = 0; mProcessIndex < this.Preferred_Rooms_List.Count; mProcessIndex++)
            {
                string mString = this.Preferred_Rooms_List.GetByIndex(mProcessIndex).ToString();
                XMLString = XMLString + string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintSubjectActivityTagPreferredRooms_Preferred_Room, SecurityElement.Escape(mString));
            }
            return XMLString;
        }
    }
}
