/*
 * Stores a students identifier, a maximum count and a weight as a time constraint, and converts
 * them to and from an XML fragment. GenerateXML builds the text from five helpers: opening tag,
 * weight, students, maximum, closing tag. ImportFromXML parses the three children of a given node
 * onto this instance, copies them into a new object and then restores this instance from a
 * snapshot. AssigningObject carries values between instances in both of those steps.
 */
using TimeTableLinking.Globals;
using System;
using System.Xml;
using System.Security;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour : Time_Constraint
    {
        #region Constructor
        /// <summary>
        /// Sets the base Tag_Constraint to this type's element name, which the Begin and End
        /// helpers read when writing XML.
        /// </summary>
        public ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour()
        {
            Tag_Constraint = DEFINE.Tag_ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour;
        }
        #endregion

        #region General Variable
        private int pi_Weight_Percentage;
        private string pistrStudents;
        private int pi_Max_Beginnings_At_Second_Hour;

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
        public int Max_Beginnings_At_Second_Hour
        {
            get { return pi_Max_Beginnings_At_Second_Hour; }
            set { pi_Max_Beginnings_At_Second_Hour = value; }
        }
        #endregion

        #region Functions

        #region Override Functions

        public override void AssigningObject(AbstractObject aoObject)
        {
            // The cast requires aoObject to be this exact type and throws InvalidCastException
            // otherwise. Only the three values below are copied.
            ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour cons = (ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour)aoObject;
            Weight_Percentage = cons.Weight_Percentage;
            Students = cons.Students;
            Max_Beginnings_At_Second_Hour = cons.Max_Beginnings_At_Second_Hour;
        }

        public override string GenerateXML()
        {
            // The result is a complete element ending in a newline, two tab levels deep for
            // children. Students must be non-null, since its ToString is called.
            return string.Format("{0}{1}{2}{3}{4}", this.GenerateXML_ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour_Begin(),
                                                    this.GenerateXML_ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour_Weight_Percentage(),
                                                    this.GenerateXML_ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour_Students(),
                                                    this.GenerateXML_ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour_Max_Beginnings_At_Second_Hour(),
                                                    this.GenerateXML_ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour_End());
        }

        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // The snapshot taken here is the only record of this instance's prior values. Removing
            // the later AssigningObject(cons) would leave this instance holding the imported
            // values.
            ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour cons = (ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour)this.MemberwiseClone();
            Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour_Weight_Percentage).InnerText);
            Students = Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour_Students).InnerText;
            // Both read and write use the singular ..._Max_Beginning_At_Second_Hour tag constant,
            // which keeps import matched to GenerateXML output. A rename must change both places.
            Max_Beginnings_At_Second_Hour = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour_Max_Beginning_At_Second_Hour).InnerText);
            ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour temp = new ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour();
            temp.AssigningObject(this);
            this.AssigningObject(cons);
            // On success, temp carries the parsed values, and its Tag_Constraint was set by its
            // constructor.
            return temp;
        }

        #endregion

        #region GenerateXML
        private string GenerateXML_ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour);
        }

        private string GenerateXML_ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour);
        }

        private string GenerateXML_ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour_Weight_Percentage, Weight_Percentage.ToString());
        }

        private string GenerateXML_ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour_Students()
        {
            // Escaping keeps characters such as & or < in a students name from breaking the XML,
            // for example "A&B" is written as A&amp;B.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour_Students, SecurityElement.Escape(Students.ToString()));
        }

        private string GenerateXML_ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour_Max_Beginnings_At_Second_Hour()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetEarlyMaxBeginningsAtSecondHour_Max_Beginning_At_Second_Hour, Max_Beginnings_At_Second_Hour.ToString());
        }
        #endregion

        #region Other Functions

        #endregion

        #endregion
    }
}
