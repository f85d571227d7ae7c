/*
 * Holds a students constraint made of two integers, a weight percentage and a cap on beginnings at
 * the second hour, and moves them to and from an XML fragment. GenerateXML joins small helpers
 * that each write one tagged line. ImportFromXML reads the two child elements and returns them in
 * a fresh object. It uses AssigningObject both to fill that object and to restore this one.
 */
using System;
using System.Xml;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintStudentsEarlyMaxBeginningsAtSecondHour : Time_Constraint
    {
        #region construction
        public ConstraintStudentsEarlyMaxBeginningsAtSecondHour() : base()
        {
            this.Tag_Constraint = Globals.DEFINE.Tag_ConstraintStudentsEarlyMaxBeginningsAtSecondHour;
        }
        #endregion
        #region Attributes
        
        private int _Weight_Percentage;
        public int Weight_Percentage
        {
            get { return _Weight_Percentage; }
            set { _Weight_Percentage = value; }
        }

        private int _Max_Beginnings_At_Second_Hour;
        public int Max_Beginnings_At_Second_Hour
        {
            get { return _Max_Beginnings_At_Second_Hour; }
            set { _Max_Beginnings_At_Second_Hour = value; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// aoObject must be this type or a subclass, or the cast throws InvalidCastException. Both
        /// fields are plain ints, so the copy shares nothing with the source.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintStudentsEarlyMaxBeginningsAtSecondHour ObjectAssign = (ConstraintStudentsEarlyMaxBeginningsAtSecondHour)aoObject;
            this.Weight_Percentage = ObjectAssign.Weight_Percentage;
            this.Max_Beginnings_At_Second_Hour = ObjectAssign.Max_Beginnings_At_Second_Hour;
        }
        #endregion

        #region XML

        public override string GenerateXML()
        {
            // The element order is fixed: opening tag, weight, maximum, closing tag. With weight
            // 100 and maximum 3, the two middle lines carry the text 100 and 3. Each is indented
            // by two tabs inside the one-tab wrapper.
            return String.Format("{0}{1}{2}{3}",
                this.GenerateXML_ConstraintStudentsEarlyMaxBeginningsAtSecondHour_Begin(),
                this.GenerateXML_ConstraintStudentsEarlyMaxBeginningsAtSecondHour_Weight_Percentage(),
                this.GenerateXML_ConstraintStudentsEarlyMaxBeginningsAtSecondHour_Max_Beginnings_At_Second_Hour(),
                this.GenerateXML_ConstraintStudentsEarlyMaxBeginningsAtSecondHour_End());
        }

        /// <summary>
        /// Returns a new object holding the parsed values, while this instance keeps its earlier
        /// values. This is because the imported values are copied out before
        /// AssigningObject(ObjectFirstState) restores the clone. A missing tag or a non-integer value
        /// throws.
        /// </summary>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // MemberwiseClone is a shallow copy. That is enough here because the fields declared
            // in this class are value types.
            ConstraintStudentsEarlyMaxBeginningsAtSecondHour ObjectFirstState = (ConstraintStudentsEarlyMaxBeginningsAtSecondHour)this.MemberwiseClone();
            // Convert.ToInt32 also throws OverflowException for a value outside the int range,
            // such as 3000000000.
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintStudentsEarlyMaxBeginningsAtSecondHour_Weight_Percentage).InnerText);
            this.Max_Beginnings_At_Second_Hour = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintStudentsEarlyMaxBeginningsAtSecondHour_Max_Beginnings_At_Second_Hour).InnerText);
            ConstraintStudentsEarlyMaxBeginningsAtSecondHour ObjectNewState = new ConstraintStudentsEarlyMaxBeginningsAtSecondHour();
            ObjectNewState.AssigningObject(this);
            this.AssigningObject(ObjectFirstState);
            return ObjectNewState;
        }

        #region local

        /// <summary>
        /// The wrapper line gets one tab and the children two, matching the indentation of the
        /// other constraints here.
        /// </summary>
        private string GenerateXML_ConstraintStudentsEarlyMaxBeginningsAtSecondHour_Begin()
        {
            return String.Format("\t<{0}>\n", Globals.DEFINE.Tag_ConstraintStudentsEarlyMaxBeginningsAtSecondHour);
        }

        private string GenerateXML_ConstraintStudentsEarlyMaxBeginningsAtSecondHour_End()
        {
            return String.Format("\t</{0}>\n", Globals.DEFINE.Tag_ConstraintStudentsEarlyMaxBeginningsAtSecondHour);
        }

        /// <summary>
        /// No escaping is applied, because an int's ToString output cannot contain '&lt;' or
        /// '&amp;'.
        /// </summary>
        private string GenerateXML_ConstraintStudentsEarlyMaxBeginningsAtSecondHour_Weight_Percentage()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintStudentsEarlyMaxBeginningsAtSecondHour_Weight_Percentage, this.Weight_Percentage.ToString());
        }

        private string GenerateXML_ConstraintStudentsEarlyMaxBeginningsAtSecondHour_Max_Beginnings_At_Second_Hour()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintStudentsEarlyMaxBeginningsAtSecondHour_Max_Beginnings_At_Second_Hour, this.Max_Beginnings_At_Second_Hour.ToString());
        }

        #endregion local

        #endregion XML
    }
}
