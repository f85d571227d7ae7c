using System;
using System.Xml;
using TimeTableLinking.Globals;
namespace TimeTableLinking.Objects.Time_Constraints
{
    #region Class
    /// <summary>
    /// Constraint for Students max gaps per week
    /// </summary>
    public class ConstraintStudentsMaxGapsPerWeek : Time_Constraint
    {
        #region Implementation Members
        private int _Weight_Percentage;
        private int _Max_Gaps;
        /// <summary>
        /// Weight in %.
        /// </summary>
        /// <value>Value</value>
        public int Weight_Percentage
        { get { return _Weight_Percentage; } set { _Weight_Percentage = value; } }
        /// <summary>
        /// Max Gaps
        /// </summary>
        /// <value>Value</value>
        public int Max_Gaps
        { get { return _Max_Gaps; } set { _Max_Gaps = value; } }

        /// <summary>
        /// Standard Constructor.
        /// </summary>
        public ConstraintStudentsMaxGapsPerWeek()
        {
            Tag_Constraint = DEFINE.Tag_ConstraintStudentsMaxGapsPerWeek;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Assigning the Source.
        /// </summary>
        /// <param name="aoObject">TimeConstraints</param>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintStudentsMaxGapsPerWeek tc;

            tc = (ConstraintStudentsMaxGapsPerWeek)aoObject;

            this.Weight_Percentage = tc.Weight_Percentage;
            this.Max_Gaps = tc.Max_Gaps;
        }
        /// <summary>
        /// Generates the XML-Format.
        /// </summary>
        /// <returns>itself</returns>
        public override string GenerateXML()
        {
            // This constraint has no target field, so only the weight and the gap limit are
            // written.
            return String.Format("{0}{1}{2}{3}",
                GenerateXML_ConstraintStudentsMaxGapsPerWeek_Begin(),
                GenerateXML_ConstraintStudentsMaxGapsPerWeek_Weight_Percentage(),
                GenerateXML_ConstraintStudentsMaxGapsPerWeek_Max_Gaps(),
                GenerateXML_ConstraintStudentsMaxGapsPerWeek_End());
        }
        /// <summary>
        /// Generate Itself from XML-Format.
        /// </summary>
        /// <param name="Node"></param>
        /// <returns>A private constraints class</returns>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            ConstraintStudentsMaxGapsPerWeek tc = (ConstraintStudentsMaxGapsPerWeek)this.MemberwiseClone();
            // The current values are kept so this object can be put back after parsing.

            // Both elements must exist and hold integers, or the import throws.
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsMaxGapsPerWeek_Weight_Percentage).InnerText);
            this.Max_Gaps = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsMaxGapsPerWeek_Max_Gaps).InnerText);

            // Only the weight and the gap limit are copied into the returned instance; this object
            // is then restored from the clone.
            ConstraintStudentsMaxGapsPerWeek atReturn = new ConstraintStudentsMaxGapsPerWeek();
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
        private string GenerateXML_ConstraintStudentsMaxGapsPerWeek_Begin()
        {
            return String.Format("\t<{0}>\n", DEFINE.Tag_ConstraintStudentsMaxGapsPerWeek);
        }
        /// <summary>
        /// Help-Method: Generate End - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintStudentsMaxGapsPerWeek_End()
        {
            return String.Format("\t</{0}>\n", DEFINE.Tag_ConstraintStudentsMaxGapsPerWeek);
        }
        /// <summary>
        /// Help-Method: Generate Weight_Percentages - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintStudentsMaxGapsPerWeek_Weight_Percentage()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsMaxGapsPerWeek_Weight_Percentage, this.Weight_Percentage.ToString());
        }
        /// <summary>
        /// Help-Method: Generate Max_Gaps - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintStudentsMaxGapsPerWeek_Max_Gaps()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsMaxGapsPerWeek_Max_Gaps, this.Max_Gaps.ToString());
        }
        #endregion
    }
    #endregion
}
