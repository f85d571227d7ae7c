using System;
using System.Collections;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{ 
    /// <summary> 
    /// This constraint ensures respecting the students not available times.
    /// </summary> 
    public class ConstraintStudentsSetNotAvailableTimes: Time_Constraint
    {
        /// <summary>
        /// Field Weight_Percentage.
        /// </summary>
        private int weightPercentage;
       
        /// <summary>
        /// Field Students.
        /// </summary>
        private string students;
       
        /// <summary>
        /// Field Number_of_Not_Available_Times.
        /// </summary>
        private int numberOfNotAvailableTimes;
       
        /// <summary>
        /// Field Not_Available_Time_List.
        /// </summary>
        private string notAvailableTimeList;

       /// <summary>
        /// Field Not_Available_Times_List.
        /// </summary>
        private SortedList notAvailableTimesList;

        /// <summary>
        /// Constructor of the class. 
        /// </summary>
        public ConstraintStudentsSetNotAvailableTimes()
        {
            // The times are held twice: as the Not_Available_Time_List string, with "(day,hour)"
            // entries joined by '~', and as the Not_Available_Times_List sorted list of entries.
            Tag_Constraint = DEFINE.Tag_ConstraintStudentsSetNotAvailableTimes;
        }

        /// <summary>
        /// Accesor for the field Weight_Percentage.
        /// </summary>
        public int Weight_Percentage
        {
            get { return weightPercentage;}
            set { weightPercentage = value;}
        }

        /// <summary>
        /// Accesor for the field Students.
        /// </summary>
        public string Students
        {
            get { return students; }
            set { students = value; }
        }

        /// <summary>
        /// Accesor for the field Number_of_Not_Available_Times.
        /// </summary>
        public int Number_of_Not_Available_Times
        {
            get { return numberOfNotAvailableTimes; }
            set { numberOfNotAvailableTimes = value; }
        }

        /// <summary>
        /// Accesor for the field Not_Available_Time_List.
        /// </summary>
        public string Not_Available_Time_List
        {
            get { return notAvailableTimeList; }
            set { notAvailableTimeList = value; }
        }

        /// <summary>
        /// Accesor for the field Not_Available_Times_List.
        /// </summary>
        public SortedList Not_Available_Times_List
        {
            get { return notAvailableTimesList; }
            set { notAvailableTimesList = value; }
        }

        /// <summary> 
        /// This method assigns constraint with parameter constraint.
        /// This method is useful when we want to copy data from another constraint.
        /// </summary> 
        /// <param name="aoObject">The constraint that we want to copy.</param>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintStudentsSetNotAvailableTimes ssn;
            ssn = (ConstraintStudentsSetNotAvailableTimes)aoObject;

            Weight_Percentage = ssn.Weight_Percentage;
            Students = ssn.Students;
            Number_of_Not_Available_Times = ssn.Number_of_Not_Available_Times;
            Not_Available_Time_List = ssn.Not_Available_Time_List;

            // The sorted list is copied so that two constraints never share one list. The entry
            // objects inside it are still shared. A null list stays null.
            Not_Available_Times_List = ssn.Not_Available_Times_List == null ? null : new SortedList(ssn.Not_Available_Times_List);
        }

        /// <summary>
        /// Converts a string to a list. 
        /// </summary> 
        public void String2List_InternalConversion()
        {
            string remaining = Not_Available_Time_List;
            string res = "";
            string part, hourID, dayID;
            int index, tilde;

            if (Not_Available_Times_List == null)
                Not_Available_Times_List = new SortedList();
            
            // With a zero count the string is left as it is and never read, so it may be null
            // here. Only zero is checked, and the count is not compared with the number of entries
            // parsed.
            if (Number_of_Not_Available_Times == 0)
                return;

            // The input is expected as "(dayID,hourID)" entries joined by '~', for example
            // "(a,b)~(c,d)". Each part is split at its first '(', ',' and ')'.
            tilde = remaining.IndexOf('~');

            while (tilde != -1)
            {
                part = remaining.Substring(0, tilde);
                hourID = part;
                index = hourID.IndexOf('(');
                hourID = hourID.Substring(index + 1);
                index = hourID.IndexOf(',');
                dayID = hourID.Substring(0, index);
                hourID = hourID.Substring(index + 1);
                index = hourID.IndexOf(')');
                hourID = hourID.Substring(0, index);
                Students_Not_Available_Time snat = new Students_Not_Available_Time();
                snat.Day = new Day();
                snat.Day.Name = GMETHOD.EntityID2Entity(dayID, GMETHOD.EntityType.DAY);
                snat.Hour = new Hour();
                snat.Hour.Name = GMETHOD.EntityID2Entity(hourID, GMETHOD.EntityType.HOUR);
                // The key is the part as read, still holding IDs, for example "(a,b)". A repeated
                // part throws ArgumentException from SortedList.Add.
                Not_Available_Times_List.Add(part, snat);
                // The part is then rewritten with the names from EntityID2Entity. After this
                // method the string holds names, while the keys keep the IDs.
                part = part.Replace("(" + dayID + ",", "(" + snat.Day.Name + ",");
                part = part.Replace("," + hourID + ")", "," + snat.Hour.Name + ")");
                res += part + "~";
                remaining = remaining.Substring(tilde + 1);
                tilde = remaining.IndexOf('~');
            }
            
            // The last part has no trailing '~', so it is handled after the loop. A trailing '~'
            // leaves an empty part here, and Substring with the -1 from IndexOf(',') throws
            // ArgumentOutOfRangeException.
            part = remaining;
            hourID = part;
            index = hourID.IndexOf('(');
            hourID = hourID.Substring(index + 1);
            index = hourID.IndexOf(',');
            dayID = hourID.Substring(0, index);
            hourID = hourID.Substring(index + 1);
            index = hourID.IndexOf(')');
            hourID = hourID.Substring(0, index);
            Students_Not_Available_Time st = new Students_Not_Available_Time();
            st.Day = new Day();
            st.Day.Name = GMETHOD.EntityID2Entity(dayID, GMETHOD.EntityType.DAY);
            st.Hour = new Hour();
            st.Hour.Name = GMETHOD.EntityID2Entity(hourID, GMETHOD.EntityType.HOUR);
            Not_Available_Times_List.Add(part, st);
            part = part.Replace("(" + dayID + ",", "(" + st.Day.Name + ",");
            part = part.Replace("," + hourID + ")", "," + st.Hour.Name + ")");
            res += part;
            
            // After this the string no longer holds IDs. GetStringIDs rebuilds an ID string from
            // the list.
            Not_Available_Time_List = res;
        }
        
        /// <summary>
        /// Returns a string with the ID of the associated entities. 
        /// </summary>        
        /// <returns>Returns a string with the ID of the associated entities. </returns>
        public string GetStringIDs()
        {
            // This builds "(dayID,hourID)" entries joined by '~', mapping names back through
            // Entity2EntityID. Entries come in the sorted list's key order, not insertion order,
            // and an empty list gives "".
            string ids="";
            
            // The list must exist, because a null list throws NullReferenceException here.
            for (int i = 0; i < Not_Available_Times_List.Count; i++)
            {
                Students_Not_Available_Time snat = (Students_Not_Available_Time)Not_Available_Times_List.GetByIndex(i);
                string dayName = snat.Day.Name ;
                string dayID = GMETHOD.Entity2EntityID(dayName, GMETHOD.EntityType.DAY);
                string hourName = snat.Hour.Name;
                string hourID = GMETHOD.Entity2EntityID(hourName, GMETHOD.EntityType.HOUR);
                if(i>0)
                    ids+= '~';
                ids+= '(';
                ids += dayID;
                ids += ',';
                ids += hourID;
                ids += ')';
            }
            return ids;
        }

        /// <summary> 
        /// This method generates a XML output of the constraint.
        /// </summary> 
        /// <returns>The XML output.</returns>
        public override string GenerateXML()
        {
            return (string.Format("{0}{1}{2}{3}{4}{5}",
                GenerateXML_ConstraintStudentsSetNotAvailableTimes_Begin(),
                GenerateXML_ConstraintStudentsSetNotAvailableTimes_Weight_Percentage(),
                GenerateXML_ConstraintStudentsSetNotAvailableTimes_Students(),
                GenerateXML_ConstraintStudentsSetNotAvailableTimes_Number_of_Not_Available_Times(),
                GenerateXML_ConstraintStudentsSetNotAvailableTimes_Not_Available_Time_List(),
                GenerateXML_ConstraintStudentsSetNotAvailableTimes_End()
                ));
        }

        /// <summary> 
        /// This method imports a XML node describing a constraint.
        /// </summary>
        /// <param name="Node">The XML node.</param>
        /// <returns>The constraint.</returns>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            ConstraintStudentsSetNotAvailableTimes ssn;
            
            // This shallow snapshot holds the current list reference. Import assigns a new list
            // below instead of changing the old one, so the snapshot's list stays intact for the
            // restore.
            ssn = (ConstraintStudentsSetNotAvailableTimes)MemberwiseClone();
            Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetNotAvailableTimes_Weight_Percentage).InnerText);
            Students = Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetNotAvailableTimes_Students).InnerText;
            // The count is read from its own element, not derived from the number of time nodes
            // read below.
            Number_of_Not_Available_Times = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetNotAvailableTimes_Number_of_Not_Available_Times).InnerText);
            XmlNodeList xnl = Node.SelectNodes(DEFINE.Tag_ConstraintStudentsSetNotAvailableTimes_Not_Available_Time_List);
            Not_Available_Times_List = new SortedList();
            foreach (XmlNode node in xnl)
            {
                Students_Not_Available_Time snt = new Students_Not_Available_Time();
                snt.Day = new Day();
                snt.Day.Name = node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetNotAvailableTimes_Students_Not_Available_Time_Day).InnerText;
                snt.Hour = new Hour();
                snt.Hour.Name = node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetNotAvailableTimes_Students_Not_Available_Time_Hour).InnerText;
                // Here the key is built from names, for example "(dayName,hourName)". A repeated
                // day and hour pair throws ArgumentException.
                string key = "(" + snt.Day.Name + "," + snt.Hour.Name + ")";
                Not_Available_Times_List.Add(key, snt);            
            }

            // The string is rebuilt from the list, so entries come out in key order rather than
            // document order. With no time nodes it ends up as "".
            string tmp = "";
            for (int i = 0; i < Not_Available_Times_List.Count; i++)
            {
                Students_Not_Available_Time snt = (Students_Not_Available_Time)Not_Available_Times_List.GetByIndex(i);
                string tmpdyhr = "(";
                tmpdyhr += snt.Day.Name.ToString();
                tmpdyhr += ",";
                tmpdyhr += snt.Hour.Name.ToString();
                tmpdyhr += ")";
                if (tmp != "")
                {
                    tmp += '~';
                }
                tmp += tmpdyhr;
            }
            Not_Available_Time_List = tmp;

            // res gets its own copy of the list through AssigningObject. This instance then gets
            // back the snapshot's values with a fresh copy of its list.
            ConstraintStudentsSetNotAvailableTimes res = new ConstraintStudentsSetNotAvailableTimes();
            res.AssigningObject(this);

            this.AssigningObject(ssn);
            return res;
        }
        
        /// <summary> 
        /// This method generates a XML output of the beginning of the constraint ConstraintStudentsSetNotAvailableTimes.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintStudentsSetNotAvailableTimes_Begin()
        {
            return (string.Format("\t<{0}>\n",
              DEFINE.Tag_ConstraintStudentsSetNotAvailableTimes));
        }

        /// <summary> 
        /// This method generates a XML output of the ending of the constraint ConstraintStudentsSetNotAvailableTimes.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintStudentsSetNotAvailableTimes_End()
        {
            return (string.Format("\t</{0}>\n",
              DEFINE.Tag_ConstraintStudentsSetNotAvailableTimes));
        }

        /// <summary> 
        /// This method generates a XML output of the Weight_Percentage field of the constraint ConstraintStudentsSetNotAvailableTimes.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintStudentsSetNotAvailableTimes_Weight_Percentage()
        {
            string weight_percentage = Weight_Percentage.ToString();
            return string.Format("\t\t<{0}>{1}</{0}>\n",
                DEFINE.Tag_ConstraintStudentsSetNotAvailableTimes_Weight_Percentage,
                weight_percentage);
        }

        /// <summary> 
        /// This method generates a XML output of the Students field of the constraint ConstraintStudentsSetNotAvailableTimes.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintStudentsSetNotAvailableTimes_Students()
        {
            string students = Students.ToString();
            return string.Format("\t\t<{0}>{1}</{0}>\n",
                DEFINE.Tag_ConstraintStudentsSetNotAvailableTimes_Students,
                SecurityElement.Escape(students));
        }

        /// <summary> 
        /// This method generates a XML output of the Number_of_Not_Available_Times field of the constraint ConstraintStudentsSetNotAvailableTimes.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintStudentsSetNotAvailableTimes_Number_of_Not_Available_Times()
        {
            string number_of_not_available_times = Number_of_Not_Available_Times.ToString();
            return string.Format("\t\t<{0}>{1}</{0}>\n",
                DEFINE.Tag_ConstraintStudentsSetNotAvailableTimes_Number_of_Not_Available_Times,
                number_of_not_available_times);
        }

        /// <summary> 
        /// This method generates a XML output of the Not_Available_Time_List field of the constraint ConstraintStudentsSetNotAvailableTimes.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintStudentsSetNotAvailableTimes_Not_Available_Time_List()
        {
            string xml = DEFINE.NULL;
            // Each entry writes its own XML three tabs deep, in key order. The
            // Not_Available_Time_List string is not written; the entries come only from the list,
            // which must not be null.
            for (int i = 0; i < Not_Available_Times_List.Count; i++)
            {
                Students_Not_Available_Time temp = (Students_Not_Available_Time)Not_Available_Times_List.GetByIndex(i);
                xml += string.Format("\t\t\t{0}\n", temp.GenerateXML());
            }
            return xml;
        }
    }
}
