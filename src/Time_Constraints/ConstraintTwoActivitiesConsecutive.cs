using System;
using System.Xml;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{ 
    /// <summary> 
    /// This constraint ensures that two activities are consecutive.
    /// </summary>
    public class ConstraintTwoActivitiesConsecutive: Time_Constraint
    {
        /// <summary>
        /// Field Weight_Percentage.
        /// </summary>
        private int weightPercentage;

        /// <summary>
        /// Field First_Activity_Id.
        /// </summary>
        private int firstActivityId;

        /// <summary>
        /// Field Second_Activity_Id.
        /// </summary>
        private int secondActivityId;

      /// <summary> 
      /// Constructor of the class.
      /// </summary>
        public ConstraintTwoActivitiesConsecutive()
        {
            // Every instance takes this type's tag from here, including the new one that import
            // returns.
            Tag_Constraint = DEFINE.Tag_ConstraintTwoActivitiesConsecutive;
        }

        /// <summary>
        /// Accesor for the field Weight_Percentage.
        /// </summary>
        public int Weight_Percentage
        {
            get { return weightPercentage;}
            set { weightPercentage = value;}
        }

        /// <summary>
        /// Accesor for the field First_Activity_Id.
        /// </summary>
        public int First_Activity_Id
        {
            get { return firstActivityId; }
            set { firstActivityId = value; }
        }

        /// <summary>
        /// Accesor for the field Second_Activity_Id.
        /// </summary>
        public int Second_Activity_Id
        {
            get { return secondActivityId; }
            set { secondActivityId = value; }
        }

        /// <summary> 
        /// This method assigns constraint with parameter constraint.
        /// This method is useful when we want to copy data from another constraint.
        /// </summary> 
        /// <param name="aoObject">The constraint that we want to copy.</param>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintTwoActivitiesConsecutive actsc;
            // Only the weight and the two activity IDs are copied. A wrong type throws
            // InvalidCastException, and null throws NullReferenceException on the first read.
            actsc = (ConstraintTwoActivitiesConsecutive)aoObject;
            Weight_Percentage = actsc.Weight_Percentage;
            First_Activity_Id = actsc.First_Activity_Id;
            Second_Activity_Id = actsc.Second_Activity_Id;
        }

        /// <summary> 
        /// This method generates a XML output of the constraint.
        /// </summary> 
        /// <returns>The XML output.</returns>
        public override string GenerateXML()
        {
            // The output order is opening tag, weight, first ID, second ID, closing tag. All three
            // values are ints, so none of them is escaped.
            return (string.Format("{0}{1}{2}{3}{4}",
                GenerateXML_ConstraintTwoActivitiesConsecutive_Begin(),
                GenerateXML_ConstraintTwoActivitiesConsecutive_Weight_Percentage(),
                GenerateXML_ConstraintTwoActivitiesConsecutive_First_Activity_Id(),
                GenerateXML_ConstraintTwoActivitiesConsecutive_Second_Activity_Id(),
                GenerateXML_ConstraintTwoActivitiesConsecutive_End()
                ));
        }

        /// <summary> 
        /// This method imports a XML node describing a constraint.
        /// </summary>
        /// <param name="Node">The XML node.</param>
        /// <returns>The constraint.</returns>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            ConstraintTwoActivitiesConsecutive actsc;
            
            // All fields here are value types, so this shallow snapshot fully preserves them until
            // the restore below.
            actsc = (ConstraintTwoActivitiesConsecutive)MemberwiseClone();
            Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTwoActivitiesConsecutive_Weight_Percentage).InnerText);
            // The IDs are only parsed here, not checked against each other or against any
            // activity. A missing element, non-numeric text or an out-of-range value throws as for
            // the weight.
            First_Activity_Id = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTwoActivitiesConsecutive_First_Activity_Id).InnerText);
            Second_Activity_Id = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTwoActivitiesConsecutive_Second_Activity_Id).InnerText);

            // The parsed values go into a new object, so the caller gets a separate constraint.
            ConstraintTwoActivitiesConsecutive res = new ConstraintTwoActivitiesConsecutive();
            res.AssigningObject(this);

            // This restores the instance from the snapshot, so import leaves it unchanged unless a
            // read above has thrown.
            this.AssigningObject(actsc);
            return res;
        }

        /// <summary> 
        /// This method generates a XML output of the beginning of the constraint ConstraintTwoActivitiesConsecutive.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintTwoActivitiesConsecutive_Begin()
        {
            return (string.Format("\t<{0}>\n",
              DEFINE.Tag_ConstraintTwoActivitiesConsecutive));
        }

        /// <summary> 
        /// This method generates a XML output of the ending of the constraint ConstraintTwoActivitiesConsecutive.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintTwoActivitiesConsecutive_End()
        {
            return (string.Format("\t</{0}>\n",
              DEFINE.Tag_ConstraintTwoActivitiesConsecutive));
        }

        /// <summary> 
        /// This method generates a XML output of the Weight_Percentage field of the constraint ConstraintTwoActivitiesConsecutive.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintTwoActivitiesConsecutive_Weight_Percentage()
        {
            string weight_percentage = Weight_Percentage.ToString();
            return string.Format("\t\t<{0}>{1}</{0}>\n",
                DEFINE.Tag_ConstraintTwoActivitiesConsecutive_Weight_Percentage,
                weight_percentage);
        }

        /// <summary> 
        /// This method generates a XML output of the First_Activity_Id field of the constraint ConstraintTwoActivitiesConsecutive.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintTwoActivitiesConsecutive_First_Activity_Id()
        {
            string first_activity_id = First_Activity_Id.ToString();
            return string.Format("\t\t<{0}>{1}</{0}>\n",
                DEFINE.Tag_ConstraintTwoActivitiesConsecutive_First_Activity_Id,
                first_activity_id);
        }

        /// <summary> 
        /// This method generates a XML output of the Second_Activity_Id field of the constraint ConstraintTwoActivitiesConsecutive.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintTwoActivitiesConsecutive_Second_Activity_Id()
        {
            string second_activity_id = Second_Activity_Id.ToString();
            return string.Format("\t\t<{0}>{1}</{0}>\n",
                DEFINE.Tag_ConstraintTwoActivitiesConsecutive_Second_Activity_Id,
                second_activity_id);
        }
    }
}
