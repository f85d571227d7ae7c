/*
 * Holds one constraint setting a minimum of daily hours for students, with a weight and a flag
 * allowing empty days. Its three fields travel through AssigningObject, GenerateXML and
 * ImportFromXML.
 */
using System;
using System.Xml;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintStudentsMinHoursDaily : Time_Constraint
    {
        private int _Weight_Percentage;
        private int _Minimum_Hours_Daily;
        /// <summary>
        /// When true, the flag is written as "true" and read back by Convert.ToBoolean.
        /// </summary>
        private bool _Allow_Empty_Days;

        public ConstraintStudentsMinHoursDaily()
        {
            // Sets the same tag that GenerateXML uses for the root element.
            this.Tag_Constraint = Globals.DEFINE.Tag_ConstraintStudentsMinHoursDaily;
		}

        //Define properties

        #region Weight_Percentage

        public int Weight_Percentage
        {
            get { return _Weight_Percentage; }
            set { _Weight_Percentage = value; }
        }
        #endregion

        #region Minimum_Hours_Daily
        public int Minimum_Hours_Daily
        {
            get { return _Minimum_Hours_Daily; }
            set { _Minimum_Hours_Daily = value; }
        }
        #endregion

        #region Allow_Empty_Days

        public bool Allow_Empty_Days
        {
            get { return _Allow_Empty_Days; }
            set { _Allow_Empty_Days = value; }
        }
        #endregion

        //Method to assign object
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintStudentsMinHoursDaily cstHD = (ConstraintStudentsMinHoursDaily)(aoObject);
            this.Weight_Percentage = cstHD.Weight_Percentage;
            this.Minimum_Hours_Daily = cstHD.Minimum_Hours_Daily;
            this.Allow_Empty_Days = cstHD.Allow_Empty_Days;
        }

        //Method to generate XML
        public override string GenerateXML()
        {
            // The output has a fixed layout: root start, weight, minimum, flag, root end.
            return string.Format("{0}{1}{2}{3}{4}",
            GenerateXML_ConstraintStudentsMinHoursDaily_Begin(),
            GenerateXML_ConstraintStudentsMinHoursDaily_Weight_Percentage(),
            GenerateXML_ConstraintStudentsMinHoursDaily_Minimum_Hours_Daily(),
            GenerateXML_ConstraintStudentsMinHoursDaily_Allow_Empty_Days(),
            GenerateXML_ConstraintStudentsMinHoursDaily_End());
        }

        //Method to import from XML
        public override AbstractObject ImportFromXML(XmlNode Node)
        {

            // The shallow clone saves this object's values, because the reads below overwrite
            // them.
            ConstraintStudentsMinHoursDaily cstSMD = (ConstraintStudentsMinHoursDaily)this.MemberwiseClone(); //Create this object

            // A missing element makes the InnerText read throw, and the restore below is then
            // skipped.
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintStudentsMinHoursDaily_Weight_Percentage).InnerText);
            this.Minimum_Hours_Daily = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintStudentsMinHoursDaily_Minimum_Hours_Daily).InnerText);
            // Convert.ToBoolean accepts "true" or "false" in any letter case, so GenerateXML's
            // lowercase output reads back; text such as "1" throws FormatException.
            this.Allow_Empty_Days = Convert.ToBoolean(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintStudentsMinHoursDaily_Allow_Empty_Days).InnerText);

            ConstraintStudentsMinHoursDaily returnObject = new ConstraintStudentsMinHoursDaily();
            // The parsed values go into a new object, so the result does not share this instance.
            returnObject.AssigningObject(this);

            // Puts this object's earlier values back, so the import leaves it as it was.
            AssigningObject(cstSMD); //Restore this object using the memberwiseclone

            return returnObject;
        }

        #region GenerateXML
        private string GenerateXML_ConstraintStudentsMinHoursDaily_Begin()
        {
            return string.Format("\t<{0}>\n", Globals.DEFINE.Tag_ConstraintStudentsMinHoursDaily);
        }
        private string GenerateXML_ConstraintStudentsMinHoursDaily_End()
        {
            return string.Format("\t</{0}>\n", Globals.DEFINE.Tag_ConstraintStudentsMinHoursDaily);
        }
        private string GenerateXML_ConstraintStudentsMinHoursDaily_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintStudentsMinHoursDaily_Weight_Percentage, Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintStudentsMinHoursDaily_Minimum_Hours_Daily()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintStudentsMinHoursDaily_Minimum_Hours_Daily, Minimum_Hours_Daily.ToString());
        }
        private string GenerateXML_ConstraintStudentsMinHoursDaily_Allow_Empty_Days()
        {
            // Writes the flag as lowercase "true" or "false", which ImportFromXML reads back with
            // Convert.ToBoolean.
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintStudentsMinHoursDaily_Allow_Empty_Days, (Allow_Empty_Days ? "true" : "false"));
        }
        #endregion
    }
}
