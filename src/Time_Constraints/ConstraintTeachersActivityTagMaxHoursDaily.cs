using System;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{ 
    /// <summary> 
    /// This constraint ensures that the maximum hours daly are respected.
    /// </summary>
    public class ConstraintTeachersActivityTagMaxHoursDaily: Time_Constraint
    {
        /// <summary>
        /// Field Weight_Percentage.
        /// </summary>
        private int weightPercentage;

        /// <summary>
        /// Field Activity_Tag.
        /// </summary>
        private string activityTag;
       
       /// <summary>
        /// Field Maximum_Hours_Daily.
        /// </summary>
        private int maximumHoursDaily;

      /// <summary> 
      /// Constructor of the class.
      /// </summary>
        public ConstraintTeachersActivityTagMaxHoursDaily()
        {
            // Every instance takes this type's tag from here, including the new one that import
            // returns.
            Tag_Constraint = DEFINE.Tag_ConstraintTeachersActivityTagMaxHoursDaily;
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
        /// Accesor for the field Activity_Tag.
        /// </summary>
        public string Activity_Tag
        {
            get { return activityTag; }
            set { activityTag = value; }
        }

       /// <summary>
        /// Accesor for the field Maximum_Hours_Daily.
        /// </summary>
        public int Maximum_Hours_Daily
        {
            get { return maximumHoursDaily; }
            set { maximumHoursDaily = value; }
        }

        /// <summary> 
        /// This method assigns constraint with parameter constraint.
        /// This method is useful when we want to copy data from another constraint.
        /// </summary> 
        /// <param name="aoObject">The constraint that we want to copy.</param>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintTeachersActivityTagMaxHoursDaily td;
            // Only weight, activity tag and daily maximum are copied. A wrong type throws
            // InvalidCastException, and null throws NullReferenceException when the first value is
            // read.
            td = (ConstraintTeachersActivityTagMaxHoursDaily)aoObject;
            Weight_Percentage = td.Weight_Percentage;
            Activity_Tag = td.Activity_Tag;
            Maximum_Hours_Daily = td.Maximum_Hours_Daily;
        }

        /// <summary> 
        /// This method generates a XML output of the constraint.
        /// </summary> 
        /// <returns>The XML output.</returns>
        public override string GenerateXML()
        {
            // The output order is opening tag, weight, activity tag, daily maximum, closing tag.
            // This constraint has no students element.
            return (string.Format("{0}{1}{2}{3}{4}",
                GenerateXML_ConstraintTeachersActivityTagMaxHoursDaily_Begin(),
                GenerateXML_ConstraintTeachersActivityTagMaxHoursDaily_Weight_Percentage(),
                GenerateXML_ConstraintTeachersActivityTagMaxHoursDaily_Activity_Tag(),
                GenerateXML_ConstraintTeachersActivityTagMaxHoursDaily_Maximum_Hours_Daily(),
                GenerateXML_ConstraintTeachersActivityTagMaxHoursDaily_End()
                ));
        }

        /// <summary> 
        /// This method imports a XML node describing a constraint.
        /// </summary>
        /// <param name="Node">The XML node.</param>
        /// <returns>The constraint.</returns>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            ConstraintTeachersActivityTagMaxHoursDaily td;
            
            // This shallow snapshot is taken before this instance is overwritten with the parsed
            // values.
            td = (ConstraintTeachersActivityTagMaxHoursDaily)MemberwiseClone();
            // A missing element throws NullReferenceException. Text that is not an int throws
            // FormatException, or OverflowException when out of range.
            Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersActivityTagMaxHoursDaily_Weight_Percentage).InnerText);
            Activity_Tag = Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersActivityTagMaxHoursDaily_Activity_Tag).InnerText;
            Maximum_Hours_Daily = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersActivityTagMaxHoursDaily_Maximum_Hours_Daily).InnerText);

            // The result is a new object holding the parsed values.
            ConstraintTeachersActivityTagMaxHoursDaily res = new ConstraintTeachersActivityTagMaxHoursDaily();
            res.AssigningObject(this);

            // This restores the instance, so importing does not change the object it was called
            // on, unless a read above has thrown.
            this.AssigningObject(td);
            return res;
        }

        /// <summary> 
        /// This method generates a XML output of the beginning of the constraint ConstraintTeachersActivityTagMaxHoursDaily.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintTeachersActivityTagMaxHoursDaily_Begin()
        {
            return (string.Format("\t<{0}>\n",
              DEFINE.Tag_ConstraintTeachersActivityTagMaxHoursDaily));
        }

        /// <summary> 
        /// This method generates a XML output of the ending of the constraint ConstraintTeachersActivityTagMaxHoursDaily.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintTeachersActivityTagMaxHoursDaily_End()
        {
            return (string.Format("\t</{0}>\n",
              DEFINE.Tag_ConstraintTeachersActivityTagMaxHoursDaily));
        }

        /// <summary> 
        /// This method generates a XML output of the Weight_Percentage field of the constraint ConstraintTeachersActivityTagMaxHoursDaily.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintTeachersActivityTagMaxHoursDaily_Weight_Percentage()
        {
            string weight_percentage = Weight_Percentage.ToString();
            return string.Format("\t\t<{0}>{1}</{0}>\n",
                DEFINE.Tag_ConstraintTeachersActivityTagMaxHoursDaily_Weight_Percentage,
                weight_percentage);
        }

        /// <summary> 
        /// This method generates a XML output of the Activity_Tag field of the constraint ConstraintTeachersActivityTagMaxHoursDaily.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintTeachersActivityTagMaxHoursDaily_Activity_Tag()
        {
            // Activity_Tag must be non-null here. It is escaped because it is free text, while the
            // two numbers need no escaping.
            string activity_tag = Activity_Tag.ToString();
            return string.Format("\t\t<{0}>{1}</{0}>\n",
                DEFINE.Tag_ConstraintTeachersActivityTagMaxHoursDaily_Activity_Tag,
                SecurityElement.Escape(activity_tag));
        }

        /// <summary> 
        /// This method generates a XML output of the Maximum_Hours_Daily field of the constraint ConstraintTeachersActivityTagMaxHoursDaily.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintTeachersActivityTagMaxHoursDaily_Maximum_Hours_Daily()
        {
            string maximum_hours_daily = Maximum_Hours_Daily.ToString();
            return string.Format("\t\t<{0}>{1}</{0}>\n",
                DEFINE.Tag_ConstraintTeachersActivityTagMaxHoursDaily_Maximum_Hours_Daily,
                maximum_hours_daily);
        }
    }
}
