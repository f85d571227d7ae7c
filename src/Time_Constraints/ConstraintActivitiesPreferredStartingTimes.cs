/*
 * Holds one constraint giving preferred starting times to activities, filtered by teacher,
 * subject, students and activity tag, with a weight. The slots are kept two ways: as a '~'-joined
 * string of "(day,hour)" pieces, and as a SortedList of Activities_Preferred_Starting_Time
 * entries. String2List_InternalConversion fills the list from a string of IDs, while ImportFromXML
 * builds a new object from an XML node. GetStringIDs and GenerateXML both read the list, so the
 * list must first be set by one of those two methods or copied in by AssigningObject. Otherwise
 * they fail on a null list.
 */
using System;
using System.Collections;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
    /// <summary>
    /// Inherits the Tag_Constraint field and the AssigningObject, GenerateXML and ImportFromXML
    /// contract from Time_Constraint.
    /// </summary>
    public class ConstraintActivitiesPreferredStartingTimes : Time_Constraint
    {
        private int _Weight_Percentage;
        private string _Teacher;
        private string _Subject;
        private string _Students;
        private string _Activity_Tag;
        /// <summary>
        /// Kept as set or as read from XML, and nothing here recomputes it from the list. A value
        /// of 0 makes String2List_InternalConversion skip the string entirely.
        /// </summary>
        private int _Number_of_Preferred_Starting_Times;
        /// <summary>
        /// Holds day and hour IDs before String2List_InternalConversion and names after it;
        /// ImportFromXML fills it with the XML text of each pair.
        /// </summary>
        private string _Preferred_Starting_Time_List;
        /// <summary>
        /// Keyed by the "(day,hour)" piece text, and SortedList orders its keys as strings. Walking
        /// it by index therefore follows key order, not input order: "(10,1)" comes before "(2,1)".
        /// </summary>
        private SortedList _Preferred_Starting_Times_List;

        public ConstraintActivitiesPreferredStartingTimes()
        {
            this.Tag_Constraint = Globals.DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes;
		}

        //Define properties

        #region Weight_Percentage

        public int Weight_Percentage
        {
            get { return _Weight_Percentage; }
            set { _Weight_Percentage = value; }
        }
        #endregion


        #region Teacher
        public string Teacher
        {
            get { return _Teacher; }
            set { _Teacher = value; }
        }
        #endregion

        #region Subject
        public string Subject
        {
            get { return _Subject; }
            set { _Subject = value; }
        }
        #endregion

        #region Students
        public string Students
        {
            get { return _Students; }
            set { _Students = value; }
        }
        #endregion

        #region Activity_Tag
        public string Activity_Tag
        {
            get { return _Activity_Tag; }
            set { _Activity_Tag = value; }
        }
        #endregion

        #region Number_of_Preferred_Starting_Times
        public int Number_of_Preferred_Starting_Times
        {
            get { return _Number_of_Preferred_Starting_Times; }
            set { _Number_of_Preferred_Starting_Times = value; }
        }
        #endregion

        #region Preferred_Starting_Times

        public string Preferred_Starting_Time_List
        {
            get { return _Preferred_Starting_Time_List; }
            set { _Preferred_Starting_Time_List = value; }
        }

        /// <summary>
        /// Private, yet AssigningObject reads the source's list through it, because both objects
        /// are the same class.
        /// </summary>
        private SortedList Preferred_Starting_Times_List
        {
            get { return _Preferred_Starting_Times_List; }
            set { _Preferred_Starting_Times_List = value; }
        }
        #endregion


        //Method to assign object
        public override void AssigningObject(AbstractObject aoObject)
        {
            // A source of another constraint type throws InvalidCastException here, and a null
            // source throws on the next line.
            ConstraintActivitiesPreferredStartingTimes cS = (ConstraintActivitiesPreferredStartingTimes)(aoObject);
            this.Weight_Percentage = cS.Weight_Percentage;
            this.Teacher = cS.Teacher;
            this.Subject = cS.Subject;
            this.Students = cS.Students;
            this.Activity_Tag = cS.Activity_Tag;
            this.Number_of_Preferred_Starting_Times = cS.Number_of_Preferred_Starting_Times;
            this.Preferred_Starting_Time_List = cS.Preferred_Starting_Time_List;

            // A copy of the source's list, so the two stay apart.
            this.Preferred_Starting_Times_List = cS.Preferred_Starting_Times_List == null ? null : new SortedList(cS.Preferred_Starting_Times_List);
        }

        //Update for definition changes from IDvalues to names list
        public void String2List_InternalConversion()
        {
            // Splits Preferred_Starting_Time_List on '~' and parses each piece. Each piece is
            // added to the list under its ID text, with the day and hour names looked up through
            // GMETHOD, and the string is then rewritten with those names.
            string stringNow, stringWithNames, stringID, stringIDNow;

            int indexEndComma, indexPart;
            // The list is created even when there is nothing to parse, so GetStringIDs and
            // GenerateXML later see an empty list rather than null.
            if (this.Preferred_Starting_Times_List == null) this.Preferred_Starting_Times_List = new SortedList();
            // With a count of 0 the string is never read, so it may then be null or empty.
            if (Number_of_Preferred_Starting_Times == 0) return;

            stringNow = Preferred_Starting_Time_List;

            stringWithNames = "";
            string strDay = "", strHour = "";

            // The loop takes every piece that is followed by '~', and the last piece is handled
            // after it. For "(1,2)~(3,4)", the loop takes "(1,2)" and leaves "(3,4)".
            indexEndComma = stringNow.IndexOf('~');
            indexPart = 0;
            while (indexEndComma != -1)
            {
                //Take the string before the separator
                stringID = stringNow.Substring(0, indexEndComma);

                stringIDNow = stringID;

                // When a piece has no '(', IndexOf gives -1 and -1 + 1 = 0 keeps the whole piece.
                // Tracing "(1,2)": after the '(' the text is "1,2)", so the day is "1"; "2)"
                // remains, so the hour is "2".
                indexPart = stringIDNow.IndexOf('(');
                stringIDNow = stringIDNow.Substring(indexPart + 1);
                indexPart = stringIDNow.IndexOf(',');
                strDay = stringIDNow.Substring(0, indexPart);
                stringIDNow = stringIDNow.Substring(indexPart + 1);
                indexPart = stringIDNow.IndexOf(')');
                strHour = stringIDNow.Substring(0, indexPart);

                Activities_Preferred_Starting_Time apt = new Activities_Preferred_Starting_Time();
                apt.Day = new Day();
                // Day.Name and Hour.Name receive the names that GMETHOD.EntityID2Entity returns
                // for the IDs.
                apt.Day.Name = GMETHOD.EntityID2Entity(strDay, GMETHOD.EntityType.Day);
                apt.Hour = new Hour();

                apt.Hour.Name = GMETHOD.EntityID2Entity(strHour, GMETHOD.EntityType.Hour);

                // The key is the raw ID piece. A repeated pair, such as "(1,2)~(1,2)", makes
                // SortedList.Add throw ArgumentException.
                this.Preferred_Starting_Times_List.Add(stringID, apt);

                // Each match includes its delimiter, so in "(2,2)" only the day's "(2," and then
                // only the hour's ",2)" are swapped. With names D and H, the piece becomes
                // "(D,H)".
                stringID = stringID.Replace("(" + strDay + ",", "(" + apt.Day.Name + ",");
                stringID = stringID.Replace("," + strHour + ")", "," + apt.Hour.Name + ")");

                // The pieces are joined with '~', so "(1,2)~(3,4)" keeps its form, with day and
                // hour names in place of the IDs.
                stringWithNames += stringID + "~";

                //Cut the string that has read of the original string
                stringNow = stringNow.Substring(indexEndComma + 1);

                // Searches the shortened string, so each pass finds the next separator.
                indexEndComma = stringNow.IndexOf('~');
            }

            //Add the last value.

            stringID = stringNow;

            // Repeats the loop body for the final piece, which has no trailing '~'; a string with
            // no '~' at all is parsed here alone.
            stringIDNow = stringID;

            indexPart = stringIDNow.IndexOf('(');
            stringIDNow = stringIDNow.Substring(indexPart + 1);
            indexPart = stringIDNow.IndexOf(',');
            strDay = stringIDNow.Substring(0, indexPart);
            stringIDNow = stringIDNow.Substring(indexPart + 1);
            indexPart = stringIDNow.IndexOf(')');
            strHour = stringIDNow.Substring(0, indexPart);

            Activities_Preferred_Starting_Time aptNow = new Activities_Preferred_Starting_Time();
            aptNow.Day = new Day();
            aptNow.Day.Name = GMETHOD.EntityID2Entity(strDay, GMETHOD.EntityType.Day);
            aptNow.Hour = new Hour();
            aptNow.Hour.Name = GMETHOD.EntityID2Entity(strHour, GMETHOD.EntityType.Hour);

            this.Preferred_Starting_Times_List.Add(stringID, aptNow);

            stringID = stringID.Replace("(" + strDay + ",", "(" + aptNow.Day.Name + ",");
            stringID = stringID.Replace("," + strHour + ")", "," + aptNow.Hour.Name + ")");


            // No '~' follows the last piece, so the rewritten string has the same shape as the
            // input.
            stringWithNames += stringID;

            // Overwrites the source string with the joined pieces. Running this method a second
            // time fails on the names where it expects IDs.
            this.Preferred_Starting_Time_List = stringWithNames;
        }

        /// <summary>
        /// Turns each stored day and hour name back into an ID with GMETHOD.Entity2EntityID, in
        /// list key order. An empty list gives an empty string.
        /// </summary>
        public string GetStringIDs()
        {
            string sreturn = "";
            for (int i = 0; i < this.Preferred_Starting_Times_List.Count; i++)
            {
                Activities_Preferred_Starting_Time apt = (Activities_Preferred_Starting_Time)this.Preferred_Starting_Times_List.GetByIndex(i);
                string dayName = apt.Day.Name;
                string dayID = GMETHOD.Entity2EntityID(dayName, GMETHOD.EntityType.Day);
                string hourName = apt.Hour.Name;
                string hourID = GMETHOD.Entity2EntityID(hourName, GMETHOD.EntityType.Hour);
                // The '~' goes only between entries, so two entries give "(1,2)~(3,4)" and one
                // gives "(1,2)".
                if (i > 0)
                    sreturn = sreturn + '~';
                sreturn = sreturn + '(';
                sreturn = sreturn + dayID;
                sreturn = sreturn + ',';
                sreturn = sreturn + hourID;
                sreturn = sreturn + ')';
            }

            return sreturn;
        }

        //Method to generate XML
        public override string GenerateXML()
        {
            // The parts follow a fixed order: root start, weight, teacher, students, subject,
            // activity tag, count, list entries, root end. ImportFromXML looks each field up by
            // tag name, so this order does not affect reading.
            return string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}",
            GenerateXML_ConstraintActivitiesPreferredStartingTimes_Begin(),
            GenerateXML_ConstraintActivitiesPreferredStartingTimes_Weight_Percentage(),
            GenerateXML_ConstraintActivitiesPreferredStartingTimes_Teacher(),
            GenerateXML_ConstraintActivitiesPreferredStartingTimes_Students(),
            GenerateXML_ConstraintActivitiesPreferredStartingTimes_Subject(),
            GenerateXML_ConstraintActivitiesPreferredStartingTimes_Activity_Tag(),
            GenerateXML_ConstraintActivitiesPreferredStartingTimes_Number_of_Preferred_Starting_Times(),
            GenerateXML_ConstraintActivitiesPreferredStartingTimes_Preferred_Starting_Time_List(),
            GenerateXML_ConstraintActivitiesPreferredStartingTimes_End());
        }

        //Method to import from XML
        public override AbstractObject ImportFromXML(XmlNode Node)
        {

            // Uses this object as scratch. The shallow clone keeps its current field values,
            // including the old list reference, until the restore near the end of the method.
            ConstraintActivitiesPreferredStartingTimes csActivitiesPreferredStartingTimes = (ConstraintActivitiesPreferredStartingTimes)this.MemberwiseClone(); //Create this object

            // A missing element makes SelectSingleNode return null, and the InnerText read throws.
            // Any throw from here on skips the restore, so this object keeps the values already
            // read.
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_Weight_Percentage).InnerText);
            this.Teacher = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_Teacher).InnerText;
            this.Students = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_Students).InnerText;
            this.Subject = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_Subject).InnerText;
            this.Activity_Tag = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_Activity_Tag).InnerText;
            this.Number_of_Preferred_Starting_Times = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_Number_of_Preferred_Starting_Times).InnerText);
            XmlNodeList tempNodeList;


            // Each matching child node holds one preferred day and hour.
            tempNodeList = Node.SelectNodes(Globals.DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_Preferred_Starting_Time);

            // A new list is assigned, so the clone still holds the old list for the restore.
            this.Preferred_Starting_Times_List = new SortedList();
            foreach (XmlNode tempNode in tempNodeList)
            {
                Activities_Preferred_Starting_Time pst = new Activities_Preferred_Starting_Time();
                pst.Day = new Day();
                // The XML text is stored as the name directly, with no EntityID2Entity lookup as
                // in String2List_InternalConversion.
                pst.Day.Name = tempNode.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_FK_Preferred_DayID).InnerText;
                pst.Hour = new Hour();
                pst.Hour.Name = tempNode.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_FK_Preferred_HourID).InnerText;
                string strTime;
                strTime = "(" + pst.Day.Name + "," + pst.Hour.Name + ")";
                // The key is built from that text, so a pair that appears twice in the XML makes
                // Add throw ArgumentException.
                this.Preferred_Starting_Times_List.Add(strTime, pst);
            }


            string strTimes = "";

            // Rebuilds the '~'-joined string from the list, so its pieces come out in sorted key
            // order.
            for (int i = 0; i < Preferred_Starting_Times_List.Count; i++)
            {
                Activities_Preferred_Starting_Time pst = (Activities_Preferred_Starting_Time)Preferred_Starting_Times_List.GetByIndex(i);
                string strTime = "(";
                strTime += pst.Day.Name.ToString();
                strTime += ",";
                strTime += pst.Hour.Name.ToString();
                strTime += ")";

                if (strTimes != "")
                {
                    strTimes += '~';
                }

                strTimes += strTime;
            }

            this.Preferred_Starting_Time_List = strTimes;

            // Cuts the string to 500 characters and then back to the last '~' within them, so it
            // ends on a whole piece. Only the string is shortened; the list keeps every entry.
            if (this.Preferred_Starting_Time_List.Length >= 500)
            {
                this.Preferred_Starting_Time_List = this.Preferred_Starting_Time_List.Substring(0, 500);
                int iLastTilde = this.Preferred_Starting_Time_List.LastIndexOf('~');
                this.Preferred_Starting_Time_List = this.Preferred_Starting_Time_List.Substring(0, iLastTilde);
            }


            ConstraintActivitiesPreferredStartingTimes returnObject = new ConstraintActivitiesPreferredStartingTimes();
            // The copy receives a copy of this object's new SortedList, and the restore below
            // puts the old entries back on this object.
            returnObject.AssigningObject(this);

            AssigningObject(csActivitiesPreferredStartingTimes); //Restore this object using the memberwiseclone

            // The returned object holds the parsed values and its own list copy, while this object
            // is back to its earlier values.
            return returnObject;
        }

        #region GenerateXML
        /// <summary>
        /// The root element is indented by one tab, fields by two tabs and list entries by three
        /// tabs.
        /// </summary>
        private string GenerateXML_ConstraintActivitiesPreferredStartingTimes_Begin()
        {
            return string.Format("\t<{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes);
        }
        private string GenerateXML_ConstraintActivitiesPreferredStartingTimes_End()
        {
            return string.Format("\t</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes);
        }
        private string GenerateXML_ConstraintActivitiesPreferredStartingTimes_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_Weight_Percentage, Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintActivitiesPreferredStartingTimes_Teacher()
        {
            // SecurityElement.Escape turns <, >, &, " and ' into entities in the text fields; the
            // numeric fields are written unescaped.
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_Teacher, SecurityElement.Escape(Teacher.ToString()));
        }
        private string GenerateXML_ConstraintActivitiesPreferredStartingTimes_Students()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_Students, SecurityElement.Escape(Students.ToString()));
        }
        private string GenerateXML_ConstraintActivitiesPreferredStartingTimes_Subject()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_Subject, SecurityElement.Escape(Subject.ToString()));
        }
        private string GenerateXML_ConstraintActivitiesPreferredStartingTimes_Activity_Tag()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_Activity_Tag, SecurityElement.Escape(Activity_Tag.ToString()));
        }
        private string GenerateXML_ConstraintActivitiesPreferredStartingTimes_Number_of_Preferred_Starting_Times()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_Number_of_Preferred_Starting_Times, Number_of_Preferred_Starting_Times.ToString());
        }
        private string GenerateXML_ConstraintActivitiesPreferredStartingTimes_Preferred_Starting_Time_List()
        {
            // Starts from DEFINE.NULL, so an empty list yields that value alone.
            string sreturn = Globals.DEFINE.NULL;
            for (int i = 0; i < this.Preferred_Starting_Times_List.Count; i++)
            {
                Activities_Preferred_Starting_Time apt = (Activities_Preferred_Starting_Time)Preferred_Starting_Times_List.GetByIndex(i);
                // Each entry writes its own XML through
                // Activities_Preferred_Starting_Time.GenerateXML, one per line, in key order.
                sreturn += string.Format("\t\t\t{0}\n", apt.GenerateXML());
            }

            return sreturn;
        }
        #endregion
    }
}
