/*
 * Stores a students identifier, a maximum hours count and a weight as a time constraint, and
 * serializes them to and from an XML fragment. GenerateXML joins an opening tag, three child
 * elements and a closing tag. ImportFromXML parses a node's children of the same names into a new
 * object. ImportFromXML needs AssigningObject for its copy and restore steps, so all three methods
 * must agree on the same three values.
 */
using TimeTableLinking.Globals;
using System;
using System.Xml;
using System.Security;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintStudentsSetMaxHoursDaily : Time_Constraint
    {
        #region Constructor
        /// <summary>
        /// Each instance, including the temp built during import, gets this type's element name
        /// through the base Tag_Constraint.
        /// </summary>
        public ConstraintStudentsSetMaxHoursDaily()
        {
            Tag_Constraint = DEFINE.Tag_ConstraintStudentsSetMaxHoursDaily;
        }
        #endregion

        #region General Variable
        private int pi_Weight_Percentage;
        private string pistrStudents;
        private int pi_Maximum_Hours_Daily;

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
        public int Maximum_Hours_Daily
        {
            get { return pi_Maximum_Hours_Daily; }
            set { pi_Maximum_Hours_Daily = value; }
        }
        #endregion

        #region Functions

        #region Override Functions

        /// <summary>
        /// Only the weight, students and maximum hours are copied, and a wrong runtime type throws
        /// InvalidCastException at the cast. Adding a new value requires adding it here too, or
        /// import will drop it.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintStudentsSetMaxHoursDaily ConstraintStudentsSetMaxHoursDaily = (ConstraintStudentsSetMaxHoursDaily)aoObject;
            Weight_Percentage = ConstraintStudentsSetMaxHoursDaily.Weight_Percentage;
            Students = ConstraintStudentsSetMaxHoursDaily.Students;
            Maximum_Hours_Daily = ConstraintStudentsSetMaxHoursDaily.Maximum_Hours_Daily;
        }

        /// <summary>
        /// string.Format fills {0} to {4} in order, so the output runs opening tag, weight,
        /// students, maximum hours, closing tag.
        /// </summary>
        public override string GenerateXML()
        {
            return string.Format("{0}{1}{2}{3}{4}", this.GenerateXML_ConstraintStudentsSetMaxHoursDaily_Begin(),
                                                    this.GenerateXML_ConstraintStudentsSetMaxHoursDaily_Weight_Percentage(),
                                                    this.GenerateXML_ConstraintStudentsSetMaxHoursDaily_Students(),
                                                    this.GenerateXML_ConstraintStudentsSetMaxHoursDaily_Maximum_Hours_Daily(),
                                                    this.GenerateXML_ConstraintStudentsSetMaxHoursDaily_End());
        }

        /// <summary>
        /// Returns a new instance and leaves this one as it was. The MemberwiseClone snapshot is
        /// assigned back only after temp has copied the parsed values.
        /// </summary>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            ConstraintStudentsSetMaxHoursDaily ConstraintStudentsSetMaxHoursDaily = (ConstraintStudentsSetMaxHoursDaily)this.MemberwiseClone();
            Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMaxHoursDaily_Weight_Percentage).InnerText);
            Students = Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMaxHoursDaily_Students).InnerText;
            // For example, a child whose text is "6" sets Maximum_Hours_Daily to 6. An empty text
            // throws FormatException before the restore step runs.
            Maximum_Hours_Daily = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMaxHoursDaily_Maximum_Hours_Daily).InnerText);
            ConstraintStudentsSetMaxHoursDaily temp = new ConstraintStudentsSetMaxHoursDaily();
            temp.AssigningObject(this);
            this.AssigningObject(ConstraintStudentsSetMaxHoursDaily);
            return temp;
        }

        #endregion

        #region GenerateXML
        private string GenerateXML_ConstraintStudentsSetMaxHoursDaily_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxHoursDaily);
        }

        private string GenerateXML_ConstraintStudentsSetMaxHoursDaily_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxHoursDaily);
        }

        private string GenerateXML_ConstraintStudentsSetMaxHoursDaily_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxHoursDaily_Weight_Percentage, Weight_Percentage.ToString());
        }

        private string GenerateXML_ConstraintStudentsSetMaxHoursDaily_Students()
        {
            // Escape keeps a students name containing & or < well-formed, and a null Students
            // throws at ToString.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxHoursDaily_Students, SecurityElement.Escape(Students.ToString()));
        }

        private string GenerateXML_ConstraintStudentsSetMaxHoursDaily_Maximum_Hours_Daily()
        {
            // Writes the number with int.ToString, and no bound is applied, so any int is written
            // as is.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxHoursDaily_Maximum_Hours_Daily, Maximum_Hours_Daily.ToString());
        }
        #endregion

        #region Other Functions

        #endregion

        #endregion
    }
}
