/*
 * Holds a constraint on a student set's daily hours for one activity tag: a weight, the student
 * set and tag as text, and the daily hour limit, with XML conversion both ways. GenerateXML writes
 * the four values in a fixed order inside the constraint's tag. ImportFromXML reads them into the
 * receiver, copies them into a new object and restores the receiver from a snapshot taken first,
 * so the caller gets the imported values only in the returned object.
 */
using System;
using System.Xml;
using System.Security;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintStudentsSetActivityTagMaxHoursDaily : Time_Constraint
    {
        private int m_weight_percentage;
        /// <summary>
        /// Students and Activity_Tag are plain text; GenerateXML needs both non-null.
        /// </summary>
        private string m_students;
        private string m_activity_tag;
        private int m_maximum_hours_daily;

        #region Constructor
        public ConstraintStudentsSetActivityTagMaxHoursDaily()
        {
            Tag_Constraint = TimeTableLinking.Globals.DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursDaily;
        }
        #endregion
        #region Properties
        public int Weight_Percentage
        {
            get { return m_weight_percentage; }
            set { m_weight_percentage = value; }
        }

        public string Students
        {
            get { return m_students; }
            set { m_students = value; }
        }

        public string Activity_Tag
        {
            get { return m_activity_tag; }
            set { m_activity_tag = value; }
        }

        public int Maximum_Hours_Daily
        {
            get { return m_maximum_hours_daily; }
            set { m_maximum_hours_daily = value; }
        }
        #endregion

        #region Assigning

        /// <summary>
        /// Copies all four fields; a different subtype makes the cast throw InvalidCastException.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {

            ConstraintStudentsSetActivityTagMaxHoursDaily cssatmhd = (ConstraintStudentsSetActivityTagMaxHoursDaily)aoObject;
            Weight_Percentage = cssatmhd.Weight_Percentage;
            Students = cssatmhd.Students;
            Activity_Tag = cssatmhd.Activity_Tag;
            Maximum_Hours_Daily = cssatmhd.Maximum_Hours_Daily;

        }
        #endregion

        #region GenerateXML

        /// <summary>
        /// Elements go out as weight, students, activity tag, max hours; ImportFromXML finds each
        /// by tag name, so it does not depend on this order.
        /// </summary>
        public override String GenerateXML()
        {
            return String.Format("{0}{1}{2}{3}{4}{5}", 
                GenerateXML_ConstraintStudentsSetActivityTagMaxHoursDaily_Begin(),
                GenerateXML_ConstraintStudentsSetActivityTagMaxHoursDaily_Weight_Percentage(),
                GenerateXML_ConstraintStudentsSetActivityTagMaxHoursDaily_Students(),
                GenerateXML_ConstraintStudentsSetActivityTagMaxHoursDaily_Activity_Tag(),
                GenerateXML_ConstraintStudentsSetActivityTagMaxHoursDaily_Maximum_Hours_Daily(),
                GenerateXML_ConstraintStudentsSetActivityTagMaxHoursDaily_End());
        }
        #endregion

        #region ImportFromXML
        public override AbstractObject ImportFromXML(XmlNode Node)
        {

            // Shallow snapshot used to restore the receiver after parsing.
            ConstraintStudentsSetActivityTagMaxHoursDaily cssatmhdClone = (ConstraintStudentsSetActivityTagMaxHoursDaily)this.MemberwiseClone();

            // Each value is found by its tag under Node; a missing element throws
            // NullReferenceException and non-numeric weight or hours text throws FormatException,
            // leaving earlier fields already set on the receiver.
            Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursDaily_Weight_Percentage).InnerText);
            // InnerText returns the unescaped text, so Students is stored without XML entities.
            Students = Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursDaily_Students).InnerText;
            Activity_Tag = Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursDaily_Activity_Tag).InnerText;
            Maximum_Hours_Daily = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursDaily_Maximum_Hours_Daily).InnerText);


            // The returned object is new; the receiver is restored from the snapshot next.
            ConstraintStudentsSetActivityTagMaxHoursDaily temp = new ConstraintStudentsSetActivityTagMaxHoursDaily();
            temp.AssigningObject(this);

            this.AssigningObject(cssatmhdClone);

            return temp;

        }
        #endregion


        private String GenerateXML_ConstraintStudentsSetActivityTagMaxHoursDaily_Begin()
        {
            return String.Format("\t<{0}>\n", DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursDaily);
        }
        private String GenerateXML_ConstraintStudentsSetActivityTagMaxHoursDaily_End()
        {
            return String.Format("\t</{0}>\n", DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursDaily);
        }

        private String GenerateXML_ConstraintStudentsSetActivityTagMaxHoursDaily_Weight_Percentage()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n",
                            DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursDaily_Weight_Percentage, this.Weight_Percentage.ToString());
        }

        /// <summary>
        /// A null Students throws here on ToString. The value is escaped, so text containing
        /// '&lt;' or '&amp;' reads back unchanged.
        /// </summary>
        private String GenerateXML_ConstraintStudentsSetActivityTagMaxHoursDaily_Students()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n",
                            DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursDaily_Students, SecurityElement.Escape(this.Students.ToString()));
        }

        /// <summary>
        /// Same as Students: a null tag throws, and the text is escaped.
        /// </summary>
        private String GenerateXML_ConstraintStudentsSetActivityTagMaxHoursDaily_Activity_Tag()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n",
                            DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursDaily_Activity_Tag, SecurityElement.Escape(this.Activity_Tag.ToString()));
        }

        private String GenerateXML_ConstraintStudentsSetActivityTagMaxHoursDaily_Maximum_Hours_Daily()
        {
            // Written as a plain int and read back with Convert.ToInt32 by ImportFromXML, like the
            // weight.
            return String.Format("\t\t<{0}>{1}</{0}>\n",
                            DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursDaily_Maximum_Hours_Daily, this.Maximum_Hours_Daily.ToString());
        }

    }
}
