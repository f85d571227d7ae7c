/*
 * Stores a teacher gap limit as two integers, a weight percentage and a maximum number of gaps,
 * and converts it to and from XML. GenerateXML concatenates helpers that each write one field.
 * ImportFromXML parses into this instance and copies the result into a new object through
 * AssigningObject. It then restores this instance from a shallow clone taken at the start.
 */
using System;
using System.Xml;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintTeachersMaxGapsPerDay : Time_Constraint
    {

        #region construction
        public ConstraintTeachersMaxGapsPerDay()
            : base()
        {
            this.Tag_Constraint = Globals.DEFINE.Tag_ConstraintTeachersMaxGapsPerDay;
        }
        #endregion

        #region Attributes

        private int _Weight_Percentage;
        public int Weight_Percentage
        {
            get { return _Weight_Percentage; }
            set { _Weight_Percentage = value; }
        }

        private int _Max_Gaps;
        public int Max_Gaps
        {
            get { return _Max_Gaps; }
            set { _Max_Gaps = value; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Casts aoObject to this type, so a different constraint type throws InvalidCastException.
        /// Both int values are copied.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintTeachersMaxGapsPerDay ObjectAssign = (ConstraintTeachersMaxGapsPerDay)aoObject;
            this.Weight_Percentage = ObjectAssign.Weight_Percentage;
            this.Max_Gaps = ObjectAssign.Max_Gaps;
        }
        #endregion

        #region XML

        public override string GenerateXML()
        {
            return String.Format("{0}{1}{2}{3}",
                this.GenerateXML_ConstraintTeachersMaxGapsPerDay_Begin(),
                this.GenerateXML_ConstraintTeachersMaxGapsPerDay_Weight_Percentage(),
                this.GenerateXML_ConstraintTeachersMaxGapsPerDay_Max_Gaps(),
                this.GenerateXML_ConstraintTeachersMaxGapsPerDay_End());
        }

        /// <summary>
        /// Returns a new object holding the parsed weight and maximum, and this instance ends with
        /// the values it had before the call. If an element is missing, SelectSingleNode returns
        /// null and reading InnerText throws. Text that is not an integer makes Convert.ToInt32
        /// throw FormatException.
        /// </summary>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            ConstraintTeachersMaxGapsPerDay ObjectFirstState = (ConstraintTeachersMaxGapsPerDay)this.MemberwiseClone();
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintTeachersMaxGapsPerDay_Weight_Percentage).InnerText);
            this.Max_Gaps = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintTeachersMaxGapsPerDay_Max_Gaps).InnerText);
            ConstraintTeachersMaxGapsPerDay ObjectNewState = new ConstraintTeachersMaxGapsPerDay();
            ObjectNewState.AssigningObject(this);
            // This restore must come after the copy into ObjectNewState. If it ran first, the new
            // object would receive the old values.
            this.AssigningObject(ObjectFirstState);
            return ObjectNewState;
        }

        #region local

        private string GenerateXML_ConstraintTeachersMaxGapsPerDay_Begin()
        {
            return String.Format("\t<{0}>\n", Globals.DEFINE.Tag_ConstraintTeachersMaxGapsPerDay);
        }

        private string GenerateXML_ConstraintTeachersMaxGapsPerDay_End()
        {
            return String.Format("\t</{0}>\n", Globals.DEFINE.Tag_ConstraintTeachersMaxGapsPerDay);
        }

        private string GenerateXML_ConstraintTeachersMaxGapsPerDay_Weight_Percentage()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintTeachersMaxGapsPerDay_Weight_Percentage, this.Weight_Percentage.ToString());
        }

        /// <summary>
        /// Max_Gaps is written as stored. No range is checked on import or export, so 0 or a
        /// negative value goes through both unchanged.
        /// </summary>
        private string GenerateXML_ConstraintTeachersMaxGapsPerDay_Max_Gaps()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintTeachersMaxGapsPerDay_Max_Gaps, this.Max_Gaps.ToString());
        }

        #endregion local

        #endregion XML
    }
}
