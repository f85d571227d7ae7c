/*
 * Stores a teacher name, a maximum count and a weight as a space constraint, and serializes them
 * to and from an XML fragment. The weight and the count are integers written as plain numbers,
 * while the teacher is text that is escaped on output. GenerateXML nests three child elements
 * inside an element named by this type's tag. ImportFromXML reads the same three child names back
 * into a new object through AssigningObject, so output from GenerateXML can be read back, given
 * the constraint element as Node.
 */
using TimeTableLinking.Globals;
using System;
using System.Xml;
using System.Security;

namespace TimeTableLinking.Objects.Space_Constraints
{
    public class ConstraintTeacherMaxBuildingChangesPerWeek : Space_Constraint
    {
        #region Constructor
        public ConstraintTeacherMaxBuildingChangesPerWeek()
        {
            // The base Tag_Constraint names the outer XML element that the Begin and End helpers
            // write.
            Tag_Constraint = DEFINE.Tag_ConstraintTeacherMaxBuildingChangesPerWeek;
        }
        #endregion

        #region General Variable
        private int pi_Weight_Percentage;
        private string pistrTeacher;
        private int pi_Max_Building_Changes_Per_Week;

        public int Weight_Percentage
        {
            get { return pi_Weight_Percentage; }
            set { pi_Weight_Percentage = value; }
        }
        public string Teacher
        {
            get { return pistrTeacher; }
            set { pistrTeacher = value; }
        }
        public int Max_Building_Changes_Per_Week
        {
            get { return pi_Max_Building_Changes_Per_Week; }
            set { pi_Max_Building_Changes_Per_Week = value; }
        }
        #endregion

        #region Functions

        #region Override Functions

        /// <summary>
        /// Overwrites this instance's three values with those of aoObject. aoObject must be this
        /// same type, or the cast throws InvalidCastException. Base-class fields such as
        /// Tag_Constraint are left as they are.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintTeacherMaxBuildingChangesPerWeek ConstraintTeacherMaxBuildingChangesPerWeek = (ConstraintTeacherMaxBuildingChangesPerWeek)aoObject;
            Weight_Percentage = ConstraintTeacherMaxBuildingChangesPerWeek.Weight_Percentage;
            Teacher = ConstraintTeacherMaxBuildingChangesPerWeek.Teacher;
            Max_Building_Changes_Per_Week = ConstraintTeacherMaxBuildingChangesPerWeek.Max_Building_Changes_Per_Week;
        }

        /// <summary>
        /// Example: weight 100, teacher "T1" and maximum 3 produce a tab-indented element whose
        /// three children hold 100, T1 and 3, each on its own line, between the opening and closing
        /// lines of the constraint tag.
        /// </summary>
        public override string GenerateXML()
        {
            return string.Format("{0}{1}{2}{3}{4}", this.GenerateXML_ConstraintTeacherMaxBuildingChangesPerWeek_Begin(),
                                                    this.GenerateXML_ConstraintTeacherMaxBuildingChangesPerWeek_Weight_Percentage(),
                                                    this.GenerateXML_ConstraintTeacherMaxBuildingChangesPerWeek_Teacher(),
                                                    this.GenerateXML_ConstraintTeacherMaxBuildingChangesPerWeek_Max_Building_Changes_Per_Week(),
                                                    this.GenerateXML_ConstraintTeacherMaxBuildingChangesPerWeek_End());
        }

        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // MemberwiseClone takes a shallow snapshot before the next lines overwrite this
            // instance. The snapshot is assigned back after temp is filled, so the object this is
            // called on acts only as a parser and keeps its own values on success.
            ConstraintTeacherMaxBuildingChangesPerWeek ConstraintTeacherMaxBuildingChangesPerWeek = (ConstraintTeacherMaxBuildingChangesPerWeek)this.MemberwiseClone();
            Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMaxBuildingChangesPerWeek_Weight_Percentage).InnerText);
            Teacher = Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMaxBuildingChangesPerWeek_Teacher).InnerText;
            // Convert.ToInt32 accepts surrounding whitespace and a sign. It throws FormatException
            // on empty or non-numeric text and OverflowException outside the Int32 range, and in
            // that case the restore below is skipped.
            Max_Building_Changes_Per_Week = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMaxBuildingChangesPerWeek_Max_Building_Changes_Per_Week).InnerText);
            ConstraintTeacherMaxBuildingChangesPerWeek temp = new ConstraintTeacherMaxBuildingChangesPerWeek();
            temp.AssigningObject(this);
            this.AssigningObject(ConstraintTeacherMaxBuildingChangesPerWeek);
            return temp;
        }

        #endregion

        #region GenerateXML
        private string GenerateXML_ConstraintTeacherMaxBuildingChangesPerWeek_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintTeacherMaxBuildingChangesPerWeek);
        }

        private string GenerateXML_ConstraintTeacherMaxBuildingChangesPerWeek_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxBuildingChangesPerWeek);
        }

        private string GenerateXML_ConstraintTeacherMaxBuildingChangesPerWeek_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxBuildingChangesPerWeek_Weight_Percentage, Weight_Percentage.ToString());
        }

        private string GenerateXML_ConstraintTeacherMaxBuildingChangesPerWeek_Teacher()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxBuildingChangesPerWeek_Teacher, SecurityElement.Escape(this.Teacher.ToString()));
        }

        private string GenerateXML_ConstraintTeacherMaxBuildingChangesPerWeek_Max_Building_Changes_Per_Week()
        {
            // No bound is applied here: any int, including a negative one, is written as is.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxBuildingChangesPerWeek_Max_Building_Changes_Per_Week, Max_Building_Changes_Per_Week.ToString());
        }
        #endregion

        #region Other Functions

        #endregion

        #endregion
    }
}
