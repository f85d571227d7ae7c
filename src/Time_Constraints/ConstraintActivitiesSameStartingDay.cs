/*
 * Holds one time constraint that a set of activities share a starting day, and converts it to and
 * from XML. The activity ids are stored as a ~ separated string and as a SortedList, and the two
 * are not kept in step automatically. ImportFromXML parses a node into a new instance with the ids
 * joined in sorted order, and leaves this instance's values intact. String2List_InternalConversion
 * builds the SortedList from the string, and GenerateXML takes ids only from that list.
 */
using System;
using System.Collections.Generic;
using System.Security;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintActivitiesSameStartingDay : Time_Constraint
    {
        /// <summary>
        /// Each id is both key and value, so iterating by index gives ids in string sort order. The
        /// list is null until String2List_InternalConversion or a copy from a populated instance
        /// creates it.
        /// </summary>
        private System.Collections.SortedList Activity_Ids_List;
        private int _Weight_Percentage;
        private int _Number_of_Activities;
        /// <summary>
        /// For example "12~5~7". It is filled by ImportFromXML and read back by
        /// String2List_InternalConversion.
        /// </summary>
        private string _Activity_Id_List;
        public ConstraintActivitiesSameStartingDay()
        {
            // Sets the inherited Tag_Constraint to the constant the XML helpers use for the outer
            // element.
            Tag_Constraint  = DEFINE.Tag_ConstraintActivitiesSameStartingDay;            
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
        /// Copies every field from aoObject, which must be a ConstraintActivitiesSameStartingDay or
        /// the cast throws. The SortedList is copied, so the two objects do not share
        /// one list.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintActivitiesSameStartingDay cASD = (ConstraintActivitiesSameStartingDay)aoObject;
            this.Weight_Percentage = cASD.Weight_Percentage;
            this.Number_of_Activities = cASD.Number_of_Activities;
            this.Activity_Id_List = cASD.Activity_Id_List;
            // A null list is copied as null, so such a copy still needs
            // String2List_InternalConversion before GenerateXML.
            this.Activity_Ids_List = cASD.Activity_Ids_List == null ? null : new System.Collections.SortedList(cASD.Activity_Ids_List);
        }
        public void String2List_InternalConversion()
        {
            // Creating the list first means a zero-activity constraint serializes with no id
            // elements instead of failing on a null list.
            if (this.Activity_Ids_List == null)
                this.Activity_Ids_List = new System.Collections.SortedList();
            // Only a zero count skips parsing. A non-zero count is not checked against the number
            // of ids, so 2 with "3~8~9" adds three.
            if (this.Number_of_Activities == 0)
                return;
            string stringList = this.Activity_Id_List;
            // Trace "12~5~7": the loop adds "12" and "5", and "7" is left for the final Add after
            // the loop. A null Activity_Id_List throws NullReferenceException here.
            int i = stringList.IndexOf('~');
            while (i != -1)
            {
                string String = stringList.Substring(0, i);
                stringList = stringList.Substring(i + 1);
                i = stringList.IndexOf('~');
                // A duplicate id throws ArgumentException, and so does a second call while the
                // list still holds the first call's ids.
                this.Activity_Ids_List.Add(String, String);

            }
            // This is the last segment, or the whole string when there is no ~. An empty string
            // with a non-zero count adds a single empty id.
            string finalString = stringList;
            this.Activity_Ids_List.Add(finalString, finalString);            
        }

        public override string GenerateXML()
        {
            string XMLString;
            XMLString = "{0}{1}{2}{3}{4}";
            return string.Format(XMLString, 
                GenerateXML_ConstraintActivitiesSameStartingDay_Begin(),
                GenerateXML_ConstraintActivitiesSameStartingDay_Weight_Percentage(),
                GenerateXML_ConstraintActivitiesSameStartingDay_Number_of_Activities(),
                GenerateXML_ConstraintActivitiesSameStartingDay_Activity_Id_List(),
                GenerateXML_ConstraintActivitiesSameStartingDay_End());
        }
        /// <summary>
        /// A non-integer weight or count throws FormatException. A missing element throws
        /// NullReferenceException on InnerText.
        /// </summary>
        public override AbstractObject ImportFromXML(System.Xml.XmlNode Node)
        {
            // A shallow snapshot used to restore this object at the end. It shares this object's
            // SortedList instance.
            ConstraintActivitiesSameStartingDay cASD = (ConstraintActivitiesSameStartingDay)this.MemberwiseClone();
            this.Weight_Percentage = System.Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintActivitiesSameStartingDay_Weight_Percentage).InnerText);
            this.Number_of_Activities = System.Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintActivitiesSameStartingDay_Number_of_Activities).InnerText);
            System.Xml.XmlNodeList Activity_Ids = Node.SelectNodes(DEFINE.Tag_ConstraintActivitiesSameStartingDay_Activity_Id);            
            string String = "";
            System.Collections.SortedList aSortedList = new System.Collections.SortedList();
            // Repeated ids throw ArgumentException, and the order of the nodes in the file is
            // replaced by sorted order.
            foreach (System.Xml.XmlNode activityNode in Activity_Ids)
            {
                string activityString = activityNode.InnerText;
                aSortedList.Add(activityString, activityString);
            }
            // Ids "5", "12", "7" sort as strings into "12~5~7". With no id nodes the string stays
            // empty.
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
            // The new object receives no id list, neither this object's nor one of the parsed ids;
            // String2List_InternalConversion builds it.
            ConstraintActivitiesSameStartingDay cASD_new = new ConstraintActivitiesSameStartingDay();
            this.Activity_Ids_List = null;
            cASD_new.AssigningObject(this);
            // Puts the snapshot's values back, so the receiver is unchanged apart from now holding
            // a fresh copy of its original list.
            this.AssigningObject(cASD);
            return cASD_new;
        }        
        // GenerateXML   
        private string GenerateXML_ConstraintActivitiesSameStartingDay_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintActivitiesSameStartingDay);
        }
        private string GenerateXML_ConstraintActivitiesSameStartingDay_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintActivitiesSameStartingDay);
        }
        private string GenerateXML_ConstraintActivitiesSameStartingDay_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivitiesSameStartingDay_Weight_Percentage, this.Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintActivitiesSameStartingDay_Number_of_Activities()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivitiesSameStartingDay_Number_of_Activities, this.Number_of_Activities.ToString());
        }
        private string GenerateXML_ConstraintActivitiesSameStartingDay_Activity_Id_List()
        {            
            // One Activity_Id element per list entry, in key order. Activity_Ids_List must be
            // non-null, or Count throws.
            string XMLString = DEFINE.NULL;
            for (int mProcessIndex = 0; mProcessIndex < this.Activity_Ids_List.Count; mProcessIndex++)
            {
                string mString = this.Activity_Ids_List.GetByIndex(mProcessIndex).ToString();
                // SecurityElement.Escape replaces &, <, >, " and ' with entities.
                XMLString = XMLString + string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivitiesSameStartingDay_Activity_Id, SecurityElement.Escape(mString));
            }
            return XMLString;
        }
    }
}
