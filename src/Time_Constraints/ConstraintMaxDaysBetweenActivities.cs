/*
 * Holds one time constraint that limits how many days may separate a set of activities, with a
 * MaxDays value alongside the weight and ids. The ids live both as a ~ separated string and as a
 * SortedList. ImportFromXML parses a node into a new instance, including MaxDays and the ids
 * joined in sorted order, and leaves the receiver's values as before.
 * String2List_InternalConversion must then build the SortedList, since GenerateXML writes ids from
 * the list only. GenerateXML places MaxDays after the id elements.
 */
using System;
using System.Collections.Generic;
using System.Security;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintMaxDaysBetweenActivities : Time_Constraint
    {
        /// <summary>
        /// Id strings serve as both key and value, giving string-sorted iteration. The list is null
        /// until built by String2List_InternalConversion or copied by AssigningObject.
        /// </summary>
        private System.Collections.SortedList Activity_Ids_List;
        private int _Weight_Percentage;
        private int _Number_of_Activities;
        /// <summary>
        /// Text form of the ids, e.g. "12~5~7". ImportFromXML fills it and
        /// String2List_InternalConversion parses it.
        /// </summary>
        private string _Activity_Id_List;
        private int _MaxDays;
        public ConstraintMaxDaysBetweenActivities()
        {
            // Stores the constant that the Begin and End helpers use as the outer element name in
            // the inherited Tag_Constraint.
            Tag_Constraint  = DEFINE.Tag_ConstraintMaxDaysBetweenActivities;            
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
        ///  number of activities
        /// </summary>
        public int Number_of_Activities
        {
            get
            {
                return _Number_of_Activities;
            }
            set
            {
                _Number_of_Activities = value;
            }
        }
        /// <summary>
        ///  the ~ separated list of activity indices
        /// </summary>
        public string Activity_Id_List
        {
            get
            {
                return _Activity_Id_List;
            }
            set
            {
                _Activity_Id_List = value;
            }
        }      
        /// <summary>
        /// max difference in days
        /// </summary>
        public int MaxDays
        {
            get
            {
                return _MaxDays;
            }
            set
            {
                _MaxDays = value;
            }
        }
        /// <summary>
        /// Copies every field, including MaxDays, from aoObject, which must be a
        /// ConstraintMaxDaysBetweenActivities or the cast throws. The SortedList is copied, so
        /// edits through either object do not affect the other.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintMaxDaysBetweenActivities cMDBA = (ConstraintMaxDaysBetweenActivities)aoObject;
            this.Weight_Percentage = cMDBA.Weight_Percentage;
            this.Number_of_Activities = cMDBA.Number_of_Activities;
            this.Activity_Id_List = cMDBA.Activity_Id_List;
            this.MaxDays = cMDBA.MaxDays;
            // A null source list stays null in the copy, which then needs
            // String2List_InternalConversion before serializing.
            this.Activity_Ids_List = cMDBA.Activity_Ids_List == null ? null : new System.Collections.SortedList(cMDBA.Activity_Ids_List);
        }
        public void String2List_InternalConversion()
        {
            // The list is made before the zero check so a constraint with no activities serializes
            // with an empty id section.
            if (this.Activity_Ids_List == null)
                this.Activity_Ids_List = new System.Collections.SortedList();
            // Zero is the only value that changes behaviour. A count of 2 with "3~8~9" still adds
            // three ids.
            if (this.Number_of_Activities == 0)
                return;
            string stringList = this.Activity_Id_List;
            // Trace "12~5~7": "12" and "5" are added inside the loop, and "7" after it. If
            // Activity_Id_List is null, IndexOf throws NullReferenceException.
            int i = stringList.IndexOf('~');
            while (i != -1)
            {
                string String = stringList.Substring(0, i);
                stringList = stringList.Substring(i + 1);
                i = stringList.IndexOf('~');
                // ArgumentException is thrown for a key already present, whether repeated in the
                // string or left from an earlier call.
                this.Activity_Ids_List.Add(String, String);

            }
            // The text after the last ~. An empty string with a non-zero count yields one empty
            // id.
            string finalString = stringList;
            this.Activity_Ids_List.Add(finalString, finalString);            
        }

        public override string GenerateXML()
        {
            string XMLString;
            // The elements are written as begin, weight, count, ids, MaxDays, end. Import finds
            // each one by name, so this order only shapes the output.
            XMLString = "{0}{1}{2}{3}{4}{5}";
            return string.Format(XMLString, 
                GenerateXML_ConstraintMaxDaysBetweenActivities_Begin(),
                GenerateXML_ConstraintMaxDaysBetweenActivities_Weight_Percentage(),
                GenerateXML_ConstraintMaxDaysBetweenActivities_Number_of_Activities(),
                GenerateXML_ConstraintMaxDaysBetweenActivities_Activity_Id_List(),
                GenerateXML_ConstraintMaxDaysBetweenActivities_MaxDays(),
                GenerateXML_ConstraintMaxDaysBetweenActivities_End());
        }
        /// <summary>
        /// FormatException is thrown for non-integer weight, count or MaxDays text.
        /// NullReferenceException is thrown when any of those elements is missing.
        /// </summary>
        public override AbstractObject ImportFromXML(System.Xml.XmlNode Node)
        {
            // A shallow snapshot of the receiver, restored at the end. It references the
            // receiver's own SortedList.
            ConstraintMaxDaysBetweenActivities cMDBA = (ConstraintMaxDaysBetweenActivities)this.MemberwiseClone();
            this.Weight_Percentage = System.Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintMaxDaysBetweenActivities_Weight_Percentage).InnerText);
            this.Number_of_Activities = System.Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintMaxDaysBetweenActivities_Number_of_Activities).InnerText);
            this.MaxDays = System.Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintMaxDaysBetweenActivities_MaxDays).InnerText);
            System.Xml.XmlNodeList Activity_Ids = Node.SelectNodes(DEFINE.Tag_ConstraintMaxDaysBetweenActivities_Activity_Id);            
            string String = "";
            System.Collections.SortedList aSortedList = new System.Collections.SortedList();
            // Duplicate ids throw ArgumentException, and the sort by text discards the order of
            // the nodes in the file.
            foreach (System.Xml.XmlNode activityNode in Activity_Ids)
            {
                string activitystring = activityNode.InnerText;
                aSortedList.Add(activitystring, activitystring);
            }
            // For ids "5", "12", "7" this builds "12~5~7". No id nodes give an empty string.
            for (int i = 0; i < aSortedList.Count; i++)
            {
                string activitystring = (string)aSortedList.GetByIndex(i);
                if (String != "")
                {
                    String = String + '~';
                }
                String = String + activitystring;
            }            
            Activity_Id_List = String;
            // The returned object gets no SortedList, neither this object's nor one rebuilt from
            // the parsed ids.
            ConstraintMaxDaysBetweenActivities cMBA_new = new ConstraintMaxDaysBetweenActivities();
            this.Activity_Ids_List = null;
            cMBA_new.AssigningObject(this);
            // Restores the receiver's weight, count, ids and MaxDays from the snapshot, with a
            // fresh copy of its original list.
            this.AssigningObject(cMDBA);
            return cMBA_new;
        }        
        // GenerateXML   
        private string GenerateXML_ConstraintMaxDaysBetweenActivities_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintMaxDaysBetweenActivities);
        }
        private string GenerateXML_ConstraintMaxDaysBetweenActivities_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintMaxDaysBetweenActivities);
        }
        private string GenerateXML_ConstraintMaxDaysBetweenActivities_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintMaxDaysBetweenActivities_Weight_Percentage, this.Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintMaxDaysBetweenActivities_Number_of_Activities()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintMaxDaysBetweenActivities_Number_of_Activities, this.Number_of_Activities.ToString());
        }
        private string GenerateXML_ConstraintMaxDaysBetweenActivities_Activity_Id_List()
        {            
            // Emits one Activity_Id element per entry, in key order. The list must not be null
            // here.
            string XMLString = DEFINE.NULL;
            for (int mProcessIndex = 0; mProcessIndex < this.Activity_Ids_List.Count; mProcessIndex++)
            {
                string mString = this.Activity_Ids_List.GetByIndex(mProcessIndex).ToString();
                XMLString = XMLString + string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintMaxDaysBetweenActivities_Activity_Id, SecurityElement.Escape(mString));
            }
            return XMLString;
        }
        private string GenerateXML_ConstraintMaxDaysBetweenActivities_MaxDays()
        {
            // MaxDays is written as a plain integer with no escaping, since its ToString contains
            // no markup characters.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintMaxDaysBetweenActivities_MaxDays, this.MaxDays.ToString());
        }
    }
}
