/*
 * Constraint that carries only a weight percentage. It is written as an element wrapping one
 * weight child, and it is parsed back from such a node into a new object.
 */
#region namespace inclusion
using System;
using System.Xml;
using TimeTableLinking.Globals;
using TimeTableLinking.Objects;
#endregion

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintBasicCompulsoryTime
		: Time_Constraint
    {
        #region Constructors
        public ConstraintBasicCompulsoryTime()
        {
            // ImportFromXmlToListObjects selects child nodes by the tag set here.
            this.Tag_Constraint = DEFINE.Tag_ConstraintBasicCompulsoryTime;
        }
        #endregion

        #region Properties
        private int weight_percentage;
        public int Weight_Percentage
        {
            get { return weight_percentage; }
            set { this.weight_percentage = value; }
        }
        #endregion

        #region Override methods
        public override void AssigningObject(AbstractObject aoObject)
        {
            // Throws InvalidCastException if given another constraint type.
            ConstraintBasicCompulsoryTime cbctTemp = (ConstraintBasicCompulsoryTime)aoObject;
            this.Weight_Percentage = cbctTemp.Weight_Percentage;
        }
        public override string GenerateXML()
        {
			// With weight 100 this gives a tab-indented opening tag line, a doubly indented weight
			// line holding 100, and the closing tag line.
			return String.Format("{0}{1}{2}",
                                 this.GenerateXML_ConstraintBasicCompulsoryTime_Begin(),
                                 this.GenerateXML_ConstraintBasicCompulsoryTime_Weight_Percentage(),
                                 this.GenerateXML_ConstraintBasicCompulsoryTime_End());
        }
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // Snapshot of the current value, restored after parsing so that this instance is left
            // as it was.
            ConstraintBasicCompulsoryTime ObjTemp = (ConstraintBasicCompulsoryTime)this.MemberwiseClone();

            // A missing weight element or non-integer text throws instead of giving a default
            // value.
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintBasicCompulsoryTime_Weight_Percentage).InnerText);

            // The parsed value moves into a fresh object, and that object is what the caller
            // receives.
            ConstraintBasicCompulsoryTime cbctTemp = new ConstraintBasicCompulsoryTime();
            cbctTemp.AssigningObject(this);
            this.AssigningObject(ObjTemp);

            return cbctTemp;
        }
        #endregion
        #region GenerateXML methods
        private string GenerateXML_ConstraintBasicCompulsoryTime_Begin()
        {
			return String.Format("\t<{0}>\n", DEFINE.Tag_ConstraintBasicCompulsoryTime);
        }
        private string GenerateXML_ConstraintBasicCompulsoryTime_End()
        {
			return String.Format("\t</{0}>\n", DEFINE.Tag_ConstraintBasicCompulsoryTime);
        }

        private string GenerateXML_ConstraintBasicCompulsoryTime_Weight_Percentage()
        {
			return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintBasicCompulsoryTime_Weight_Percentage, this.Weight_Percentage.ToString());
        }
        #endregion
    }
}
