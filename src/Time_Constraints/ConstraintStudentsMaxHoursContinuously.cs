/*
 * Holds one constraint capping how many hours students may have in a row, made of a weight and a
 * maximum. Two integers travel through AssigningObject, GenerateXML and ImportFromXML.
 */
using System;
using System.Xml;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintStudentsMaxHoursContinuously : Time_Constraint
    {
        private int _Weight_Percentage;
        private int _Maximum_Hours_Continuously;


        public ConstraintStudentsMaxHoursContinuously()
        {
            // Sets the same tag that GenerateXML uses for the root element.
            this.Tag_Constraint = Globals.DEFINE.Tag_ConstraintStudentsMaxHoursContinuously;
		}

        //Define properties

        #region Weight_Percentage

        public int Weight_Percentage
        {
            get { return _Weight_Percentage; }
            set { _Weight_Percentage = value; }
        }
        #endregion


        #region Maximum_Hours_Continuously
        public int Maximum_Hours_Continuously
        {
            get { return _Maximum_Hours_Continuously; }
            set { _Maximum_Hours_Continuously = value; }
        }
        #endregion

        //Method to assign object
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintStudentsMaxHoursContinuously cstr = (ConstraintStudentsMaxHoursContinuously)(aoObject);
            this.Weight_Percentage = cstr.Weight_Percentage;
            this.Maximum_Hours_Continuously = cstr.Maximum_Hours_Continuously;
        }

        //Method to generate XML
        public override string GenerateXML()
        {
            // The output has a fixed layout: root start, weight, maximum, root end. Each field
            // sits on its own line inside the root element.
            return string.Format("{0}{1}{2}{3}",
            GenerateXML_ConstraintStudentsMaxHoursContinuously_Begin(),
            GenerateXML_ConstraintStudentsMaxHoursContinuously_Weight_Percentage(),
            GenerateXML_ConstraintStudentsMaxHoursContinuously_Maximum_Hours_Continuously(),
            GenerateXML_ConstraintStudentsMaxHoursContinuously_End());
        }

        //Method to import from XML
        public override AbstractObject ImportFromXML(XmlNode Node)
        {

            // The shallow clone saves this object's values, because the next lines overwrite them
            // while parsing.
            ConstraintStudentsMaxHoursContinuously cstSMHC = (ConstraintStudentsMaxHoursContinuously)this.MemberwiseClone(); //Create this object

            // A missing element makes SelectSingleNode return null and the read throw, and text
            // that is not an integer makes Convert.ToInt32 throw FormatException. Either throw
            // skips the restore below.
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintStudentsMaxHoursContinuously_Weight_Percentage).InnerText);
            this.Maximum_Hours_Continuously = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintStudentsMaxHoursContinuously_Maximum_Hours_Continuously).InnerText);

            ConstraintStudentsMaxHoursContinuously returnObject = new ConstraintStudentsMaxHoursContinuously();
            // The parsed values are copied into a new object, so the result does not share this
            // instance.
            returnObject.AssigningObject(this);

            // Puts this object's earlier values back, so the import leaves it as it was.
            AssigningObject(cstSMHC); //Restore this object using the memberwiseclone

            return returnObject;
        }

        #region GenerateXML
        private string GenerateXML_ConstraintStudentsMaxHoursContinuously_Begin()
        {
            return string.Format("\t<{0}>\n", Globals.DEFINE.Tag_ConstraintStudentsMaxHoursContinuously);
        }
        private string GenerateXML_ConstraintStudentsMaxHoursContinuously_End()
        {
            return string.Format("\t</{0}>\n", Globals.DEFINE.Tag_ConstraintStudentsMaxHoursContinuously);
        }
        private string GenerateXML_ConstraintStudentsMaxHoursContinuously_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintStudentsMaxHoursContinuously_Weight_Percentage, Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintStudentsMaxHoursContinuously_Maximum_Hours_Continuously()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintStudentsMaxHoursContinuously_Maximum_Hours_Continuously, Maximum_Hours_Continuously.ToString());
        }
        #endregion
    }
}
