/*
 * Holds a preferred-starting-times constraint for subactivities and keeps its starting times in
 * two forms. One is a '~'-separated string of "(day,hour)" entries; the other is a SortedList of
 * Subactivities_Preferred_Starting_Time entries. String2List_InternalConversion reads an ID-form
 * string, fills the list and rewrites the string with day and hour names, while GetStringIDs
 * builds an ID-form string back from the list. GenerateXML writes the scalar fields plus one
 * element per list entry. ImportFromXML reads them into a fresh instance, rebuilds the string from
 * the list and leaves this instance with its earlier values.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Security;
namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintSubactivitiesPreferredStartingTimes : Time_Constraint
    {
        public ConstraintSubactivitiesPreferredStartingTimes()
            : base()
        {
            this.Tag_Constraint = Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes;
        }
        int weight_Percentage;
        int component_Number;
        string teacher;
        string subject;
        string students;
        string activity_Tag;
        /// <summary>
        /// Only String2List_InternalConversion reads this, and only to compare it with zero;
        /// nothing checks it against the number of entries in the string or the list.
        /// </summary>
        int number_of_Preferred_Starting_Times;
        /// <summary>
        /// The string form holds entries like "(a,b)" joined by '~'. It holds IDs before
        /// String2List_InternalConversion runs and holds names after that call or after
        /// ImportFromXML.
        /// </summary>
        string preferred_Starting_Time_List;
        /// <summary>
        /// Entries are keyed by their entry text, so GetByIndex walks them in key sort order, not
        /// in string order. For example, "(10,1)" sorts before "(2,1)". Add throws
        /// ArgumentException on a repeated key, so each day and hour pair can appear only once.
        /// </summary>
        System.Collections.SortedList preferred_Starting_Times_List;
        public int Weight_Percentage
        {
            get
            {
                return weight_Percentage;
            }
            set
            {
                weight_Percentage = value;
            }
        }
        public int Component_Number
        {
            get
            {
                return component_Number;
            }
            set
            {
                component_Number = value;
            }
        }
        public string Teacher
        {
            get
            {
                return teacher;
            }
            set
            {
                teacher = value;
            }
        }
        public string Subject
        {
            get
            {
                return subject;
            }
            set
            {
                subject = value;
            }
        }
        public string Students
        {
            get
            {
                return students;
            }
            set
            {
                students = value;
            }
        }
        public string Activity_Tag
        {
            get
            {
                return activity_Tag;
            }
            set
            {
                activity_Tag = value;
            }
        }
        public int Number_of_Preferred_Starting_Times
        {
            get
            {
                return number_of_Preferred_Starting_Times;
            }
            set
            {
                number_of_Preferred_Starting_Times = value;
            }
        }
        public string Preferred_Starting_Time_List
        {
            get
            {
                return preferred_Starting_Time_List;
            }
            set
            {
                preferred_Starting_Time_List = value;
            }
        }
        public System.Collections.SortedList Preferred_Starting_Times_List
        {
            get
            {
                return preferred_Starting_Times_List;
            }
            set
            {
                preferred_Starting_Times_List = value;
            }
        }

        // Helper Methods
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintSubactivitiesPreferredStartingTimes SubactivitiesPreferredStartingTimes;
            // The cast throws InvalidCastException if aoObject is a different constraint type.
            SubactivitiesPreferredStartingTimes = (ConstraintSubactivitiesPreferredStartingTimes)aoObject;

            this.Weight_Percentage = SubactivitiesPreferredStartingTimes.Weight_Percentage;
            this.Component_Number = SubactivitiesPreferredStartingTimes.Component_Number;
            this.Teacher = SubactivitiesPreferredStartingTimes.Teacher;
            this.Subject = SubactivitiesPreferredStartingTimes.Subject;
            this.Students = SubactivitiesPreferredStartingTimes.Students;
            this.Activity_Tag = SubactivitiesPreferredStartingTimes.Activity_Tag;
            this.Number_of_Preferred_Starting_Times = SubactivitiesPreferredStartingTimes.Number_of_Preferred_Starting_Times;
            this.Preferred_Starting_Time_List = SubactivitiesPreferredStartingTimes.Preferred_Starting_Time_List;
			
            // The list is a copy of the source's list, so a change
            // made through one does not show in the other.
            this.Preferred_Starting_Times_List = SubactivitiesPreferredStartingTimes.Preferred_Starting_Times_List == null ? null : new System.Collections.SortedList(SubactivitiesPreferredStartingTimes.Preferred_Starting_Times_List);
        }
        
        public void String2List_InternalConversion()
        {
            string xAux, templateFull, xDayID, xHourID;
            int xTildePos;
            string xSTemplate;
            string xParse;
            Subactivities_Preferred_Starting_Time subActivityPreferredSTime;
            Subactivities_Preferred_Starting_Time xSPSTNew;
            
            // A null list is replaced by an empty one before the zero check, so the list is never
            // null after this call.
            if (this.Preferred_Starting_Times_List==null)
            {
                this.Preferred_Starting_Times_List = new System.Collections.SortedList();
            }
            // With a zero count the string is neither parsed nor changed, and any entries already
            // in the list stay.
            if (this.Number_of_Preferred_Starting_Times == 0)
                return;
            xAux = this.Preferred_Starting_Time_List;
            templateFull = "";
            xDayID = "";
            xHourID = "";
            // Each pass handles the text before the next '~'. The last entry has no '~' after it,
            // so the lines after the loop repeat the same steps for it.
            xTildePos = xAux.IndexOf('~');
            int xStartPoint = 0;
            //Start of multiple string to List.            
            while(xTildePos!=-1)
            {
                xSTemplate = xAux.Substring(0, xTildePos);
                xParse = xSTemplate;
                // The day ID is the text between the first '(' and the next ','; the hour ID is
                // the text from there up to ')'. For "(3,7)" this gives "3" and "7". A segment
                // with no ',' or ')' after the '(' makes Substring throw
                // ArgumentOutOfRangeException.
                xStartPoint = xParse.IndexOf('(');
                xParse = xParse.Substring(xStartPoint + 1);
                xStartPoint = xParse.IndexOf(',');
                xDayID = xParse.Substring(0, xStartPoint);
                xParse = xParse.Substring(xStartPoint + 1);
                xStartPoint = xParse.IndexOf(')');
                xHourID = xParse.Substring(0, xStartPoint);
                subActivityPreferredSTime = new Subactivities_Preferred_Starting_Time();
                subActivityPreferredSTime.Day = new Day();
                // IDs are looked up as names through EntityID2Entity, so Day.Name and Hour.Name
                // hold names, the same form ImportFromXML stores.
                subActivityPreferredSTime.Day.Name = Globals.GMETHOD.EntityID2Entity(xDayID, Globals.GMETHOD.EntityType.DAY);
                subActivityPreferredSTime.Hour = new Hour();
                subActivityPreferredSTime.Hour.Name = Globals.GMETHOD.EntityID2Entity(xHourID, Globals.GMETHOD.EntityType.HOUR);
                // The key is the segment as read, still holding IDs, such as "(3,7)". A segment
                // that appears twice makes this Add throw.
                Preferred_Starting_Times_List.Add(xSTemplate, subActivityPreferredSTime);
                // The ids in xSTemplate are replaced by the day and hour names.
                xSTemplate = xSTemplate.Replace("(" + xDayID + ",", "(" + subActivityPreferredSTime.Day.Name + ",");
                xSTemplate = xSTemplate.Replace("," + xHourID + ")", "," + subActivityPreferredSTime.Hour.Name + ")");
                templateFull += xSTemplate + "~";
                // This drops the handled entry and its '~'. For "(1,2)~(3,4)" the first pass takes
                // "(1,2)" and leaves "(3,4)", which has no '~', so the loop ends and the lines
                // below handle that last entry.
                xAux = xAux.Substring(xTildePos + 1);
                xTildePos = xAux.IndexOf('~');
            }
            xSTemplate = xAux;
            xAux = xSTemplate;
            xStartPoint = xAux.IndexOf('(');
            xAux = xAux.Substring(xStartPoint + 1);
            xStartPoint = xAux.IndexOf(',');
            xDayID = xAux.Substring(0, xStartPoint);
            xAux = xAux.Substring(xStartPoint + 1);
            xStartPoint = xAux.IndexOf(')');
            xHourID = xAux.Substring(0, xStartPoint);
            xSPSTNew = new Subactivities_Preferred_Starting_Time();
            xSPSTNew.Day = new Day();
            xSPSTNew.Day.Name = Globals.GMETHOD.EntityID2Entity(xDayID, Globals.GMETHOD.EntityType.DAY);
            xSPSTNew.Hour = new Hour();
            xSPSTNew.Hour.Name = Globals.GMETHOD.EntityID2Entity(xHourID, Globals.GMETHOD.EntityType.HOUR);
            Preferred_Starting_Times_List.Add(xSTemplate, xSPSTNew);
            xSTemplate = xSTemplate.Replace("(" + xDayID + ",", "(" + xSPSTNew.Day.Name + ",");
            xSTemplate = xSTemplate.Replace("," + xHourID + ")", "," + xSPSTNew.Hour.Name + ")");
            templateFull += xSTemplate;
            //End of multiple string to List.            
            this.Preferred_Starting_Time_List = templateFull;
        }
        /// <summary>
        /// Builds "(dayID,hourID)" entries joined by '~' from the list, turning each stored name
        /// back into its ID through Entity2EntityID. An empty list gives "" and a null list throws.
        /// The order follows the list's keys, so it can differ from the string the entries were
        /// parsed from.
        /// </summary>
        public string GetStringIDs()
        {
            string xSTemplate = "";
            for (int cAux = 0; cAux < Preferred_Starting_Times_List.Count; cAux++)
            {
                Subactivities_Preferred_Starting_Time xS;
                xS = (Subactivities_Preferred_Starting_Time)Preferred_Starting_Times_List.GetByIndex(cAux);
                String xDayName;
                xDayName = xS.Day.Name;
                String xDayID = Globals.GMETHOD.Entity2EntityID(xDayName, Globals.GMETHOD.EntityType.DAY);
                String xHourName;
                xHourName = xS.Hour.Name;
                String xHourID = Globals.GMETHOD.Entity2EntityID(xHourName, Globals.GMETHOD.EntityType.HOUR);
                // The separator goes only between entries, so the result has no leading or
                // trailing '~'.
                if (cAux > 0)
                    xSTemplate += '~';
                xSTemplate += '(';
                xSTemplate += xDayID;
                xSTemplate += ',';
                xSTemplate += xHourID;
                xSTemplate += ')';
            }
            return xSTemplate;
        }
        // XML Helper
        public override string GenerateXML()
        {            
            string Template;
            // There are ten slots. Teacher, students and subject are written in that order, which
            // differs from the property order; ImportFromXML looks each element up by tag, so it
            // does not depend on this order.
            Template = "{0}";
            Template += "{1}";
            Template += "{2}";
            Template += "{3}";
            Template += "{4}";
            Template += "{5}";
            Template += "{6}";
            Template += "{7}";
            Template += "{8}";
            Template += "{9}";
            return (string.Format(Template, GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_Begin(), GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_Weight_Percentage(),GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_Component_Number(), GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_Teacher(),GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_Students(),GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_Subject(), GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_Activity_Tag(), GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_Number_of_Preferred_Starting_Times(), GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_Preferred_Starting_Time_List(), GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_End()));          
        }
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            ConstraintSubactivitiesPreferredStartingTimes xAux;
            // The snapshot shares the current SortedList reference. Restoring through
            // AssigningObject later gives this instance a copy of that old list, or null if it was
            // null.
            xAux = (ConstraintSubactivitiesPreferredStartingTimes)this.MemberwiseClone();

            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_Weight_Percentage).InnerText);
            this.Component_Number = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_Component_Number).InnerText);
            this.Teacher = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_Teacher).InnerText;
            this.Students = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_Students).InnerText;
            this.Subject = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_Subject).InnerText;
            this.Activity_Tag = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_Activity_Tag).InnerText;            
            // The count is taken as written and is not compared with the number of starting-time
            // elements read below.
            this.Number_of_Preferred_Starting_Times = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_Number_of_Preferred_Starting_Times).InnerText);
            
            XmlNodeList xNodeList;            
            // Every matching child element becomes one list entry. A fresh list replaces the
            // earlier one, so entries do not build up across imports. A missing day or hour child
            // makes InnerText throw on null.
            xNodeList = Node.SelectNodes(Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_Preferred_Starting_Time);
            Preferred_Starting_Times_List = new System.Collections.SortedList(); 
            foreach (XmlNode xN in xNodeList)
            {
                Subactivities_Preferred_Starting_Time xSPST;
                XmlNode xNodeDayID, xNodeTimeID;
                xNodeDayID = xN.SelectSingleNode(Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_FK_Preferred_DayID);
                xNodeTimeID = xN.SelectSingleNode(Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_FK_Preferred_HourID);
                xSPST= new Subactivities_Preferred_Starting_Time();
                xSPST.Day = new Day();
                // On import, Day.Name and Hour.Name take the day and hour names as the file
                // holds them; GetStringIDs turns them into IDs.
                xSPST.Day.Name = xNodeDayID.InnerText;
                xSPST.Hour = new Hour();
                xSPST.Hour.Name= xNodeTimeID.InnerText;
                string xSTemplate = "(" + xSPST.Day.Name + "," + xSPST.Hour.Name + ")";
            
                // The key here is "(day,hour)" built from the names, so a pair that appears twice
                // in the file makes Add throw ArgumentException.
                this.Preferred_Starting_Times_List.Add(xSTemplate, xSPST);
            }
            string xStemplate1 = "";
            // Rebuilds the string form from the list, so its entries come out in key sort order,
            // separated by '~'.
            for (int cAux = 0; cAux < Preferred_Starting_Times_List.Count; cAux++)
            {
                
                Subactivities_Preferred_Starting_Time xS;
                xS = (Subactivities_Preferred_Starting_Time)Preferred_Starting_Times_List.GetByIndex(cAux);
                string xStemplate = "(";
                xStemplate +=  xS.Day.Name.ToString();
                xStemplate += ",";
                xStemplate += xS.Hour.Name.ToString();
                xStemplate += ")";
                if (xStemplate1!="")
                {
                    xStemplate1 += '~';
                }
                xStemplate1 += xStemplate;
            }            
            Preferred_Starting_Time_List = xStemplate1;

            // A string of 500 or more characters is cut to 500 and then back to the last '~'
            // inside those 500, so it ends on a whole entry. Entries past the cut stay in the list
            // but drop out of the string. For example, 520 characters whose last '~' in the first
            // 500 is at index 487 leave a 487-character string.
            if (Preferred_Starting_Time_List.Length >= 500)
            {
                Preferred_Starting_Time_List = Preferred_Starting_Time_List.Substring(0, 500);
                int xIndex = Preferred_Starting_Time_List.LastIndexOf('~');
                Preferred_Starting_Time_List = Preferred_Starting_Time_List.Substring(0, xIndex);
            }

            ConstraintSubactivitiesPreferredStartingTimes xSubactivitiesPreferredStartingTimesNew;
            xSubactivitiesPreferredStartingTimesNew = new ConstraintSubactivitiesPreferredStartingTimes();
            // The returned object gets a copy of this instance's new SortedList, because
            // AssigningObject copies the list.
            xSubactivitiesPreferredStartingTimesNew.AssigningObject(this);

            this.AssigningObject(xAux);
            return xSubactivitiesPreferredStartingTimesNew;
        }
        private string GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_Begin()
        {
            return (string.Format("\t<{0}>\n", Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes));
        }
        private string GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_End()
        {
            return (string.Format("\t</{0}>\n", Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes));
        }
        private string GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_Weight_Percentage, this.Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_Component_Number()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_Component_Number, this.Component_Number.ToString());
        }
        /// <summary>
        /// Teacher, Subject, Students and Activity_Tag are escaped with SecurityElement.Escape, and
        /// InnerText unescapes them on import. A null value in any of these four throws
        /// NullReferenceException from ToString.
        /// </summary>
        private string GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_Teacher()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_Teacher, SecurityElement.Escape(this.Teacher.ToString()));
        }
        private string GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_Subject()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_Subject, SecurityElement.Escape(this.Subject.ToString()));
        }
        private string GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_Students()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_Students, SecurityElement.Escape(this.Students.ToString()));
        }
        private string GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_Activity_Tag()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_Activity_Tag, SecurityElement.Escape(this.Activity_Tag.ToString()));
        }
        private string GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_Number_of_Preferred_Starting_Times()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintSubactivitiesPreferredStartingTimes_Number_of_Preferred_Starting_Times, this.Number_of_Preferred_Starting_Times.ToString());
        }
        private string GenerateXML_ConstraintSubactivitiesPreferredStartingTimes_Preferred_Starting_Time_List()
        {
            // Starts from Globals.DEFINE.NULL and appends each entry's own XML on its own line,
            // indented by three tabs, in key sort order. The string form is not written. A null
            // list throws here.
            string xReturn = Globals.DEFINE.NULL;
            for (int cAux = 0; cAux < Preferred_Starting_Times_List.Count; cAux++)
            {
                Subactivities_Preferred_Starting_Time xS;
                xS = (Subactivities_Preferred_Starting_Time)Preferred_Starting_Times_List.GetByIndex(cAux);
                xReturn += string.Format("\t\t\t{0}\n", xS.GenerateXML());
            }
            return xReturn;
        }
    }
}
