using System;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;
namespace TimeTableLinking.Objects.Time_Constraints
{
    #region Class
    /// <summary>
    /// Constraint for max gaps per day
    /// </summary>
    public class ConstraintTeacherMaxGapsPerDay : Time_Constraint
    {
        #region Implementation Members
        private int _Weight_Percentage;
        private string _Teacher;
        private int _Max_Gaps;
        /// <summary>
        /// Weight in %.
        /// </summary>
        /// <value>Value</value>
        public int Weight_Percentage
        { get { return _Weight_Percentage; } set { _Weight_Percentage = value; } }
        /// <summary>
        /// Name of Teacher.
        /// </summary>
        /// <value>Name</value>
        public string Teacher
        { get { return _Teacher; } set { _Teacher = value; } }
        /// <summary>
        /// Max Gaps
        /// </summary>
        /// <value>Value</value>
        public int Max_Gaps
        { get { return _Max_Gaps; } set { _Max_Gaps = value; } }

        /// <summary>
        /// Standard Constructor.
        /// </summary>
        public ConstraintTeacherMaxGapsPerDay()
        {
            Tag_Constraint = DEFINE.Tag_ConstraintTeacherMaxGapsPerDay;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Assigning the Source.
        /// </summary>
        /// <param name="aoObject">TimeConstraints</param>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintTeacherMaxGapsPerDay tc;

            tc = (ConstraintTeacherMaxGapsPerDay)aoObject;

            this.Weight_Percentage = tc.Weight_Percentage;
            this.Teacher = tc.Teacher;
            this.Max_Gaps = tc.Max_Gaps;                       
        }
        /// <summary>
        /// Generates the XML-Format.
        /// </summary>
        /// <returns>itself</returns>
        public override string GenerateXML()
        {
            // Child order: weight, teacher name, maximum gaps.
            return String.Format("{0}{1}{2}{3}{4}",
                GenerateXML_ConstraintTeacherMaxGapsPerDay_Begin(),
                GenerateXML_ConstraintTeacherMaxGapsPerDay_Weight_Percentage(),
                GenerateXML_ConstraintTeacherMaxGapsPerDay_Teacher(),
                GenerateXML_ConstraintTeacherMaxGapsPerDay_Max_Gaps(),
                GenerateXML_ConstraintTeacherMaxGapsPerDay_End());
        }
        /// <summary>
        /// Generate Itself from XML-Format.
        /// </summary>
        /// <param name="Node"></param>
        /// <returns>A private constraints class</returns>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            ConstraintTeacherMaxGapsPerDay tc = (ConstraintTeacherMaxGapsPerDay)this.MemberwiseClone();
            // The clone saves the current state; it is restored once the parsed values have been
            // copied out.

            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMaxGapsPerDay_Weight_Percentage).InnerText);
            // The teacher name is read as raw text with no trimming, so surrounding whitespace in
            // the element is kept.
            this.Teacher = Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMaxGapsPerDay_Teacher_Name).InnerText;
            this.Max_Gaps = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMaxGapsPerDay_Max_Gaps).InnerText);            

            // A new instance is returned, and this object is reset to its state from before the
            // call.
            ConstraintTeacherMaxGapsPerDay atReturn = new ConstraintTeacherMaxGapsPerDay();
            atReturn.AssigningObject(this);
            AssigningObject(tc);
            return atReturn;

        }
        #endregion

        #region Help - Methods (private)
        /// <summary>
        /// Help-Method: Generate Begin - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintTeacherMaxGapsPerDay_Begin()
        {
            return String.Format("\t<{0}>\n", DEFINE.Tag_ConstraintTeacherMaxGapsPerDay);
        }
        /// <summary>
        /// Help-Method: Generate End - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintTeacherMaxGapsPerDay_End()
        {
            return String.Format("\t</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxGapsPerDay);
        }
        /// <summary>
        /// Help-Method: Generate Weight_Percentages - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintTeacherMaxGapsPerDay_Weight_Percentage()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxGapsPerDay_Weight_Percentage, this.Weight_Percentage.ToString());
        }
        /// <summary>
        /// Help-Method: Generate Teacher - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintTeacherMaxGapsPerDay_Teacher()
        {
            // The name is escaped, so a name containing '<' or '&' reads back unchanged.
            return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxGapsPerDay_Teacher_Name, SecurityElement.Escape(this.Teacher.ToString()));
        }
        /// <summary>
        /// Help-Method: Generate Max_Gaps - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintTeacherMaxGapsPerDay_Max_Gaps()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxGapsPerDay_Max_Gaps, this.Max_Gaps.ToString());
        }
        #endregion
    }
    #endregion
}
