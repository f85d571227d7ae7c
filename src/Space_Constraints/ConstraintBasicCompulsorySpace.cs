/*
 * Models a space constraint whose only data is an integer weight percentage. GenerateXML writes it
 * as one element with a single weight child at one tab depth. ImportFromXML parses a weight from
 * such an element into a new instance and leaves the instance it was called on as it was.
 */
using System;
using System.Xml;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Space_Constraints
{
    public class ConstraintBasicCompulsorySpace : Space_Constraint
    {
        int _weight_percentage;

        #region Constructor
        public ConstraintBasicCompulsorySpace()
        {
            // Every new instance carries its element tag from construction on.
            Tag_Constraint = DEFINE.Tag_ConstraintBasicCompulsorySpace;
        }
        #endregion

        #region Properties
        public int Weight_Percentage
        {
            get { return _weight_percentage; }
            set { _weight_percentage = value; }
        }
        #endregion

        #region Public Functions
        public override void AssigningObject(AbstractObject aoObject)
        {
            // An argument of another type throws InvalidCastException before the weight is copied.
            ConstraintBasicCompulsorySpace bcs_Object = (ConstraintBasicCompulsorySpace)aoObject;
            this.Weight_Percentage = bcs_Object.Weight_Percentage;
        }
        public override string GenerateXML()
        {
            return string.Format("{0}{1}{2}",
                GenerateXML_ConstraintBasicCompulsorySpace_Begin(),
                GenerateXML_ConstraintBasicCompulsorySpace_Weight_Percentage(),
                GenerateXML_ConstraintBasicCompulsorySpace_End());
        }
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // Shallow snapshot of this instance, used below to put its fields back after the
            // parsed value has been staged here.
            ConstraintBasicCompulsorySpace undo = (ConstraintBasicCompulsorySpace)this.MemberwiseClone();

            // If the weight child is missing or not an integer, the call throws before the
            // assignment, so this keeps its old weight.
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintBasicCompulsorySpace_Weight_Percentage).InnerText);

            // The parsed values move to togo and this is restored from undo; for example, with
            // weight 50 here and 100 in the node, togo has 100 and this still has 50.
            ConstraintBasicCompulsorySpace togo = new ConstraintBasicCompulsorySpace();
            togo.AssigningObject(this);
            this.AssigningObject(undo);
            return togo;
        }
        #endregion

        #region Private Functions
        private string GenerateXML_ConstraintBasicCompulsorySpace_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintBasicCompulsorySpace);
        }
        private string GenerateXML_ConstraintBasicCompulsorySpace_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintBasicCompulsorySpace);
        }
        private string GenerateXML_ConstraintBasicCompulsorySpace_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintBasicCompulsorySpace_Weight_Percentage, Weight_Percentage.ToString());
        }
        #endregion
    }
}
