/*
 * Holds a teachers' max-days-per-week constraint as a weight and a day limit and converts it to
 * and from XML. ImportFromXML parses into the receiver, hands a copy back in a new object and then
 * restores the receiver from a snapshot, so a successful import leaves the receiver unchanged.
 */
using System;
using System.Xml;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintTeachersMaxDaysPerWeek : Time_Constraint
    {
        private int m_weight_percentage;
        private int m_max_days_per_week;

        #region Constructor
        public ConstraintTeachersMaxDaysPerWeek()
        {
            Tag_Constraint = TimeTableLinking.Globals.DEFINE.Tag_ConstraintTeachersMaxDaysPerWeek;
        }
        #endregion
        #region Properties
        public int Weight_Percentage
        {
            get { return m_weight_percentage; }
            set { m_weight_percentage = value; }
        }

        public int Max_Days_Per_Week
        {
            get { return m_max_days_per_week; }
            set { m_max_days_per_week = value; }
        }
        #endregion

        #region Assigning

        /// <summary>
        /// Copies both ints; another subtype makes the cast throw InvalidCastException.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {

            ConstraintTeachersMaxDaysPerWeek ctmdpw = (ConstraintTeachersMaxDaysPerWeek)aoObject;
            Weight_Percentage = ctmdpw.Weight_Percentage;
            Max_Days_Per_Week = ctmdpw.Max_Days_Per_Week;

        }
        #endregion
        #region GenerateXML

        public override String GenerateXML()
        {
            // Open tag, weight, day limit, close tag; the day limit is written as stored, with no
            // range check here.
            return String.Format("{0}{1}{2}{3}", 
                GenerateXML_ConstraintTeachersMaxDaysPerWeek_Begin(),
                GenerateXML_ConstraintTeachersMaxDaysPerWeek_Weight_Percentage(),
                GenerateXML_ConstraintTeachersMaxDaysPerWeek_Max_Days_Per_Week(),
                GenerateXML_ConstraintTeachersMaxDaysPerWeek_End());
        }
        #endregion

        #region ImportFromXML
        public override AbstractObject ImportFromXML(XmlNode Node)
        {

            // Snapshot of the receiver taken before any field is overwritten.
            ConstraintTeachersMaxDaysPerWeek ctmdpwClone = (ConstraintTeachersMaxDaysPerWeek)this.MemberwiseClone();

            // A missing element throws NullReferenceException and non-numeric text
            // FormatException; a throw on the second read leaves the new weight on the receiver
            // because the restore is skipped.
            Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersMaxDaysPerWeek_Weight_Percentage).InnerText);
            Max_Days_Per_Week = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersMaxDaysPerWeek_Max_Days_Per_Week).InnerText);

            // The new object gets the parsed values before the receiver is put back.
            ConstraintTeachersMaxDaysPerWeek temp = new ConstraintTeachersMaxDaysPerWeek();
            temp.AssigningObject(this);

            this.AssigningObject(ctmdpwClone);


            return temp;

        }
        #endregion

        private String GenerateXML_ConstraintTeachersMaxDaysPerWeek_Begin()
        {
            return String.Format("\t<{0}>\n", DEFINE.Tag_ConstraintTeachersMaxDaysPerWeek);
        }
        private String GenerateXML_ConstraintTeachersMaxDaysPerWeek_End()
        {
            return String.Format("\t</{0}>\n", DEFINE.Tag_ConstraintTeachersMaxDaysPerWeek);
        }

        private String GenerateXML_ConstraintTeachersMaxDaysPerWeek_Weight_Percentage()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n",
                            DEFINE.Tag_ConstraintTeachersMaxDaysPerWeek_Weight_Percentage, this.Weight_Percentage.ToString());
        }

        private String GenerateXML_ConstraintTeachersMaxDaysPerWeek_Max_Days_Per_Week()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n",
                            DEFINE.Tag_ConstraintTeachersMaxDaysPerWeek_Max_Days_Per_Week, this.Max_Days_Per_Week.ToString());
        }

    }
}
