/*
 * Constraint that groups three activities by integer ID, with a weight percentage. GenerateXML
 * writes the weight and the three IDs in a fixed order inside the constraint's element.
 * ImportFromXML reads those four children into a new object, using this instance as scratch space
 * and restoring it afterwards.
 */
#region namespace inclusion
using System;
using System.Xml;
using TimeTableLinking.Globals;
using TimeTableLinking.Objects;
#endregion

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintThreeActivitiesGrouped
		: Time_Constraint
    {
        #region Constructors
        public ConstraintThreeActivitiesGrouped()
        {
            // Tag that ImportFromXmlToListObjects uses to select the nodes of this constraint.
            this.Tag_Constraint = DEFINE.Tag_ConstraintThreeActivitiesGrouped;
        }
        #endregion

        #region Properties
        private int weight_percentage;
        public int Weight_Percentage
        {
            get { return weight_percentage; }
            set { this.weight_percentage = value; }
        }

        /// <summary>
        /// The three IDs are plain integers, with no check that they differ.
        /// </summary>
        private int first_activity_id;
        public int First_Activity_Id
        {
            get { return first_activity_id; }
            set { this.first_activity_id = value; }
        }
        private int second_activity_id;
        public int Second_Activity_Id
        {
            get { return second_activity_id; }
            set { this.second_activity_id = value; }
        }

        private int third_activity_id;
        public int Third_Activity_Id
        {
            get { return third_activity_id; }
            set { this.third_activity_id = value; }
        }
        #endregion

        #region Override methods
        public override void AssigningObject(AbstractObject aoObject)
        {
            // Copies the weight and all three IDs; any other type makes the cast throw
            // InvalidCastException.
            ConstraintThreeActivitiesGrouped ctagTemp = (ConstraintThreeActivitiesGrouped)aoObject;
            this.Weight_Percentage = ctagTemp.Weight_Percentage;
            this.First_Activity_Id = ctagTemp.First_Activity_Id;
            this.Second_Activity_Id = ctagTemp.Second_Activity_Id;
            this.Third_Activity_Id = ctagTemp.Third_Activity_Id;
        }
        public override string GenerateXML()
        {
			// Weight 100 with IDs 5, 7 and 9 gives an opening tag line, four child lines holding
			// 100, 5, 7 and 9, and a closing tag line.
			return String.Format("{0}{1}{2}{3}{4}{5}",
                                 this.GenerateXML_ConstraintThreeActivitiesGrouped_Begin(),
                                 this.GenerateXML_ConstraintThreeActivitiesGrouped_Weight_Percentage(),
                                 this.GenerateXML_ConstraintThreeActivitiesGrouped_First_Activity_Id(),
								 this.GenerateXML_ConstraintThreeActivitiesGrouped_Second_Activity_Id(),
                                 this.GenerateXML_ConstraintThreeActivitiesGrouped_Third_Activity_Id(),
                                 this.GenerateXML_ConstraintThreeActivitiesGrouped_End());
        }
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // Keeps this object's values before parsing overwrites them.
            ConstraintThreeActivitiesGrouped ObjTemp = (ConstraintThreeActivitiesGrouped)this.MemberwiseClone();

            // All four children are required integers. A missing element makes InnerText throw on
            // a null node, and text such as abc makes Convert.ToInt32 throw FormatException.
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintThreeActivitiesGrouped_Weight_Percentage).InnerText);
            this.First_Activity_Id = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintThreeActivitiesGrouped_First_Activity_Id).InnerText);
            this.Second_Activity_Id = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintThreeActivitiesGrouped_Second_Activity_Id).InnerText);
            this.Third_Activity_Id = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintThreeActivitiesGrouped_Third_Activity_Id).InnerText);

            // The restore below runs only if every parse succeeds. If a parse throws, this
            // instance keeps the values parsed before it.
            ConstraintThreeActivitiesGrouped ctagTemp = new ConstraintThreeActivitiesGrouped();
            // Copies the parsed values into the fresh object that is returned.
            ctagTemp.AssigningObject(this);
            // Puts the snapshot back, so this instance ends unchanged.
            this.AssigningObject(ObjTemp);

            return ctagTemp;
        }
        #endregion
        #region GenerateXML methods
        private string GenerateXML_ConstraintThreeActivitiesGrouped_Begin()
        {
			return String.Format("\t<{0}>\n", DEFINE.Tag_ConstraintThreeActivitiesGrouped);
        }
        private string GenerateXML_ConstraintThreeActivitiesGrouped_End()
        {
			return String.Format("\t</{0}>\n", DEFINE.Tag_ConstraintThreeActivitiesGrouped);
        }

        private string GenerateXML_ConstraintThreeActivitiesGrouped_Weight_Percentage()
        {
			return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintThreeActivitiesGrouped_Weight_Percentage, this.Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintThreeActivitiesGrouped_First_Activity_Id()
        {
			// Integer values need no escaping, unlike the string fields in the other constraints.
			return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintThreeActivitiesGrouped_First_Activity_Id, this.First_Activity_Id.ToString());
        }
        private string GenerateXML_ConstraintThreeActivitiesGrouped_Second_Activity_Id()
        {
			return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintThreeActivitiesGrouped_Second_Activity_Id, this.Second_Activity_Id.ToString());
        }
        private string GenerateXML_ConstraintThreeActivitiesGrouped_Third_Activity_Id()
        {
			return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintThreeActivitiesGrouped_Third_Activity_Id, this.Third_Activity_Id.ToString());
        }
        #endregion
    }
}
