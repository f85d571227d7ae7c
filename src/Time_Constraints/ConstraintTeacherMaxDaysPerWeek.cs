/*
 * Constraint that ties a weight percentage and a maximum days-per-week count to one teacher, named
 * by a string. Export writes weight, teacher and count inside the constraint's element. Import
 * reads the same three children into a new object and then restores this one.
 */
#region namespace inclusion
using System;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;
using TimeTableLinking.Objects;
#endregion

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintTeacherMaxDaysPerWeek
		: Time_Constraint
    {
        #region Constructors
        public ConstraintTeacherMaxDaysPerWeek()
        {
            // ImportFromXmlToListObjects uses this tag to pick out this constraint's nodes.
            this.Tag_Constraint = DEFINE.Tag_ConstraintTeacherMaxDaysPerWeek;
        }
        #endregion

        #region Properties
        private int weight_percentage;
        public int Weight_Percentage
        {
            get { return weight_percentage; }
            set { this.weight_percentage = value; }
        }

        private string teacher;
        public string Teacher
        {
            get { return teacher; }
            set { this.teacher = value; }
        }

        private int max_days_per_week;
        public int Max_Days_Per_Week
        {
            get { return max_days_per_week; }
            set { this.max_days_per_week = value; }
        }
        #endregion

        #region Override methods
        public override void AssigningObject(AbstractObject aoObject)
        {
            // The cast fails with InvalidCastException unless the argument is of this type.
            ConstraintTeacherMaxDaysPerWeek ctmdpwTemp = (ConstraintTeacherMaxDaysPerWeek)aoObject;
            this.Weight_Percentage = ctmdpwTemp.Weight_Percentage;
            this.Teacher = ctmdpwTemp.Teacher;
            this.Max_Days_Per_Week = ctmdpwTemp.Max_Days_Per_Week;
        }
        public override string GenerateXML()
        {
			// Weight 100, teacher T1 and max 4 give the opening tag line, three child lines
			// holding 100, T1 and 4, and then the closing tag line.
			return String.Format("{0}{1}{2}{3}{4}",
                                 this.GenerateXML_ConstraintTeacherMaxDaysPerWeek_Begin(),
                                 this.GenerateXML_ConstraintTeacherMaxDaysPerWeek_Weight_Percentage(),
                                 this.GenerateXML_ConstraintTeacherMaxDaysPerWeek_Teacher(),
                                 this.GenerateXML_ConstraintTeacherMaxDaysPerWeek_Max_Days_Per_Week(),
                                 this.GenerateXML_ConstraintTeacherMaxDaysPerWeek_End());
        }
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // Shallow clone of the current values, copied back into this instance before
            // returning.
            ConstraintTeacherMaxDaysPerWeek ObjTemp = (ConstraintTeacherMaxDaysPerWeek)this.MemberwiseClone();

            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMaxDaysPerWeek_Weight_Percentage).InnerText);
            // The teacher name is taken from InnerText, which decodes entities, so the name that
            // Escape wrote as A&amp;B comes back as A&B.
            this.Teacher = Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMaxDaysPerWeek_Teacher).InnerText;
            // A missing element or non-integer text throws instead of leaving a default value.
            this.Max_Days_Per_Week = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMaxDaysPerWeek_Max_Days_Per_Week).InnerText);

            ConstraintTeacherMaxDaysPerWeek ctmdpwTemp = new ConstraintTeacherMaxDaysPerWeek();
            // The new object receives the parsed values and is returned; this one gets its earlier
            // values back.
            ctmdpwTemp.AssigningObject(this);
            this.AssigningObject(ObjTemp);

            return ctmdpwTemp;
        }
        #endregion
        #region GenerateXML methods
        private string GenerateXML_ConstraintTeacherMaxDaysPerWeek_Begin()
        {
			return String.Format("\t<{0}>\n", DEFINE.Tag_ConstraintTeacherMaxDaysPerWeek);
        }
        private string GenerateXML_ConstraintTeacherMaxDaysPerWeek_End()
        {
			return String.Format("\t</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxDaysPerWeek);
        }

        private string GenerateXML_ConstraintTeacherMaxDaysPerWeek_Weight_Percentage()
        {
			return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxDaysPerWeek_Weight_Percentage, this.Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintTeacherMaxDaysPerWeek_Teacher()
        {
			// A null Teacher throws here.
			return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxDaysPerWeek_Teacher, SecurityElement.Escape(this.Teacher.ToString()));
        }
        private string GenerateXML_ConstraintTeacherMaxDaysPerWeek_Max_Days_Per_Week()
        {
			// The count is written as it is, with no range check.
			return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxDaysPerWeek_Max_Days_Per_Week, this.Max_Days_Per_Week.ToString());
        }
        #endregion
    }
}
