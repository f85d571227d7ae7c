using System;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{ 
    /// <summary> 
    /// This constraint ensures that the maximum hours continuously are respected.
    /// </summary>
    public class ConstraintStudentsSetActivityTagMaxHoursContinuously: Time_Constraint
    {
        /// <summary>
        /// Field Weight_Percentage.
        /// </summary>
        private int weightPercentage;
       
       /// <summary>
        /// Field Students.
        /// </summary>
        private string students;

       /// <summary>
        /// Field Activity_Tag.
        /// </summary>
        private string activityTag;
       
       /// <summary>
        /// Field Maximum_Hours_Continuously.
        /// </summary>
        private int maximumHoursContinuously;

      /// <summary> 
      /// Constructor of the class.
      /// </summary>
        public ConstraintStudentsSetActivityTagMaxHoursContinuously()
        {
            // Every instance gets this type's constraint tag here, including the new one
            // ImportFromXML returns, so AssigningObject never has to copy the tag.
            Tag_Constraint = DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursContinuously;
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
        /// Accesor for the field Students.
        /// </summary>
        public string Students
        {
            get { return students; }
            set { students = value; }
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
        /// Accesor for the field Maximum_Hours_Continuously.
        /// </summary>
        public int Maximum_Hours_Continuously
        {
            get { return maximumHoursContinuously; }
            set { maximumHoursContinuously = value; }
        }

        /// <summary> 
        /// This method assigns constraint with parameter constraint.
        /// This method is useful when we want to copy data from another constraint.
        /// </summary> 
        /// <param name="aoObject">The constraint that we want to copy.</param>
        public override void AssigningObject(AbstractObject aoObject)
        {
			ConstraintStudentsSetActivityTagMaxHoursContinuously ssh;
            // Only the four values are copied, not Tag_Constraint. A source of another type throws
            // InvalidCastException, and a null source throws NullReferenceException on the first
            // read.
            ssh = (ConstraintStudentsSetActivityTagMaxHoursContinuously)aoObject;
            Weight_Percentage = ssh.Weight_Percentage;
            Students = ssh.Students;
            Activity_Tag = ssh.Activity_Tag;
            Maximum_Hours_Continuously = ssh.Maximum_Hours_Continuously;
        }

        /// <summary> 
        /// This method generates a XML output of the constraint.
        /// </summary> 
        /// <returns>The XML output.</returns>
        public override string GenerateXML()
        {
            // The fragments are written in a fixed order: opening tag, weight, students, activity
            // tag, maximum, closing tag. Import looks children up by tag name, so it does not
            // depend on this order.
            return (string.Format("{0}{1}{2}{3}{4}{5}",
                GenerateXML_ConstraintStudentsSetActivityTagMaxHoursContinuously_Begin(),
                GenerateXML_ConstraintStudentsSetActivityTagMaxHoursContinuously_Weight_Percentage(),
                GenerateXML_ConstraintStudentsSetActivityTagMaxHoursContinuously_Students(),
                GenerateXML_ConstraintStudentsSetActivityTagMaxHoursContinuously_Activity_Tag(),
                GenerateXML_ConstraintStudentsSetActivityTagMaxHoursContinuously_Maximum_Hours_Continuously(),
                GenerateXML_ConstraintStudentsSetActivityTagMaxHoursContinuously_End()
                ));
        }

        /// <summary> 
        /// This method imports a XML node describing a constraint.
        /// </summary>
        /// <param name="Node">The XML node.</param>
        /// <returns>The constraint.</returns>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
			ConstraintStudentsSetActivityTagMaxHoursContinuously ssh;
            
            // This shallow snapshot of the current values is taken before the lines below
            // overwrite this instance with the parsed ones.
            ssh = (ConstraintStudentsSetActivityTagMaxHoursContinuously)MemberwiseClone();
            // A missing child makes SelectSingleNode return null, which throws
            // NullReferenceException. Text that is not a number throws FormatException, and a
            // value beyond the int range throws OverflowException.
            Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursContinuously_Weight_Percentage).InnerText);
            Students = Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursContinuously_Students).InnerText;
            Activity_Tag = Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursContinuously_Activity_Tag).InnerText;
            Maximum_Hours_Continuously = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursContinuously_Maximum_Hours_Continuously).InnerText);

            // The parsed values go into a new instance, so the caller gets a separate object.
            ConstraintStudentsSetActivityTagMaxHoursContinuously res = new ConstraintStudentsSetActivityTagMaxHoursContinuously();
            res.AssigningObject(this);

            // This puts the instance back to its state before the import. If any read above
            // throws, this step is skipped and the fields already read stay overwritten.
            this.AssigningObject(ssh);
            return res;
        }

        /// <summary> 
        /// This method generates a XML output of the beginning of the constraint ConstraintStudentsSetActivityTagMaxHoursContinuously.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintStudentsSetActivityTagMaxHoursContinuously_Begin()
        {
            // Opening and closing tags use one tab and field lines use two, so each field is
            // indented under its constraint.
            return (string.Format("\t<{0}>\n",
              DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursContinuously));
        }

        /// <summary> 
        /// This method generates a XML output of the ending of the constraint ConstraintStudentsSetActivityTagMaxHoursContinuously.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintStudentsSetActivityTagMaxHoursContinuously_End()
        {
            return (string.Format("\t</{0}>\n",
              DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursContinuously));
        }

        /// <summary> 
        /// This method generates a XML output of the Weight_Percentage field of the constraint ConstraintStudentsSetActivityTagMaxHoursContinuously.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintStudentsSetActivityTagMaxHoursContinuously_Weight_Percentage()
        {
            string weight_percentage = Weight_Percentage.ToString();
            return string.Format("\t\t<{0}>{1}</{0}>\n",
                DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursContinuously_Weight_Percentage,
                weight_percentage);
        }

        /// <summary> 
        /// This method generates a XML output of the Students field of the constraint ConstraintStudentsSetActivityTagMaxHoursContinuously.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintStudentsSetActivityTagMaxHoursContinuously_Students()
        {
            // Students must be set before output, because a null value throws
            // NullReferenceException here. Escaping keeps characters such as & and < from breaking
            // the XML.
            string students = Students.ToString();
            return string.Format("\t\t<{0}>{1}</{0}>\n",
                DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursContinuously_Students,
                SecurityElement.Escape(students));
        }

        /// <summary> 
        /// This method generates a XML output of the Activity_Tag field of the constraint ConstraintStudentsSetActivityTagMaxHoursContinuously.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintStudentsSetActivityTagMaxHoursContinuously_Activity_Tag()
        {
            string act_tag = Activity_Tag.ToString();
            return string.Format("\t\t<{0}>{1}</{0}>\n",
                DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursContinuously_Activity_Tag,
                SecurityElement.Escape(act_tag));
        }

        /// <summary> 
        /// This method generates a XML output of the Maximum_Hours_Continuously field of the constraint ConstraintStudentsSetActivityTagMaxHoursContinuously.
        /// </summary> 
        /// <returns>The XML output.</returns>
        private string GenerateXML_ConstraintStudentsSetActivityTagMaxHoursContinuously_Maximum_Hours_Continuously()
        {
            string maximum_hours_continuously = Maximum_Hours_Continuously.ToString();
            return string.Format("\t\t<{0}>{1}</{0}>\n",
                DEFINE.Tag_ConstraintStudentsSetActivityTagMaxHoursContinuously_Maximum_Hours_Continuously,
                maximum_hours_continuously);
        }
    }
}
