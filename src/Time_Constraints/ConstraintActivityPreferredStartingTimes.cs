/*
 * Models a time constraint that gives one activity, by Activity_Id, a set of preferred (day, hour)
 * starting times with a weight percentage. The set is held twice: as text of '(day,hour)' entries
 * joined by '~', and as a private SortedList of Activity_Preferred_Starting_Time objects keyed by
 * entry text. String2List_InternalConversion parses the text into the list and rewrites the text
 * through GMETHOD.EntityID2Entity. GetStringIDs turns the list back into ID text through
 * GMETHOD.Entity2EntityID, and ImportFromXML builds both forms from XML into a new instance.
 * GenerateXML and GetStringIDs read the list, so it must already be set.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.Collections;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintActivityPreferredStartingTimes : Time_Constraint
    {
        private int _weight_percentage;
        private int _activity_id;
        /// <summary>
        /// Read from XML and used by String2List_InternalConversion only as a zero check; it is
        /// never compared with the number of entries.
        /// </summary>
        private int _number_of_preferred_starting_times;
        private string _preferred_starting_time_List;
        /// <summary>
        /// SortedList keeps entries in key order, not insertion order, so every loop using
        /// GetByIndex walks them sorted; adding a key already present throws ArgumentException.
        /// </summary>
        private SortedList _preferred_starting_times_list;

        #region Constructor
        public ConstraintActivityPreferredStartingTimes()
        {
            Tag_Constraint = DEFINE.Tag_ConstraintActivityPreferredStartingTimes;
        }
        #endregion

        #region Properties
        public int Weight_Percentage
        {
            get { return _weight_percentage; }
            set { _weight_percentage = value; }
        }
        public int Activity_Id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }
        public int Number_of_Preferred_Starting_Times
        {
            get { return _number_of_preferred_starting_times; }
            set { _number_of_preferred_starting_times = value; }
        }
        public string Preferred_Starting_Time_List
        {
            get { return _preferred_starting_time_List; }
            set { _preferred_starting_time_List = value; }
        }
        /// <summary>
        /// Private, so outside code reaches the list only through the methods here.
        /// </summary>
        private SortedList Preferred_Starting_Times_List
        {
            get { return _preferred_starting_times_list; }
            set { _preferred_starting_times_list = value; }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// The SortedList is copied from the source object, so the later assignment is the one that
        /// holds.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            // An argument of another type throws InvalidCastException before any field is copied.
            ConstraintActivityPreferredStartingTimes caps_Object = (ConstraintActivityPreferredStartingTimes)aoObject;
            this.Weight_Percentage = caps_Object.Weight_Percentage;
            this.Activity_Id = caps_Object.Activity_Id;
            this.Number_of_Preferred_Starting_Times = caps_Object.Number_of_Preferred_Starting_Times;
            this.Preferred_Starting_Time_List = caps_Object.Preferred_Starting_Time_List;
            this.Preferred_Starting_Times_List = caps_Object.Preferred_Starting_Times_List == null ? null : new SortedList(caps_Object.Preferred_Starting_Times_List);
        }
        public void String2List_InternalConversion()
        {
            // A null list is created, but an existing one is kept and appended to, so running this
            // twice on the same entries throws on the duplicate key.
            if (Preferred_Starting_Times_List == null)
                Preferred_Starting_Times_List = new SortedList();
            // A zero count returns before parsing, leaving the text as it was and the list
            // possibly empty.
            if (Number_of_Preferred_Starting_Times == 0)
                return;
            string strIn = Preferred_Starting_Time_List;
            string strOut = "";
            string strTemp, strPart, strDayID = "", strHourID = "";
            // num marks the next '~'; each segment before it is one entry, and the segment after
            // the last '~' is handled after the loop.
            int num = strIn.IndexOf('~'), num1 = 0;

            while (num != -1)
            {
                // Worked trace for '(1,2)~(3,4)': num is 5, strTemp is '(1,2)', the text after '('
                // is '1,2)', strDayID is '1', the rest is '2)' and strHourID is '2'.
                strTemp = strIn.Substring(0, num);
                strPart = strTemp;
                num1 = strPart.IndexOf('(');
                strPart = strPart.Substring(num1 + 1);

                // A segment without a comma gives IndexOf -1, and Substring(0, -1) throws
                // ArgumentOutOfRangeException; any text before '(' is dropped.
                num1 = strPart.IndexOf(',');
                strDayID = strPart.Substring(0, num1);

                strPart = strPart.Substring(num1 + 1);
                num1 = strPart.IndexOf(')');
                strHourID = strPart.Substring(0, num1);
                Activity_Preferred_Starting_Time obj = new Activity_Preferred_Starting_Time();
                obj.Day = new Day();
                obj.Day.Name = GMETHOD.EntityID2Entity(strDayID, GMETHOD.EntityType.Day);
                obj.Hour = new Hour();
                obj.Hour.Name = GMETHOD.EntityID2Entity(strHourID, GMETHOD.EntityType.Hour);
                // The key is the raw segment with IDs, while the stored object carries the
                // converted names.
                Preferred_Starting_Times_List.Add(strTemp, obj);
                // Only the IDs framed as '(id,' and ',id)' are replaced, so the output entry reads
                // '(dayName,hourName)'.
                strTemp = strTemp.Replace("(" + strDayID + ",", "(" + obj.Day.Name + ",");
                strTemp = strTemp.Replace("," + strHourID + ")", "," + obj.Hour.Name + ")");
                strOut += strTemp + "~";

                // Drop the consumed entry and its '~' and look for the next separator.
                strIn = strIn.Substring(num + 1);
                num = strIn.IndexOf('~');
            }

            // The last entry, or the whole text when it holds no '~', goes through the same steps;
            // an empty text with a nonzero count fails at the comma search.
            strTemp = strIn;
            strPart = strTemp;
            num1 = strPart.IndexOf('(');
            strPart = strPart.Substring(num1 + 1);

            num1 = strPart.IndexOf(',');
            strDayID = strPart.Substring(0, num1);

            strPart = strPart.Substring(num1 + 1);
            num1 = strPart.IndexOf(')');
            strHourID = strPart.Substring(0, num1);
            Activity_Preferred_Starting_Time obj1 = new Activity_Preferred_Starting_Time();
            obj1.Day = new Day();
            obj1.Day.Name = GMETHOD.EntityID2Entity(strDayID, GMETHOD.EntityType.Day);
            obj1.Hour = new Hour();
            obj1.Hour.Name = GMETHOD.EntityID2Entity(strHourID, GMETHOD.EntityType.Hour);
            Preferred_Starting_Times_List.Add(strTemp, obj1);
            strTemp = strTemp.Replace("(" + strDayID + ",", "(" + obj1.Day.Name + ",");
            strTemp = strTemp.Replace("," + strHourID + ")", "," + obj1.Hour.Name + ")");
            strOut += strTemp;

            // The text now shows the converted entries while the list keys keep the ID form.
            Preferred_Starting_Time_List = strOut;
        }
        public string GetStringIDs()
        {
            string strOut = "";
            // Needs a non-null list; an empty list returns an empty string.
            for (int i = 0; i < Preferred_Starting_Times_List.Count; i++)
            {
                Activity_Preferred_Starting_Time obj = (Activity_Preferred_Starting_Time)Preferred_Starting_Times_List.GetByIndex(i);
                string strDayName = obj.Day.Name;
                string strDayID = GMETHOD.Entity2EntityID(strDayName, GMETHOD.EntityType.Day);
                string strHourName = obj.Hour.Name;
                string strHourID = GMETHOD.Entity2EntityID(strHourName, GMETHOD.EntityType.Hour);
                // '~' goes only between entries; two entries give '(d1,h1)~(d2,h2)', with each
                // part mapped back to its ID, in sorted key order.
                if (i > 0)
                    strOut += '~';
                strOut += '(';
                strOut += strDayID;
                strOut += ',';
                strOut += strHourID;
                strOut += ')';
            }
            return strOut;
        }
        public override string GenerateXML()
        {
            // Children are written in the order weight, activity id, count, then one element per
            // list entry.
            return string.Format("{0}{1}{2}{3}{4}{5}",
                GenerateXML_ConstraintActivityPreferredStartingTimes_Begin(),
                GenerateXML_ConstraintActivityPreferredStartingTimes_Weight_Percentage(),
                GenerateXML_ConstraintActivityPreferredStartingTimes_Activity_Id(),
                GenerateXML_ConstraintActivityPreferredStartingTimes_Number_of_Preferred_Starting_Times(),
                GenerateXML_ConstraintActivityPreferredStartingTimes_Preferred_Starting_Time_List(),
                GenerateXML_ConstraintActivityPreferredStartingTimes_End());
        }
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // MemberwiseClone shares the SortedList reference, but the import below assigns a new
            // list rather than editing it, so undo1 still holds the old one.
            ConstraintActivityPreferredStartingTimes undo1 = (ConstraintActivityPreferredStartingTimes)this.MemberwiseClone();

            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintActivityPreferredStartingTimes_Weight_Percentage).InnerText);
            this.Activity_Id = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintActivityPreferredStartingTimes_Activity_Id).InnerText);
            // The count is taken as written, whatever number of entries follow.
            this.Number_of_Preferred_Starting_Times = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintActivityPreferredStartingTimes_Number_of_Preferred_Starting_Times).InnerText);

            // Each direct child with the entry tag becomes one Activity_Preferred_Starting_Time
            // holding the day and hour text as names.
            XmlNodeList nodeList = Node.SelectNodes(DEFINE.Tag_ConstraintActivityPreferredStartingTimes_Preferred_Starting_Time);
            this.Preferred_Starting_Times_List = new SortedList();
            foreach (XmlNode xnode in nodeList)
            {
                Activity_Preferred_Starting_Time aObj = new Activity_Preferred_Starting_Time();
                aObj.Day = new Day();
                aObj.Day.Name = xnode.SelectSingleNode(DEFINE.Tag_ConstraintActivityPreferredStartingTimes_FK_Preferred_DayID).InnerText;
                aObj.Hour = new Hour();
                aObj.Hour.Name = xnode.SelectSingleNode(DEFINE.Tag_ConstraintActivityPreferredStartingTimes_FK_Preferred_HourID).InnerText;
                // Keys are the '(day,hour)' text, so two identical entries in the XML throw
                // ArgumentException on Add.
                string key = "(" + aObj.Day.Name + "," + aObj.Hour.Name + ")";
                this.Preferred_Starting_Times_List.Add(key, aObj);
            }

            string strOut = "";
            // The text form is rebuilt from the sorted list; entries '(Tue,3)' and '(Mon,1)' come
            // out as '(Mon,1)~(Tue,3)'.
            for (int i = 0; i < Preferred_Starting_Times_List.Count; i++)
            {
                Activity_Preferred_Starting_Time obj = (Activity_Preferred_Starting_Time)Preferred_Starting_Times_List.GetByIndex(i);
                string strTemp = "(" + obj.Day.Name.ToString() + "," + obj.Hour.Name.ToString() + ")";
                if (strOut != "")
                {
                    strOut += '~';
                }
                strOut += strTemp;
            }
            this.Preferred_Starting_Time_List = strOut;
            // Text is capped below 500 characters by cutting at 500 and then back to the last '~'.
            // With 520 characters and the last '~' before 500 at 495, 495 characters remain. A
            // text of exactly 500 also loses its final entry, and if no '~' falls in the first 500
            // characters Substring(0, -1) throws; the list keeps all entries.
            if (this.Preferred_Starting_Time_List.Length >= 500)
            {
                this.Preferred_Starting_Time_List = this.Preferred_Starting_Time_List.Substring(0, 500);
                int num = this.Preferred_Starting_Time_List.LastIndexOf('~');
                this.Preferred_Starting_Time_List = this.Preferred_Starting_Time_List.Substring(0, num);
            }

            // AssigningObject copies the SortedList, so togo holds the list built above.
            ConstraintActivityPreferredStartingTimes togo = new ConstraintActivityPreferredStartingTimes();
            togo.AssigningObject(this);
            // this is restored from the snapshot; AssigningObject copies undo1's list, so this
            // ends with an equal list, not the same instance, or null if it had none.
            this.AssigningObject(undo1);
            return togo;
        }
        #endregion

        #region Private Functions
        private string GenerateXML_ConstraintActivityPreferredStartingTimes_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintActivityPreferredStartingTimes);
        }
        private string GenerateXML_ConstraintActivityPreferredStartingTimes_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintActivityPreferredStartingTimes);
        }
        private string GenerateXML_ConstraintActivityPreferredStartingTimes_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivityPreferredStartingTimes_Weight_Percentage, Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintActivityPreferredStartingTimes_Activity_Id()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivityPreferredStartingTimes_Activity_Id, Activity_Id.ToString());
        }
        private string GenerateXML_ConstraintActivityPreferredStartingTimes_Number_of_Preferred_Starting_Times()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivityPreferredStartingTimes_Number_of_Preferred_Starting_Times, Number_of_Preferred_Starting_Times.ToString());
        }
        private string GenerateXML_ConstraintActivityPreferredStartingTimes_Preferred_Starting_Time_List()
        {
            string strOut = DEFINE.NULL;
            for (int i = 0; i < Preferred_Starting_Times_List.Count; i++)
            {
                Activity_Preferred_Starting_Time obj = (Activity_Preferred_Starting_Time)Preferred_Starting_Times_List.GetByIndex(i);
                // obj.GenerateXML already starts with two tabs and ends with a newline, so the
                // entry's opening tag lands at five tabs, its children and closing tag keep their
                // own indentation, and an empty line follows.
                strOut += string.Format("\t\t\t{0}\n", obj.GenerateXML());
            }
            return strOut;
        }
        #endregion
    }
}
