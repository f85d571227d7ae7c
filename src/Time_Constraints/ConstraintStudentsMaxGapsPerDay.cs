/*
 * Holds a students' max-gaps-per-day constraint as a weight and a gap limit and converts it to and
 * from XML. GenerateXML writes both values inside the constraint's tag; ImportFromXML parses them
 * into the receiver, copies them into a new object and then restores the receiver from a snapshot,
 * so only the returned object carries the imported values.
 */
using System;
using System.Xml;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintStudentsMaxGapsPerDay : Time_Constraint
    {
        private int m_weight_percentage;
        private int m_max_gaps;

        #region Constructor
        public ConstraintStudentsMaxGapsPerDay()
        {
            Tag_Constraint = TimeTableLinking.Globals.DEFINE.Tag_ConstraintStudentsMaxGapsPerDay;
        }
        #endregion
        #region Properties
        public int Weight_Percentage
        {
            get { return m_weight_percentage; }
            set { m_weight_percentage = value; }
        }

        public int Max_Gaps
        {
            get { return m_max_gaps; }
            set { m_max_gaps = value; }
        }
        #endregion

        #region Assigning

        /// <summary>
        /// Copies both ints; another AbstractObject subtype makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintStudentsMaxGapsPerDay csmgpd = (ConstraintStudentsMaxGapsPerDay)aoObject;
            Weight_Percentage = csmgpd.Weight_Percentage;
            Max_Gaps = csmgpd.Max_Gaps;
        }
        #endregion

        #region GenerateXML

        public override String GenerateXML()
        {
            return String.Format("{0}{1}{2}{3}",
                GenerateXML_ConstraintStudentsMaxGapsPerDay_Begin(),
                GenerateXML_ConstraintStudentsMaxGapsPerDay_Weight_Percentage(),
                GenerateXML_ConstraintStudentsMaxGapsPerDay_Max_Gaps(),
                GenerateXML_ConstraintStudentsMaxGapsPerDay_End());
        }
        #endregion

        #region ImportFromXML
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // Snapshot taken before parsing so the receiver can be put back afterward.
            ConstraintStudentsMaxGapsPerDay csmgpdClone = (ConstraintStudentsMaxGapsPerDay)this.MemberwiseClone();

            // A missing child element throws NullReferenceException and non-numeric text throws
            // FormatException; if either throws, the receiver keeps the values parsed so far,
            // since the restore below is not reached.
            Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsMaxGapsPerDay_Weight_Percentage).InnerText);
            Max_Gaps = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsMaxGapsPerDay_Max_Gaps).InnerText);


            ConstraintStudentsMaxGapsPerDay temp = new ConstraintStudentsMaxGapsPerDay();
            temp.AssigningObject(this);

            // Puts back the values the receiver had before the call.
            this.AssigningObject(csmgpdClone);

            return temp;

        }
        #endregion

        private String GenerateXML_ConstraintStudentsMaxGapsPerDay_Begin()
        {
            return String.Format("\t<{0}>\n", DEFINE.Tag_ConstraintStudentsMaxGapsPerDay);
        }
        private String GenerateXML_ConstraintStudentsMaxGapsPerDay_End()
        {
            return String.Format("\t</{0}>\n", DEFINE.Tag_ConstraintStudentsMaxGapsPerDay);
        }

        private String GenerateXML_ConstraintStudentsMaxGapsPerDay_Weight_Percentage()
        {
            // Values are written as plain decimal ints, which ImportFromXML reads back with
            // Convert.ToInt32.
            return String.Format("\t\t<{0}>{1}</{0}>\n",
                            DEFINE.Tag_ConstraintStudentsMaxGapsPerDay_Weight_Percentage, this.Weight_Percentage.ToString());
        }

        private String GenerateXML_ConstraintStudentsMaxGapsPerDay_Max_Gaps()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n",
                            DEFINE.Tag_ConstraintStudentsMaxGapsPerDay_Max_Gaps, this.Max_Gaps.ToString());
        }

    }
}
