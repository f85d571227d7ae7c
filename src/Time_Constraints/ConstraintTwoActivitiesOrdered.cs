/*
 * Holds a weighted constraint that relates two activities by integer id, and converts it to and
 * from an XML fragment. GenerateXML joins a begin tag, one child element each for the weight, the
 * first id and the second id, and an end tag, each built by a private helper. ImportFromXML treats
 * the instance as a prototype: it snapshots its own fields with MemberwiseClone, overwrites them
 * from the node, copies them into a new instance, then restores itself from the snapshot and
 * returns the new instance. AssigningObject performs the field copy in both directions.
 */
using System;
using System.Xml;
using TimeTableLinking.Globals;
namespace TimeTableLinking.Objects.Time_Constraints
{
    #region Class
    /// <summary>
    /// Constraint for two activities prioritization
    /// </summary>
    public class ConstraintTwoActivitiesOrdered : Time_Constraint
    {
        #region Implementation Members
        /// <summary>
        /// Written with ToString and read back with Convert.ToInt32, so on import only integer text
        /// is accepted; anything else throws FormatException.
        /// </summary>
        private int _Weight_Percentage;
        /// <summary>
        /// Nothing here checks the two ids against each other, so equal ids are stored and written
        /// as given.
        /// </summary>
        private int _First_Activity_Id;
        private int _Second_Activity_Id;
        /// <summary>
        /// Weight in %.
        /// </summary>
        /// <value>Value</value>
        public int Weight_Percentage
        { get { return _Weight_Percentage; } set { _Weight_Percentage = value; } }
        /// <summary>
        /// First Activity ID.
        /// </summary>
        /// <value>Value</value>
        public int First_Activity_Id
        { get { return _First_Activity_Id; } set { _First_Activity_Id = value; } }
        /// <summary>
        /// Second Activity ID.
        /// </summary>
        /// <value>Value</value>
        public int Second_Activity_Id
        { get { return _Second_Activity_Id; } set { _Second_Activity_Id = value; } }

        /// <summary>
        /// Standard Constructor.
        /// </summary>
        public ConstraintTwoActivitiesOrdered()
        {
            // Sets the tag for this constraint type, the same DEFINE value the Begin and End
            // helpers write as the outer element.
            Tag_Constraint = DEFINE.Tag_ConstraintTwoActivitiesOrdered;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Assigning the Source.
        /// </summary>
        /// <param name="aoObject">TimeConstraints</param>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintTwoActivitiesOrdered tc;

            // The cast throws InvalidCastException when aoObject is a different constraint type.
            tc = (ConstraintTwoActivitiesOrdered)aoObject;

            this.Weight_Percentage = tc.Weight_Percentage;
            this.First_Activity_Id = tc.First_Activity_Id;
            this.Second_Activity_Id = tc.Second_Activity_Id;
        }
        /// <summary>
        /// Generates the XML-Format.
        /// </summary>
        /// <returns>itself</returns>
        public override string GenerateXML()
        {
            // The ids are written after the weight, first then second. Import looks each one up by
            // tag name, so reading does not depend on this order.
            return String.Format("{0}{1}{2}{3}{4}",
                GenerateXML_ConstraintTwoActivitiesOrdered_Begin(),
                GenerateXML_ConstraintTwoActivitiesOrdered_Weight_Percentage(),
                GenerateXML_ConstraintTwoActivitiesOrdered_First_Activity_Id(),
                GenerateXML_ConstraintTwoActivitiesOrdered_Second_Activity_Id(),
                GenerateXML_ConstraintTwoActivitiesOrdered_End());
        }
        /// <summary>
        /// Generate Itself from XML-Format.
        /// </summary>
        /// <param name="Node"></param>
        /// <returns>A private constraints class</returns>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // A shallow snapshot of the current fields, put back at the end so that importing
            // leaves this instance unchanged.
            ConstraintTwoActivitiesOrdered tc = (ConstraintTwoActivitiesOrdered)this.MemberwiseClone();

            // A missing element makes SelectSingleNode return null, and reading InnerText then
            // throws.
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTwoActivitiesOrdered_Weight_Percentage).InnerText);
            this.First_Activity_Id = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTwoActivitiesOrdered_First_Activity_Id).InnerText);
            this.Second_Activity_Id = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTwoActivitiesOrdered_Second_Activity_Id).InnerText);

            ConstraintTwoActivitiesOrdered atReturn = new ConstraintTwoActivitiesOrdered();
            atReturn.AssigningObject(this);
            // Copies the snapshot back into this instance. atReturn was filled first, so it keeps
            // the values read from the node.
            AssigningObject(tc);
            return atReturn;

        }
        #endregion

        #region Help - Methods (private)
        /// <summary>
        /// Help-Method: Generate Begin - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintTwoActivitiesOrdered_Begin()
        {
            // The outer tag has one tab of indent and each child has two, with every element on
            // its own line.
            return String.Format("\t<{0}>\n", DEFINE.Tag_ConstraintTwoActivitiesOrdered);
        }
        /// <summary>
        /// Help-Method: Generate End - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintTwoActivitiesOrdered_End()
        {
            return String.Format("\t</{0}>\n", DEFINE.Tag_ConstraintTwoActivitiesOrdered);
        }
        /// <summary>
        /// Help-Method: Generate Weight_Percentages - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintTwoActivitiesOrdered_Weight_Percentage()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTwoActivitiesOrdered_Weight_Percentage, this.Weight_Percentage.ToString());
        }
        /// <summary>
        /// Help-Method: Generate First_Activity_Id - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintTwoActivitiesOrdered_First_Activity_Id()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTwoActivitiesOrdered_First_Activity_Id, this.First_Activity_Id.ToString());
        }
        /// <summary>
        /// Help-Method: Generate Second_Activity_Id - Part in XML.
        /// </summary>
        /// <returns>XML-Format</returns>
        private string GenerateXML_ConstraintTwoActivitiesOrdered_Second_Activity_Id()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTwoActivitiesOrdered_Second_Activity_Id, this.Second_Activity_Id.ToString());
        }
        #endregion
    }
    #endregion
}
