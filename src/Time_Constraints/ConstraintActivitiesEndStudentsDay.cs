/*
 * Holds a weight percentage and four strings (teacher, subject, students and activity tag) for one
 * time constraint, and converts them to XML and back. GenerateXML writes the outer element and
 * five children. ImportFromXML reads the five children into a new instance, then restores the
 * called instance from a shallow backup. AssigningObject copies the five values for both of those
 * steps.
 */
using System;

using TimeTableLinking.Globals;

using System.Xml;
using System.Security;

namespace TimeTableLinking.Objects.Time_Constraints
{
	public class ConstraintActivitiesEndStudentsDay : Time_Constraint 
    {
        /// <summary>
        /// The five fields are the complete state copied by AssigningObject and written and read by
        /// the XML methods. Keep all three methods in step when adding a field.
        /// </summary>
        int weight_percentage;
        string teacher;
        string subject;
        string students;
        string activity_tag;
        
        public ConstraintActivitiesEndStudentsDay()
	    {
            // The tag is set per instance so each constraint type writes its own element name.
            // Import's result gets it from this constructor.
            Tag_Constraint = DEFINE.Tag_ConstraintActivitiesEndStudentsDay;
	    }

        public int Weight_Percentage
        {
            get { return weight_percentage; }
            set { weight_percentage = value; }
        }

        public string Teacher
        {
            get { return teacher; }
            set { teacher = value; }
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public string Students
        {
            get { return students; }
            set { students = value; }
        }

        public string Activity_Tag
        {
            get { return activity_tag; }
            set { activity_tag = value; }
        }
        
        public override void AssigningObject(AbstractObject aoObject)
        {
            // InvalidCastException is thrown if aoObject is a different subtype.
            ConstraintActivitiesEndStudentsDay obj = (ConstraintActivitiesEndStudentsDay)aoObject;

            this.Weight_Percentage = obj.Weight_Percentage;
            this.Teacher = obj.Teacher;
            this.Subject = obj.Subject;
            this.Students = obj.Students;
            this.Activity_Tag = obj.Activity_Tag;
        }

        public override string GenerateXML()
        {
            // Children are written as weight, teacher, students, subject, activity tag, not in
            // field order. ImportFromXML looks each one up by name, so the order here does not
            // affect reading back.
            return string.Format("{0}{1}{2}{3}{4}{5}{6}"
                               , GenerateXML_ConstraintActivitiesEndStudentsDay_Begin()
                               , GenerateXML_ConstraintActivitiesEndStudentsDay_Weight_Percentage()
                               , GenerateXML_ConstraintActivitiesEndStudentsDay_Teacher()
                               , GenerateXML_ConstraintActivitiesEndStudentsDay_Students()
                               , GenerateXML_ConstraintActivitiesEndStudentsDay_Subject()
                               , GenerateXML_ConstraintActivitiesEndStudentsDay_Activity_Tag()
                               , GenerateXML_ConstraintActivitiesEndStudentsDay_End());
        }

        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // Danh sach rang buoc da import   .
            ConstraintActivitiesEndStudentsDay ConstraintActivitiesEndStudentsDay_backup = (ConstraintActivitiesEndStudentsDay)this.MemberwiseClone();

            //Backup danh sach rang buoc da import

            //Import data
            Weight_Percentage = System.Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintActivitiesEndStudentsDay_Weight_Percentage).InnerText);
            this.Teacher = Node.SelectSingleNode(DEFINE.Tag_ConstraintActivitiesEndStudentsDay_Teacher).InnerText;
            this.Subject = Node.SelectSingleNode(DEFINE.Tag_ConstraintActivitiesEndStudentsDay_Subject).InnerText;
            Students = Node.SelectSingleNode(DEFINE.Tag_ConstraintActivitiesEndStudentsDay_Students).InnerText;
            // A missing child makes SelectSingleNode return null and InnerText throw, and
            // non-numeric or empty weight text makes Convert.ToInt32 throw. Either way the restore
            // below never runs, and this keeps the values assigned before the failure.
            this.Activity_Tag = Node.SelectSingleNode(DEFINE.Tag_ConstraintActivitiesEndStudentsDay_Activity_Tag).InnerText;

            // Tra ve ket qua
            ConstraintActivitiesEndStudentsDay ConstraintActivitiesEndStudentsDay_result = new ConstraintActivitiesEndStudentsDay();
            // The fresh result takes the imported values, then the backup is copied back into
            // this. For example, a node with teacher T2, read by an instance holding T1, returns a
            // constraint with T2 while this keeps T1.
            ConstraintActivitiesEndStudentsDay_result.AssigningObject(this);

            // Restore gia tri
            this.AssigningObject(ConstraintActivitiesEndStudentsDay_backup);

            return ConstraintActivitiesEndStudentsDay_result;
        }

        string GenerateXML_ConstraintActivitiesEndStudentsDay_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintActivitiesEndStudentsDay);
        }

        string GenerateXML_ConstraintActivitiesEndStudentsDay_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintActivitiesEndStudentsDay);
        }

        string GenerateXML_ConstraintActivitiesEndStudentsDay_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivitiesEndStudentsDay_Weight_Percentage, Weight_Percentage.ToString());
        }

        string GenerateXML_ConstraintActivitiesEndStudentsDay_Teacher()
        {
            // Each of the four string values has ToString called on it here and in the next three
            // methods, so a null one makes GenerateXML throw NullReferenceException.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivitiesEndStudentsDay_Teacher, SecurityElement.Escape(Teacher.ToString()));
        }

        string GenerateXML_ConstraintActivitiesEndStudentsDay_Students()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivitiesEndStudentsDay_Students, SecurityElement.Escape(Students.ToString()));
        }

        string GenerateXML_ConstraintActivitiesEndStudentsDay_Subject()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivitiesEndStudentsDay_Subject, SecurityElement.Escape(Subject.ToString()));
        }

        string GenerateXML_ConstraintActivitiesEndStudentsDay_Activity_Tag()
        {
            // Values are escaped, so a value containing "<" or "&" reads back unchanged.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivitiesEndStudentsDay_Activity_Tag, SecurityElement.Escape(Activity_Tag.ToString()));
        }

    }
}
