using System;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;
namespace TimeTableLinking.Objects.Time_Constraints
{
    #region Class
    /// <summary>
    /// Constraint Students Activity Tag Max Hours Daily
    /// </summary>
    public class ConstraintStudentsActivityTagMaxHoursDaily : Time_Constraint
    {
        #region Implementation Members
        private int _Weight_Percentage;
        private string _Activity_Tag;
        private int _Maximum_Hours_Daily;
        /// <summary>
        /// Weight in %.
        /// </summary>
        /// <value>Value</value>
        public int Weight_Percentage
        { get { return _Weight_Percentage; } set { _Weight_Percentage = value; } }
        /// <summary>
        /// Activity Tag
        /// </summary>
        public string Activity_Tag
        { get { return _Activity_Tag; } set { _Activity_Tag = value; } }
        /// <summary>
        /// Maximum Hours Daily
        /// </summary>
        /// <value>Value</value>
        public int Maximum_Hours_Daily
        { get { return _Maximum_Hours_Daily; } set { _Maximum_Hours_Daily = value; } }

        /// <summary>
        /// Standard Constructor.
        /// </summary>
        public ConstraintStudentsActivityTagMaxHoursDaily()
        {
            // The constraint's tag name comes from the shared definitions and names the outer XML
            // element.
            Tag_Constraint = DEFINE.Tag_ConstraintStudentsActivityTagMaxHoursDaily;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Assigning the Source.
        /// </summary>
        /// <param name="aoObject">TimeConstraints</param>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintStudentsActivityTagMaxHoursDaily tc;

            tc = (ConstraintStudentsActivityTagMaxHoursDaily)aoObject;

            this.Weight_Percentage = tc.Weight_Percentage;
            this.Activity_Tag = tc.Activity_Tag;
            this.Maximum_Hours_Daily = tc.Maximum_Hours_Daily;
        }
        /// <summary>
        /// Generates the XML-Format.
        /// </summary>
        /// <returns>itself</returns>
        public override string GenerateXML()
        {
            // Child elements are written in this order: weight, activity tag, maximum hours,
            // between the opening and closing tags.
            return String.Format("{0}{1}{2}{3}{4}",
                GenerateXML_ConstraintStudentsActivityTagMaxHoursDaily_Begin(),
                GenerateXML_ConstraintStudentsActivityTagMaxHoursDaily_Weight_Percentage(),
                GenerateXML_ConstraintStudentsActivityTagMaxHoursDaily_Activity_Tag(),
                GenerateXML_ConstraintStudentsActivityTagMaxHoursDaily_Maximum_Hours_Daily(),
                GenerateXML_ConstraintStudentsActivityTagMaxHoursDaily_End());
        }
        /// <summary>
        /// Generate Itself from XML-Format.
        /// </summary>
        /// <param name="Node"></param>
        /// <returns>A private constraints class</returns>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            ConstraintStudentsActivityTagMaxHoursDaily tc = (ConstraintStudentsActivityTagMaxHoursDaily)this.MemberwiseClone();
            // The clone keeps this object's current values so they can be put back after parsing.

            // Parsing writes into this object's own fields first; a missing child element makes
            // SelectSingleNode return null and the InnerText access throws before anything is
            // returned.
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsActivityTagMaxHoursDaily_Weight_Percentage).InnerText);
            this.Activity_Tag = Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsActivityTagMaxHoursDaily_Activity_Tag).InnerText;
            this.Maximum_Hours_Daily = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsActivityTagMaxHoursDaily_Maximum_Hours_Daily).InnerText);

            // The parsed values are copied into a fresh instance, then this object is restored
            // from the clone, so importing leaves the caller's object unchanged.
            ConstraintStudentsActivityTagMaxHoursDaily atReturn = new ConstraintStudentsActivityTagMaxHoursDaily();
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
        private string GenerateXML_ConstraintStudentsActivityTagMaxHoursDaily_Begin()
        {
            return String.Format("\t<{0}>\n", DEFINE.Tag_ConstraintStudentsActivityTagMaxHoursDaily);
        }
        /// <summary>
        /// Help-Method: Generate End - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintStudentsActivityTagMaxHoursDaily_End()
        {
            return String.Format("\t</{0}>\n", DEFINE.Tag_ConstraintStudentsActivityTagMaxHoursDaily);
        }
        /// <summary>
        /// Help-Method: Generate Weight_Percentages - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintStudentsActivityTagMaxHoursDaily_Weight_Percentage()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsActivityTagMaxHoursDaily_Weight_Percentage, this.Weight_Percentage.ToString());
        }
        /// <summary>
        /// Help-Method: Generate Activity_Tag - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintStudentsActivityTagMaxHoursDaily_Activity_Tag()
        {
            // The tag text is escaped, so characters such as '<' or '&' in it read back unchanged.
            return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsActivityTagMaxHoursDaily_Activity_Tag, SecurityElement.Escape(this.Activity_Tag.ToString()));
        }
        /// <summary>
        /// Help-Method: Generate Maximum_Hours_Daily - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintStudentsActivityTagMaxHoursDaily_Maximum_Hours_Daily()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsActivityTagMaxHoursDaily_Maximum_Hours_Daily, this.Maximum_Hours_Daily.ToString());
        }
        #endregion
    }
    #endregion
}
