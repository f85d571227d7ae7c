/*
 * Stores a students identifier, a maximum gap count and a weight as a time constraint, and
 * converts them to and from an XML fragment. GenerateXML emits one element named by this type's
 * tag, holding weight, students and maximum children. ImportFromXML reads those children by name
 * into a new instance. It uses AssigningObject and a MemberwiseClone snapshot so that the instance
 * it was called on ends unchanged when parsing succeeds.
 */
using TimeTableLinking.Globals;
using System;
using System.Xml;
using System.Security;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintStudentsSetMaxGapsPerDay : Time_Constraint
    {
        #region Constructor
        /// <summary>
        /// This element name is shared by every instance, and it is what GenerateXML writes as the
        /// outer tag.
        /// </summary>
        public ConstraintStudentsSetMaxGapsPerDay()
        {
            Tag_Constraint = DEFINE.Tag_ConstraintStudentsSetMaxGapsPerDay;
        }
        #endregion

        #region General Variable
        private int pi_Weight_Percentage;
        private string pistrStudents;
        /// <summary>
        /// Max_Gaps has no range check, so zero or negative values are stored and written
        /// unchanged.
        /// </summary>
        private int pi_Max_Gaps;

        public int Weight_Percentage
        {
            get { return pi_Weight_Percentage; }
            set { pi_Weight_Percentage = value; }
        }
        public string Students
        {
            get { return pistrStudents; }
            set { pistrStudents = value; }
        }
        public int Max_Gaps
        {
            get { return pi_Max_Gaps; }
            set { pi_Max_Gaps = value; }
        }
        #endregion

        #region Functions

        #region Override Functions

        /// <summary>
        /// Copies weight, students and maximum from aoObject, which must be this type or the cast
        /// throws. The strings are shared by reference.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintStudentsSetMaxGapsPerDay ConstraintStudentsSetMaxGapsPerDay = (ConstraintStudentsSetMaxGapsPerDay)aoObject;
            Weight_Percentage = ConstraintStudentsSetMaxGapsPerDay.Weight_Percentage;
            Students = ConstraintStudentsSetMaxGapsPerDay.Students;
            Max_Gaps = ConstraintStudentsSetMaxGapsPerDay.Max_Gaps;
        }

        /// <summary>
        /// Example: weight 95, students "G1" and maximum 2 give the outer tag line, then three
        /// lines holding 95, G1 and 2, then the closing line.
        /// </summary>
        public override string GenerateXML()
        {
            return string.Format("{0}{1}{2}{3}{4}", this.GenerateXML_ConstraintStudentsSetMaxGapsPerDay_Begin(),
                                                    this.GenerateXML_ConstraintStudentsSetMaxGapsPerDay_Weight_Percentage(),
                                                    this.GenerateXML_ConstraintStudentsSetMaxGapsPerDay_Students(),
                                                    this.GenerateXML_ConstraintStudentsSetMaxGapsPerDay_Max_Gaps(),
                                                    this.GenerateXML_ConstraintStudentsSetMaxGapsPerDay_End());
        }

        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // Overwriting this instance and then copying it into temp keeps parsing and copying on
            // the same AssigningObject path. The snapshot restore leaves this instance as it was.
            ConstraintStudentsSetMaxGapsPerDay ConstraintStudentsSetMaxGapsPerDay = (ConstraintStudentsSetMaxGapsPerDay)this.MemberwiseClone();
            Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMaxGapsPerDay_Weight_Percentage).InnerText);
            Students = Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMaxGapsPerDay_Students).InnerText;
            // A missing child makes SelectSingleNode return null and the InnerText access throw
            // NullReferenceException. Non-numeric text makes Convert.ToInt32 throw
            // FormatException. Either way, this instance keeps the fields parsed so far.
            Max_Gaps = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMaxGapsPerDay_Max_Gaps).InnerText);
            ConstraintStudentsSetMaxGapsPerDay temp = new ConstraintStudentsSetMaxGapsPerDay();
            temp.AssigningObject(this);
            this.AssigningObject(ConstraintStudentsSetMaxGapsPerDay);
            return temp;
        }

        #endregion

        #region GenerateXML
        private string GenerateXML_ConstraintStudentsSetMaxGapsPerDay_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxGapsPerDay);
        }

        private string GenerateXML_ConstraintStudentsSetMaxGapsPerDay_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxGapsPerDay);
        }

        private string GenerateXML_ConstraintStudentsSetMaxGapsPerDay_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxGapsPerDay_Weight_Percentage, Weight_Percentage.ToString());
        }

        private string GenerateXML_ConstraintStudentsSetMaxGapsPerDay_Students()
        {
            // Students must be set before calling, since ToString is called on it.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxGapsPerDay_Students, SecurityElement.Escape(Students.ToString()));
        }

        private string GenerateXML_ConstraintStudentsSetMaxGapsPerDay_Max_Gaps()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxGapsPerDay_Max_Gaps, Max_Gaps.ToString());
        }
        #endregion

        #region Other Functions

        #endregion

        #endregion
    }
}
