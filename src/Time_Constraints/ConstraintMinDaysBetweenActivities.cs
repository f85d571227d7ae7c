/*
 * Holds a weighted constraint over a set of activity ids, with a MinDays count and a
 * Consecutive_If_Same_Day flag, and converts it to and from an XML fragment. The ids are kept in
 * two forms: Activity_Id_List, one string with ids separated by '~', and Activity_Ids_List, a
 * SortedList that String2List_InternalConversion builds from that string. GenerateXML writes one
 * element per entry of the SortedList, so that list must be filled before it is called.
 * ImportFromXML reads a node into a new instance that gets only the string form, and leaves this
 * instance as it was.
 */
using System;
using System.Xml;
using TimeTableLinking.Globals;
using System.Collections;
using System.Security;
namespace TimeTableLinking.Objects.Time_Constraints
{
    #region Class
    /// <summary>
    /// Constraint Min Days Between Activities
    /// </summary>
    public class ConstraintMinDaysBetweenActivities: Time_Constraint
    {
        #region Implementation Members
        /// <summary>
        /// Each id is stored as both key and value. SortedList orders ids by string comparison, not
        /// by numeric value, and Add throws ArgumentException on a key already present.
        /// </summary>
        private SortedList Activity_Ids_List;
        private int _Weight_Percentage;
        private int _Number_of_Activities;
        /// <summary>
        /// Ids joined by '~' with no leading or trailing separator, e.g. "3~7~12". AssigningObject
        /// copies this form and ImportFromXML writes it.
        /// </summary>
        private string _Activity_Id_List;
        private int _MinDays;
        private bool _Consecutive_If_Same_Day;
        /// <summary>
        /// Weight in %.
        /// </summary>
        /// <value>Value</value>
        public int Weight_Percentage
        { get { return _Weight_Percentage; } set { _Weight_Percentage = value; } }
        /// <summary>
        /// Number of Activities
        /// </summary>
        /// <value>Value</value>
        public int Number_of_Activities
        { get { return _Number_of_Activities; } set { _Number_of_Activities = value; } }
        /// <summary>
        /// Activity_Id_List
        /// </summary>
        /// <value>Value</value>
        public string Activity_Id_List
        { get { return _Activity_Id_List; } set { _Activity_Id_List = value; } }
        /// <summary>
        /// MinDays
        /// </summary>
        /// <value>Value</value>
        public int MinDays
        { get { return _MinDays; } set { _MinDays = value; } }
        /// <summary>
        /// Consecutive_If_Same_Day
        /// </summary>
        /// <value>Value</value>
        public bool Consecutive_If_Same_Day
        { get { return _Consecutive_If_Same_Day; } set { _Consecutive_If_Same_Day = value; } }

        /// <summary>
        /// internal Conversion for String &lt;-&gt; SortedList.
        /// </summary>
        public void String2List_InternalConversion()
        {
            string s, t;
            int i;

            // not yet initialized
            if (Activity_Ids_List == null)
                Activity_Ids_List = new System.Collections.SortedList();

            // no date in it
            if (Number_of_Activities == 0)
                return;

            // Start Analysing
            s = Activity_Id_List; i = s.IndexOf('~');

            // Splits at each '~' from the left: for "3~7~12" the loop adds "3", then "7", and
            // leaves s = "12". Entries are added to whatever the list already holds, so call this
            // once per list; a repeated id makes Add throw.
            while (i != -1)
            {
                t = s.Substring(0, i);
                s = s.Substring(i + 1);
                i = s.IndexOf('~');

                Activity_Ids_List.Add(t, t);
            }
            t = s;

            // The text after the last '~', or the whole string when it has none, is the final id.
            // With the sample input the sorted list then reads "12", "3", "7".
            Activity_Ids_List.Add(t, t);


        }
        /// <summary>
        /// Standard Constructor.
        /// </summary>
        public ConstraintMinDaysBetweenActivities()
        {
            // Sets the tag for this constraint type, the same DEFINE value the Begin and End
            // helpers write.
            Tag_Constraint = DEFINE.Tag_ConstraintMinDaysBetweenActivities;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Assigning the Source.
        /// </summary>
        /// <param name="aoObject">TimeConstraints</param>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintMinDaysBetweenActivities tc;

            // The cast throws InvalidCastException when aoObject is a different constraint type.
            tc = (ConstraintMinDaysBetweenActivities)aoObject;

            this.Weight_Percentage = tc.Weight_Percentage;
            this.Number_of_Activities = tc.Number_of_Activities;
            this.Activity_Id_List = tc.Activity_Id_List;
            this.MinDays = tc.MinDays;
            this.Consecutive_If_Same_Day = tc.Consecutive_If_Same_Day;

            // The list is a copy of the source's list; later
            // changes to one do not show in the other.
            this.Activity_Ids_List = tc.Activity_Ids_List == null ? null : new SortedList(tc.Activity_Ids_List);

        }
        /// <summary>
        /// Generates the XML-Format.
        /// </summary>
        /// <returns>itself</returns>
        public override string GenerateXML()
        {
            // Children are written in the order weight, flag, count, ids, MinDays. ImportFromXML
            // finds each child by tag name, so reading it back does not depend on that order.
            return String.Format("{0}{1}{2}{3}{4}{5}{6}",
                GenerateXML_ConstraintMinDaysBetweenActivities_Begin(),
                GenerateXML_ConstraintMinDaysBetweenActivities_Weight_Percentage(),
                GenerateXML_ConstraintMinDaysBetweenActivities_Consecutive_If_Same_Day(),
                GenerateXML_ConstraintMinDaysBetweenActivities_Number_of_Activities(),
                GenerateXML_ConstraintMinDaysBetweenActivities_Activity_Id_List(),
                GenerateXML_ConstraintMinDaysBetweenActivities_MinDays(),
                GenerateXML_ConstraintMinDaysBetweenActivities_End());
        }
        /// <summary>
        /// Generate Itself from XML-Format.
        /// </summary>
        /// <param name="Node"></param>
        /// <returns>A private constraints class</returns>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // A shallow snapshot of the current fields, restored at the end so that the call
            // leaves this instance unchanged. It shares the SortedList reference with this
            // instance.
            ConstraintMinDaysBetweenActivities tc = (ConstraintMinDaysBetweenActivities)this.MemberwiseClone();

