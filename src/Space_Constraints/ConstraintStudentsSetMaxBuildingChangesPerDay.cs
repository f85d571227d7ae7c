/*
 * Keeps one space constraint, a students set with a weight percentage and a maximum count of
 * building changes per day, and turns it into XML and back. The constructor stamps Tag_Constraint,
 * and GenerateXML joins an outer element and three children. ImportFromXML reads the children into
 * a new instance and leaves the called one unchanged. Both the import result and the restore step
 * rely on AssigningObject, which copies the three values.
 */
using System;

using TimeTableLinking.Globals;

using System.Xml;
using System.Security;

namespace TimeTableLinking.Objects.Space_Constraints
{
	public class ConstraintStudentsSetMaxBuildingChangesPerDay : Space_Constraint 
    {
        /// <summary>
        /// These three fields are all that AssigningObject copies, GenerateXML writes and
        /// ImportFromXML reads. A field added to one of the three methods but not the others is
        /// lost on copy or round trip.
        /// </summary>
        int weight_percentage;
        string students;
        int max_Building_Changes_Per_Day;
        
        public ConstraintStudentsSetMaxBuildingChangesPerDay()
	    {
            // Every instance, including each one ImportFromXML returns, gets its element tag here.
            Tag_Constraint = DEFINE.Tag_ConstraintStudentsSetMaxBuildingChangesPerDay;
	    }

        public int Weight_Percentage
        {
            get { return weight_percentage; }
            set { weight_percentage = value; }
        }

        public string Students
        {
            get { return students; }
            set { students = value; }
        }

        public int Max_Building_Changes_Per_Day
        {
            get { return max_Building_Changes_Per_Day; }
            set { max_Building_Changes_Per_Day = value; }
        }

        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintStudentsSetMaxBuildingChangesPerDay obj = (ConstraintStudentsSetMaxBuildingChangesPerDay)aoObject;

            this.Weight_Percentage = obj.Weight_Percentage;
            this.Students = obj.Students;
            this.Max_Building_Changes_Per_Day = obj.Max_Building_Changes_Per_Day;
        }

        public override string GenerateXML()
        {
            return string.Format("{0}{1}{2}{3}{4}"
                               , GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerDay_Begin()
                               , GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerDay_Weight_Percentage()
                               , GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerDay_Students()
                               , GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerDay_Max_Building_Changes_Per_Day()
                               , GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerDay_End());
        }

        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // Danh sach rang buoc da import   .
            ConstraintStudentsSetMaxBuildingChangesPerDay ConstraintStudentsSetMaxBuildingChangesPerDay_backup = (ConstraintStudentsSetMaxBuildingChangesPerDay)this.MemberwiseClone();

            //Backup danh sach rang buoc da import

            //Import data
            Weight_Percentage = System.Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMaxBuildingChangesPerDay_Weight_Percentage).InnerText);
            Students = Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMaxBuildingChangesPerDay_Students).InnerText;
            // Convert.ToInt32 throws FormatException for empty or non-numeric text and
            // OverflowException beyond the Int32 range. A missing child gives a null node whose
            // InnerText throws. In either case the restore below is skipped, so this keeps
            // whatever was assigned so far.
            Max_Building_Changes_Per_Day = System.Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMaxBuildingChangesPerDay_Max_Building_Changes_Per_Day).InnerText);

            // Tra ve ket qua
            ConstraintStudentsSetMaxBuildingChangesPerDay ConstraintStudentsSetMaxBuildingChangesPerDay_result = new ConstraintStudentsSetMaxBuildingChangesPerDay();
            // Copying into a fresh object before restoring lets the method return new data yet
            // hand the caller's instance back unchanged. With a backup weight of 100 and element
            // text 80, the result holds 80 and this returns to 100.
            ConstraintStudentsSetMaxBuildingChangesPerDay_result.AssigningObject(this);

            // Restore gia tri
            this.AssigningObject(ConstraintStudentsSetMaxBuildingChangesPerDay_backup);

            return ConstraintStudentsSetMaxBuildingChangesPerDay_result;
        }

        string GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerDay_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxBuildingChangesPerDay);
        }

        string GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerDay_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxBuildingChangesPerDay);
        }

        string GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerDay_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxBuildingChangesPerDay_Weight_Percentage, Weight_Percentage.ToString());
        }

        string GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerDay_Students()
        {
            // Students must be non-null because ToString is called on it. Escaping turns 1 & 2
            // into 1 &amp; 2, which InnerText reads back as 1 & 2.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxBuildingChangesPerDay_Students, SecurityElement.Escape(Students.ToString()));
        }

        string GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerDay_Max_Building_Changes_Per_Day()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxBuildingChangesPerDay_Max_Building_Changes_Per_Day, Max_Building_Changes_Per_Day.ToString());
        }
    }
}
