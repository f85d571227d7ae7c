/*
 * Holds a time constraint made of a weight percentage, an activity tag string and a maximum number
 * of continuous hours, and writes and reads it as XML. GenerateXML joins the outer element with
 * three children. ImportFromXML returns a new instance built from a node while putting the called
 * instance back as it was. Both of those import steps go through AssigningObject to copy the
 * values.
 */
using System;

using TimeTableLinking.Globals;

using System.Xml;
using System.Security;

namespace TimeTableLinking.Objects.Time_Constraints
{
	public class ConstraintTeachersActivityTagMaxHoursContinuously : Time_Constraint 
    {
        /// <summary>
        /// Only these three fields are copied and serialized. Tag_Constraint comes from the
        /// constructor, not from AssigningObject.
        /// </summary>
        int weight_percentage;
        string activity_tag;
        int maximum_Hours_Continuously;
        
        public ConstraintTeachersActivityTagMaxHoursContinuously()
	    {
            Tag_Constraint = DEFINE.Tag_ConstraintTeachersActivityTagMaxHoursContinuously;
	    }

        public int Weight_Percentage
        {
            get { return weight_percentage; }
            set { weight_percentage = value; }
        }

        public string Activity_Tag
        {
            get { return activity_tag; }
            set { activity_tag = value; }
        }

        public int Maximum_Hours_Continuously
        {
            get { return maximum_Hours_Continuously; }
            set { maximum_Hours_Continuously = value; }
        }       
        
        public override void AssigningObject(AbstractObject aoObject)
        {
            // A cast to this exact type; passing another constraint throws InvalidCastException.
            ConstraintTeachersActivityTagMaxHoursContinuously obj = (ConstraintTeachersActivityTagMaxHoursContinuously)aoObject;

            this.Weight_Percentage = obj.Weight_Percentage;
            this.Activity_Tag = obj.Activity_Tag;
            this.Maximum_Hours_Continuously = obj.Maximum_Hours_Continuously;
        }

        public override string GenerateXML()
        {
            // For weight 100, tag Lab and maximum 3, this yields the opening line, then two-tab
            // lines holding 100, Lab and 3 inside their DEFINE element names, then the closing
            // line.
            return string.Format("{0}{1}{2}{3}{4}"
                               , GenerateXML_ConstraintTeachersActivityTagMaxHoursContinuously_Begin()
                               , GenerateXML_ConstraintTeachersActivityTagMaxHoursContinuously_Weight_Percentage()
                               , GenerateXML_ConstraintTeachersActivityTagMaxHoursContinuously_Activity_Tag()
                               , GenerateXML_ConstraintTeachersActivityTagMaxHoursContinuously_Maximum_Hours_Continuously()
                               , GenerateXML_ConstraintTeachersActivityTagMaxHoursContinuously_End());
        }

        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // Danh sach rang buoc da import  
            ConstraintTeachersActivityTagMaxHoursContinuously ConstraintTeachersActivityTagMaxHoursContinuously_backup = (ConstraintTeachersActivityTagMaxHoursContinuously)this.MemberwiseClone();

            //Backup danh sach rang buoc da import

            //Import data
            Weight_Percentage = System.Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersActivityTagMaxHoursContinuously_Weight_Percentage).InnerText);
            this.Activity_Tag = Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersActivityTagMaxHoursContinuously_Activity_Tag).InnerText;
            // Both integers go through Convert.ToInt32, which throws FormatException on empty or
            // non-numeric text and OverflowException outside Int32. A missing child throws on
            // InnerText. Any throw skips the restore, leaving this partly overwritten.
            Maximum_Hours_Continuously = System.Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersActivityTagMaxHoursContinuously_Maximum_Hours_Continuously).InnerText);

            // Tra ve ket qua
            ConstraintTeachersActivityTagMaxHoursContinuously ConstraintTeachersActivityTagMaxHoursContinuously_result = new ConstraintTeachersActivityTagMaxHoursContinuously();
            // Filling a separate object and then copying the backup into this lets callers import
            // through a template instance without changing it. The backup from MemberwiseClone is
            // shallow, which suffices for int and string fields.
            ConstraintTeachersActivityTagMaxHoursContinuously_result.AssigningObject(this);

            // Restore gia tri
            this.AssigningObject(ConstraintTeachersActivityTagMaxHoursContinuously_backup);

            return ConstraintTeachersActivityTagMaxHoursContinuously_result;
        }

        string GenerateXML_ConstraintTeachersActivityTagMaxHoursContinuously_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintTeachersActivityTagMaxHoursContinuously);
        }

        string GenerateXML_ConstraintTeachersActivityTagMaxHoursContinuously_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintTeachersActivityTagMaxHoursContinuously);
        }

        string GenerateXML_ConstraintTeachersActivityTagMaxHoursContinuously_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeachersActivityTagMaxHoursContinuously_Weight_Percentage, Weight_Percentage.ToString());
        }

        string GenerateXML_ConstraintTeachersActivityTagMaxHoursContinuously_Activity_Tag()
        {
            // Activity_Tag must be non-null since ToString runs on it. Escaping keeps a tag such
            // as A&B readable, written as A&amp;B.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeachersActivityTagMaxHoursContinuously_Activity_Tag, SecurityElement.Escape(Activity_Tag.ToString()));
        }

        string GenerateXML_ConstraintTeachersActivityTagMaxHoursContinuously_Maximum_Hours_Continuously()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeachersActivityTagMaxHoursContinuously_Maximum_Hours_Continuously, Maximum_Hours_Continuously.ToString());
        }
    }
}