            // A missing element makes SelectSingleNode return null, so reading InnerText throws.
            // Non-numeric text makes Convert.ToInt32 throw FormatException.
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintMinDaysBetweenActivities_Weight_Percentage).InnerText);
            // Convert.ToBoolean accepts "true" and "false" in any case, which covers the lowercase
            // text the writer emits.
            this.Consecutive_If_Same_Day = Convert.ToBoolean(Node.SelectSingleNode(DEFINE.Tag_ConstraintMinDaysBetweenActivities_Consecutive_If_Same_Day).InnerText);
            this.Number_of_Activities = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintMinDaysBetweenActivities_Number_of_Activities).InnerText);
            this.MinDays = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintMinDaysBetweenActivities_MinDays).InnerText);
            

            XmlNodeList xnlActivityIds;
            string sActivityIds;
            int j = 0;
            string sElement;


            // One element per id, the same shape the Activity_Id_List helper writes.
            xnlActivityIds = Node.SelectNodes(DEFINE.Tag_ConstraintMinDaysBetweenActivities_Activity_Id);

            // Sorting here gives the ids the same string order String2List_InternalConversion
            // produces. A repeated id in the XML makes Add throw.
            SortedList slActivityIds = new SortedList();
            foreach (XmlNode xmlActivityId in xnlActivityIds)
            {
                sElement = xmlActivityId.InnerText;
                slActivityIds.Add(sElement, sElement);
            }

            sActivityIds = ""; j = 0;
            // Joins the sorted ids with '~' only between entries: elements "7" and "3" give "3~7",
            // and no elements give an empty string.
            while (j < slActivityIds.Count)
            {
                sElement = (string)slActivityIds.GetByIndex(j);

                if (sActivityIds != "")
                    sActivityIds = sActivityIds + '~'; //separator

                sActivityIds += sElement;
                j++;
            }

            this.Activity_Id_List = sActivityIds;
            
            


            ConstraintMinDaysBetweenActivities atReturn = new ConstraintMinDaysBetweenActivities();
            // Cleared before the copy so that atReturn receives a null list rather than a copy of
            // this one. atReturn then holds only the string form until
            // String2List_InternalConversion runs on it.
            this.Activity_Ids_List = null;
            atReturn.AssigningObject(this);
            // Restores this instance from the snapshot, including a fresh copy of its original
            // list.
            AssigningObject(tc);
            return atReturn;

        }
        #endregion

        #region Help - Methods (private)
        /// <summary>
        /// Help-Method: Generate Begin - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintMinDaysBetweenActivities_Begin()
        {
            return String.Format("\t<{0}>\n", DEFINE.Tag_ConstraintMinDaysBetweenActivities);
        }
        /// <summary>
        /// Help-Method: Generate End - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintMinDaysBetweenActivities_End()
        {
            return String.Format("\t</{0}>\n", DEFINE.Tag_ConstraintMinDaysBetweenActivities);
        }
        /// <summary>
        /// Help-Method: Generate Weight_Percentages - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintMinDaysBetweenActivities_Weight_Percentage()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintMinDaysBetweenActivities_Weight_Percentage, this.Weight_Percentage.ToString());
        }
        /// <summary>
        /// Help-Method: Generate Consecutive_If_Same_Day - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintMinDaysBetweenActivities_Consecutive_If_Same_Day()
        {
            // Writes lowercase "true" or "false" rather than bool.ToString, which gives "True" or
            // "False".
            return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintMinDaysBetweenActivities_Consecutive_If_Same_Day, (this.Consecutive_If_Same_Day ? "true" : "false"));
        }
        /// <summary>
        /// Help-Method: Generate Number of Activities - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintMinDaysBetweenActivities_Number_of_Activities()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintMinDaysBetweenActivities_Number_of_Activities, this.Number_of_Activities.ToString());
        }
        /// <summary>
        /// Help-Method: Generate Activities - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintMinDaysBetweenActivities_Activity_Id_List()
        {
            string XML_s = DEFINE.NULL;

            // Reads Activity_Ids_List directly, so String2List_InternalConversion must have run
            // first. Entries come out in the list's sorted order.
            for (int i = 0; i < this.Activity_Ids_List.Count; i++)
            {
                string Tag_Value = this.Activity_Ids_List.GetByIndex(i).ToString();
                // SecurityElement.Escape replaces <, >, &, quotes and apostrophes with entities,
                // and InnerText turns them back on import.
                XML_s = XML_s + String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintMinDaysBetweenActivities_Activity_Id, SecurityElement.Escape(Tag_Value));
            }

            return XML_s;
        }
        /// <summary>
        /// Help-Method: Generate MinDays - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintMinDaysBetweenActivities_MinDays()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintMinDaysBetweenActivities_MinDays, this.MinDays.ToString());
        }
        #endregion
    }
    #endregion
}
