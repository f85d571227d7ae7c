/*
 * Holds a constraint over a set of activities, kept both as '~'-separated text in Activity_Id_List
 * and as a SortedList of id strings. ImportFromXML reads the weight, the count and each id element
 * into a fresh list, then rebuilds the text by joining that list. String2List_InternalConversion
 * goes the other way, splitting the text into the list. GenerateXML writes the ids from the list,
 * so one of those two methods must fill the list before it is called.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using System.Security;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintActivitiesNotOverlapping : Time_Constraint
    {
        #region Construction
        /// <summary>
        /// Key and value are the same id string, so entries come out in sorted key order and
        /// SortedList.Add throws ArgumentException on a repeated id. The constructor leaves this
        /// null.
        /// </summary>
        private SortedList Activity_Ids_List;

        public ConstraintActivitiesNotOverlapping()
            : base()
        {
           this.Tag_Constraint = Globals.DEFINE.Tag_ConstraintActivitiesNotOverlapping;
        }
        #endregion

        #region Attributes

        private int _Weight_Percentage;
        public int Weight_Percentage
        {
            get { return _Weight_Percentage; }
            set { _Weight_Percentage = value; }
        }

        /// <summary>
        /// String2List_InternalConversion uses this only to test for zero. It is stored as read and
        /// is never checked against how many ids the list holds.
        /// </summary>
        private int _Number_of_Activities;
        public int Number_of_Activities
        {
            get { return _Number_of_Activities; }
            set { _Number_of_Activities = value; }
        }

        /// <summary>
        /// Ids joined by '~' with no trailing separator, such as "12~30~7".
        /// </summary>
        private string _Activity_Id_List;
        public string Activity_Id_List
        {
            get { return _Activity_Id_List; }
            set { _Activity_Id_List = value; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// The id list is copied from the source.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintActivitiesNotOverlapping ObjectAssign = (ConstraintActivitiesNotOverlapping)aoObject;
            this.Weight_Percentage = ObjectAssign.Weight_Percentage;
            this.Number_of_Activities = ObjectAssign.Number_of_Activities;
            this.Activity_Id_List = ObjectAssign.Activity_Id_List;
            // A new SortedList is built from the source's list, so later adds on either object do
            // not show in the other. A null source list stays null.
            this.Activity_Ids_List = ObjectAssign.Activity_Ids_List == null ? null : new SortedList(ObjectAssign.Activity_Ids_List);
        }

        /// <summary>
        /// Splits Activity_Id_List at each '~' and adds every piece as both key and value. For
        /// "12~7~30" the loop adds "12" and "7", and the tail "30" is added after the loop. The
        /// list then orders them by string comparison as "12", "30", "7". Entries are appended to
        /// any list already held, so running this twice on the same text throws on the first
        /// repeated id. Activity_Id_List must be non-null whenever Number_of_Activities is
        /// non-zero.
        /// </summary>
        public void String2List_InternalConversion()
        {
            string stmp, stmptmp;
            int icpt_first;
            if (this.Activity_Ids_List == null) this.Activity_Ids_List = new SortedList();
            // With a zero count the text is never read, and the list is left empty or as it
            // already was.
            if (this.Number_of_Activities == 0) return;
            else
            {
                stmp = this.Activity_Id_List;
                icpt_first = stmp.IndexOf('~');
                while (icpt_first != -1)
                {
                    stmptmp = stmp.Substring(0, icpt_first);
                    stmp = stmp.Substring(icpt_first + 1);
                    icpt_first = stmp.IndexOf('~');
                    this.Activity_Ids_List.Add(stmptmp, stmptmp);
                }
                // The text after the last '~' is the final id, or the whole text when it has no
                // '~'.
                stmptmp = stmp;
                this.Activity_Ids_List.Add(stmptmp, stmptmp);
            }
        }
        #endregion

        #region XML

        /// <summary>
        /// Concatenates the opening tag, the weight, the count, one element per id and the closing
        /// tag, in that order. Activity_Ids_List must already be non-null.
        /// </summary>
        public override string GenerateXML()
        {
            return String.Format("{0}{1}{2}{3}{4}",
                this.GenerateXML_ConstraintActivitiesNotOverlapping_Begin(),
                this.GenerateXML_ConstraintActivitiesNotOverlapping_Weight_Percentage(),
                this.GenerateXML_ConstraintActivitiesNotOverlapping_Number_of_Activities(),
                this.GenerateXML_ConstraintActivitiesNotOverlapping_Activity_Id_List(),
                this.GenerateXML_ConstraintActivitiesNotOverlapping_End());
        }

        /// <summary>
        /// Same save, parse, copy and restore pattern as the other constraints. Ids are added to
        /// a new list, so the list this object held before is left as it was; a repeated id
        /// throws.
        /// </summary>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            ConstraintActivitiesNotOverlapping ObjectFirstState = (ConstraintActivitiesNotOverlapping)this.MemberwiseClone();
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesNotOverlapping_Weight_Percentage).InnerText);
            // The count comes from its own element, not from how many id elements follow.
            this.Number_of_Activities = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesNotOverlapping_Number_of_Activities).InnerText);
            XmlNodeList eList_Activity_Id = Node.SelectNodes(Globals.DEFINE.Tag_ConstraintActivitiesNotOverlapping_Activity_Id);
            string s = "";

            this.Activity_Ids_List = new SortedList();
            foreach (XmlNode eActivity_Id in eList_Activity_Id)
            {
                string stmpDel = eActivity_Id.InnerText;
                this.Activity_Ids_List.Add(stmpDel, stmpDel);
            }
            // This builds the "~"-joined text into s and stores it as Activity_Id_List.
            int icpt = 0;
            // The ids are joined in the list's sorted order, not the XML order, so ids 7 then 12
            // give "12~7".
            while (icpt < this.Activity_Ids_List.Count)
            {
                string stmpAs = (string)(this.Activity_Ids_List.GetByIndex(icpt));
                if (s != "")
                {
                    s += '~';
                }
                s += stmpAs;
                icpt++;
            }
            this.Activity_Id_List = s;
            
            ConstraintActivitiesNotOverlapping ObjectNewState = new ConstraintActivitiesNotOverlapping();
            ObjectNewState.AssigningObject(this);
            this.AssigningObject(ObjectFirstState);
            return ObjectNewState;
        }

        #region local

        private string GenerateXML_ConstraintActivitiesNotOverlapping_Begin()
        {
            return String.Format("\t<{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesNotOverlapping);
        }

        private string GenerateXML_ConstraintActivitiesNotOverlapping_End()
        {
            return String.Format("\t</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesNotOverlapping);
        }

        private string GenerateXML_ConstraintActivitiesNotOverlapping_Weight_Percentage()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesNotOverlapping_Weight_Percentage, this.Weight_Percentage.ToString());
        }

        private string GenerateXML_ConstraintActivitiesNotOverlapping_Number_of_Activities()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesNotOverlapping_Number_of_Activities, this.Number_of_Activities.ToString());
        }

        /// <summary>
        /// Emits the ids in sorted key order. Each id is passed through SecurityElement.Escape, so
        /// characters such as '&lt;' and '&amp;' become entities. An empty list yields only
        /// Globals.DEFINE.NULL.
        /// </summary>
        private string GenerateXML_ConstraintActivitiesNotOverlapping_Activity_Id_List()
        {
            string stmp = Globals.DEFINE.NULL;
            int sz = this.Activity_Ids_List.Count;

            for (int i = 0; i < sz; i++)
            {
                string s = this.Activity_Ids_List.GetByIndex(i).ToString();
                stmp += string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesNotOverlapping_Activity_Id, SecurityElement.Escape(s));
            }
            return stmp;
        }

        #endregion local

        #endregion XML
    }
}
