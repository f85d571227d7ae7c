/*
 * Stores a time constraint that caps the consecutive hours of a students set, named by a string,
 * with a weight percentage, and converts it to and from XML. GenerateXML writes one element with
 * three tab-indented children named from DEFINE. ImportFromXML reads those children into the
 * current instance, copies them into a new one, and then puts the current instance back from a
 * snapshot. The returned object is the only result.
 */
using System;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintStudentsSetMaxHoursContinuously : Time_Constraint
    {
        private int __weight_percentage;
        private string __students;
        private int __maximum_hours_continuously;

        public ConstraintStudentsSetMaxHoursContinuously()
        {
            Tag_Constraint = DEFINE.Tag_ConstraintStudentsSetMaxHoursContinuously;
        }

        public int Weight_Percentage
        { get { return __weight_percentage; } set { __weight_percentage = value; } }
        public string Students
        { get { return __students; } set { __students = value; } }
        public int Maximum_Hours_Continuously
        { get { return __maximum_hours_continuously; } set { __maximum_hours_continuously = value; } }

        /// <summary>
        /// Field-by-field copy used twice by ImportFromXML: once to fill the new object and once to
        /// restore this instance. Any type other than this class fails the cast.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintStudentsSetMaxHoursContinuously tempObject = (ConstraintStudentsSetMaxHoursContinuously)aoObject;
            Weight_Percentage = tempObject.Weight_Percentage;
            Students = tempObject.Students;
            Maximum_Hours_Continuously = tempObject.Maximum_Hours_Continuously;
        }

        /// <summary>
        /// Children always come out in the order weight, students, maximum hours. Import looks each
        /// one up by name, so that order is not required when reading.
        /// </summary>
        public override string GenerateXML()
        {
            return string.Format("{0}{1}{2}{3}{4}",
                GenerateXML_ConstraintStudentsSetMaxHoursContinuously_Begin(),
                GenerateXML_ConstraintStudentsSetMaxHoursContinuously_Weight_Percentage(),
                GenerateXML_ConstraintStudentsSetMaxHoursContinuously_Students(),
                GenerateXML_ConstraintStudentsSetMaxHoursContinuously_Maximum_Hours_Continuously(),
                GenerateXML_ConstraintStudentsSetMaxHoursContinuously_End());
        }
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // The reads below go through this instance's setters. The snapshot is what lets the
            // AssigningObject call after the copy undo them, unless a read throws first.
            ConstraintStudentsSetMaxHoursContinuously obCurrentObject = (ConstraintStudentsSetMaxHoursContinuously)this.MemberwiseClone();

            Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMaxHoursContinuously_Weight_Percentage).InnerText);
            // The students set name is taken as plain InnerText, already unescaped, with no check
            // that such a set exists.
            Students = Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMaxHoursContinuously_Students).InnerText;
            // Empty or non-numeric text throws FormatException. Zero and negative values are
            // accepted as they are.
            Maximum_Hours_Continuously = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMaxHoursContinuously_Maximum_Hours_Continuously).InnerText);

            ConstraintStudentsSetMaxHoursContinuously obNewObject = new ConstraintStudentsSetMaxHoursContinuously();
            obNewObject.AssigningObject(this);
            AssigningObject(obCurrentObject);

            return obNewObject;
        }

        private string GenerateXML_ConstraintStudentsSetMaxHoursContinuously_Begin() { return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxHoursContinuously); }
        private string GenerateXML_ConstraintStudentsSetMaxHoursContinuously_End() { return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxHoursContinuously); }

        private string GenerateXML_ConstraintStudentsSetMaxHoursContinuously_Weight_Percentage()
        { return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxHoursContinuously_Weight_Percentage, Weight_Percentage.ToString()); }
        /// <summary>
        /// Escaped with SecurityElement.Escape so that names containing &amp;, &lt;, &gt;, quotes
        /// or apostrophes stay valid XML. A null Students throws at ToString.
        /// </summary>
        private string GenerateXML_ConstraintStudentsSetMaxHoursContinuously_Students()
        { return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxHoursContinuously_Students, SecurityElement.Escape(Students.ToString())); }
        /// <summary>
        /// Example: a limit of 4 is written as 4 between the opening and closing maximum-hours
        /// tags, on a line indented by two tabs.
        /// </summary>
        private string GenerateXML_ConstraintStudentsSetMaxHoursContinuously_Maximum_Hours_Continuously()
        { return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxHoursContinuously_Maximum_Hours_Continuously, Maximum_Hours_Continuously.ToString()); }
    }
}
