/*
 * Holds a constraint that caps one teacher's gaps per week, with a weight, and converts it to and
 * from XML. GenerateXML writes an opening element, one child line each for weight, teacher name
 * and gap limit, then the closing element. ImportFromXML reads those children into a fresh
 * instance. It snapshots this instance and restores it through AssigningObject, so this instance
 * ends with its earlier values.
 */
using System;
using System.Xml;
using System.Security;
namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintTeacherMaxGapsPerWeek : Time_Constraint
    {
        public ConstraintTeacherMaxGapsPerWeek()
            : base()
        {
            // The base tag is the same constant the Begin and End helpers write as the element
            // name.
            this.Tag_Constraint = Globals.DEFINE.Tag_ConstraintTeacherMaxGapsPerWeek;
        }
        int weight_Percentage;
        string teacher;
        /// <summary>
        /// The setters do no range checks, so any int, including a negative one, is written out and
        /// read back as is.
        /// </summary>
        int max_Gaps;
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
        public int Max_Gaps
        {
            get
            {
                return max_Gaps;
            }
            set
            {
                max_Gaps = value;
            }
        }

        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintTeacherMaxGapsPerWeek TeacherMaxGapsPerWeek;
            // The cast throws InvalidCastException if aoObject is a different constraint type.
            TeacherMaxGapsPerWeek = (ConstraintTeacherMaxGapsPerWeek)aoObject;
            this.Weight_Percentage = TeacherMaxGapsPerWeek.Weight_Percentage;
            this.Teacher = TeacherMaxGapsPerWeek.Teacher;
            this.Max_Gaps = TeacherMaxGapsPerWeek.Max_Gaps;
        }
        public override string GenerateXML()
        {
            string Template;
            // There are five slots, filled in order: opening tag, weight, teacher, gap limit,
            // closing tag. Each helper ends with a newline, so each element is on its own line.
            Template = "{0}";
            Template += "{1}";
            Template += "{2}";
            Template += "{3}";
            Template += "{4}";
            return (string.Format(Template, GenerateXML_ConstraintTeacherMaxGapsPerWeek_Begin(), GenerateXML_ConstraintTeacherMaxGapsPerWeek_Weight_Percentage(), GenerateXML_ConstraintTeacherMaxGapsPerWeek_Teacher(), GenerateXML_ConstraintTeacherMaxGapsPerWeek_Max_Gaps(), GenerateXML_ConstraintTeacherMaxGapsPerWeek_End()));
        }
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            ConstraintTeacherMaxGapsPerWeek xAux;
            // This snapshot of the current values is put back by the restore below, after the
            // parsed values have been copied out.
            xAux = (ConstraintTeacherMaxGapsPerWeek)this.MemberwiseClone();

            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintTeacherMaxGapsPerWeek_Weight_Percentage).InnerText);
            // The teacher is read and written under the Teacher_Name tag, so both directions use
            // the same element. A missing element makes InnerText throw on null, and non-numeric
            // weight or gap text makes Convert.ToInt32 throw FormatException.
            this.Teacher = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintTeacherMaxGapsPerWeek_Teacher_Name).InnerText;
            this.Max_Gaps = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintTeacherMaxGapsPerWeek_Max_Gaps).InnerText);

            ConstraintTeacherMaxGapsPerWeek TeacherMaxGapsPerWeekNew;
            TeacherMaxGapsPerWeekNew = new ConstraintTeacherMaxGapsPerWeek();
            // The parsed values must be copied into the new instance before the restore; in the
            // other order the result would get the old values.
            TeacherMaxGapsPerWeekNew.AssigningObject(this);

            this.AssigningObject(xAux);
            return TeacherMaxGapsPerWeekNew;
        }
        // XML Helper
        private string GenerateXML_ConstraintTeacherMaxGapsPerWeek_Begin()
        {
            return (string.Format("\t<{0}>\n", Globals.DEFINE.Tag_ConstraintTeacherMaxGapsPerWeek));
        }
        private string GenerateXML_ConstraintTeacherMaxGapsPerWeek_End()
        {
            return (string.Format("\t</{0}>\n", Globals.DEFINE.Tag_ConstraintTeacherMaxGapsPerWeek));
        }
        private string GenerateXML_ConstraintTeacherMaxGapsPerWeek_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintTeacherMaxGapsPerWeek_Weight_Percentage, this.Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintTeacherMaxGapsPerWeek_Teacher()
        {
            // A null Teacher throws here; the name is escaped.
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintTeacherMaxGapsPerWeek_Teacher_Name, SecurityElement.Escape(this.Teacher.ToString()));
        }
        private string GenerateXML_ConstraintTeacherMaxGapsPerWeek_Max_Gaps()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintTeacherMaxGapsPerWeek_Max_Gaps, this.Max_Gaps.ToString());
        }
    }
}
