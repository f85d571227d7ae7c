/*
 * Holds one time constraint that a set of activities share a starting time, with ids kept as a ~
 * separated string and as a SortedList. ImportFromXML reads weight, count and ids from a node,
 * joins the ids in sorted order into the string, returns them in a new instance, and then restores
 * this instance. GenerateXML writes ids only from the SortedList, so the string must first pass
 * through String2List_InternalConversion. The two forms are not synchronised by the property
 * setters.
 */
using System;
using System.Collections.Generic;
using System.Security;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintActivitiesSameStartingTime : Time_Constraint
    {
        /// <summary>
        /// Keys and values are the same id string, so GetByIndex yields ids in string order. The
        /// list remains null until it is built or copied in.
        /// </summary>
        private System.Collections.SortedList Activity_Ids_List;
        private int _Weight_Percentage;
        private int _Number_of_Activities;
        /// <summary>
        /// Text form of the ids, such as "12~5~7", written by ImportFromXML and parsed by
        /// String2List_InternalConversion.
        /// </summary>
        private string _Activity_Id_List;
        public ConstraintActivitiesSameStartingTime()
        {
            // Tag_Constraint is the inherited field. It holds the same constant that the Begin and
            // End helpers emit.
            Tag_Constraint  = DEFINE.Tag_ConstraintActivitiesSameStartingTime;            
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
        /// Copies every field from aoObject, which must be a ConstraintActivitiesSameStartingTime
        /// or the cast throws InvalidCastException. The SortedList is copied, so an Add
        /// through either object does not show in the other.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintActivitiesSameStartingTime cAST = (ConstraintActivitiesSameStartingTime)aoObject;
            this.Weight_Percentage = cAST.Weight_Percentage;
            this.Number_of_Activities = cAST.Number_of_Activities;
            this.Activity_Id_List = cAST.Activity_Id_List;
            // If the source list is null, the copy's list is null too, and GenerateXML on it fails
            // until String2List_InternalConversion runs.
            this.Activity_Ids_List = cAST.Activity_Ids_List == null ? null : new System.Collections.SortedList(cAST.Activity_Ids_List);
        }
        public void String2List_InternalConversion()
        {
            // Ensures an empty list exists even when the count is zero, so GenerateXML then writes
            // the constraint without any ids.
            if (this.Activity_Ids_List == null)
                this.Activity_Ids_List = new System.Collections.SortedList();
            // Only zero stops parsing. For any other value every ~ part is added, whatever the
            // count says.
            if (this.Number_of_Activities == 0)
                return;
            string stringList = this.Activity_Id_List;
            // Trace "12~5~7": iterations add "12" and "5", and the loop exits with "7", which the
            // final Add handles. A null Activity_Id_List throws NullReferenceException.
            int i = stringList.IndexOf('~');
            while (i != -1)
            {
                string String = stringList.Substring(0, i);
                stringList = stringList.Substring(i + 1);
                i = stringList.IndexOf('~');
                // SortedList.Add rejects an existing key with ArgumentException. This covers
                // repeated ids and calling the method twice.
                this.Activity_Ids_List.Add(String, String);

            }
            // The remaining segment after the last ~. An empty string with a non-zero count adds
            // one empty-string id.
            string finalString = stringList;
            this.Activity_Ids_List.Add(finalString, finalString);            
        }

        public override string GenerateXML()
        {
            string XMLString;
            XMLString = "{0}{1}{2}{3}{4}";
            return string.Format(XMLString, 
                GenerateXML_ConstraintActivitiesSameStartingTime_Begin(),
                GenerateXML_ConstraintActivitiesSameStartingTime_Weight_Percentage(),
                GenerateXML_ConstraintActivitiesSameStartingTime_Number_of_Activities(),
                GenerateXML_ConstraintActivitiesSameStartingTime_Activity_Id_List(),
                GenerateXML_ConstraintActivitiesSameStartingTime_End());
        }
        /// <summary>
        /// Convert.ToInt32 throws FormatException on non-numeric text. An absent element makes
        /// InnerText throw NullReferenceException.
        /// </summary>
        public override AbstractObject ImportFromXML(System.Xml.XmlNode Node)
        {
            // A shallow copy saved so the receiver can be restored after parsing. Its SortedList
            // reference is the receiver's own list.
            ConstraintActivitiesSameStartingTime cAST = (ConstraintActivitiesSameStartingTime)this.MemberwiseClone();
            this.Weight_Percentage = System.Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintActivitiesSameStartingTime_Weight_Percentage).InnerText);
            this.Number_of_Activities = System.Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintActivitiesSameStartingTime_Number_of_Activities).InnerText);
            System.Xml.XmlNodeList Activity_Ids = Node.SelectNodes(DEFINE.Tag_ConstraintActivitiesSameStartingTime_Activity_Id);            
            string String = "";
            System.Collections.SortedList aSortedList = new System.Collections.SortedList();
            // A repeated id throws ArgumentException. The ids come out sorted by text, not in file
            // order.
            foreach (System.Xml.XmlNode activityNode in Activity_Ids)
            {
                string activityString = activityNode.InnerText;
                aSortedList.Add(activityString, activityString);
            }
            // For nodes "5", "12", "7" the string becomes "12~5~7". No nodes give an empty string.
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
            // The returned object gets no SortedList, neither this object's nor one built from the
            // parsed ids. Callers needing the list should run String2List_InternalConversion on
            // it.
            ConstraintActivitiesSameStartingTime cAST_new = new ConstraintActivitiesSameStartingTime();
            this.Activity_Ids_List = null;
            cAST_new.AssigningObject(this);
            // Restores the receiver from the snapshot. AssigningObject copies the original list,
            // so the receiver gets equal contents in a new SortedList.
            this.AssigningObject(cAST);
            return cAST_new;
        }        
        // GenerateXML   
        private string GenerateXML_ConstraintActivitiesSameStartingTime_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintActivitiesSameStartingTime);
        }
        private string GenerateXML_ConstraintActivitiesSameStartingTime_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintActivitiesSameStartingTime);
        }
        private string GenerateXML_ConstraintActivitiesSameStartingTime_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivitiesSameStartingTime_Weight_Percentage, this.Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintActivitiesSameStartingTime_Number_of_Activities()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivitiesSameStartingTime_Number_of_Activities, this.Number_of_Activities.ToString());
        }
        private string GenerateXML_ConstraintActivitiesSameStartingTime_Activity_Id_List()
        {            
            // One element per list entry, in sorted key order. Activity_Ids_List must already
            // exist, or reading Count throws.
            string XMLString = DEFINE.NULL;
            for (int mProcessIndex = 0; mProcessIndex < this.Activity_Ids_List.Count; mProcessIndex++)
            {
                string mString = this.Activity_Ids_List.GetByIndex(mProcessIndex).ToString();
                // SecurityElement.Escape encodes &, <, >, " and ' so id text cannot alter the
                // markup.
                XMLString = XMLString + string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivitiesSameStartingTime_Activity_Id, SecurityElement.Escape(mString));
            }
            return XMLString;
        }
    }
}
