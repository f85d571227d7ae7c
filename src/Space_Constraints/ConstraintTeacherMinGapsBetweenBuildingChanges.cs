/*
 * Models one space constraint naming a teacher, a weight percentage and a minimum gap count
 * between building changes, with conversion to XML and back. GenerateXML writes the constraint
 * element with its three children in order. ImportFromXML builds and returns a separate object
 * from those children, and AssigningObject copies the three values between instances. Import uses
 * AssigningObject twice, once to fill its result and once to undo its own temporary changes to the
 * called instance.
 */
using System;

using TimeTableLinking.Globals;

using System.Xml;
using System.Security;

namespace TimeTableLinking.Objects.Space_Constraints
{
	public class ConstraintTeacherMinGapsBetweenBuildingChanges : Space_Constraint 
    {
        int weight_percentage;
        string teacher;
        int min_Gaps_Between_Building_Changes;

        public ConstraintTeacherMinGapsBetweenBuildingChanges()
	    {
            // Sets the tag the outer element is written with. Import creates its result through
            // this constructor, so the returned object carries the tag too.
            Tag_Constraint = DEFINE.Tag_ConstraintTeacherMinGapsBetweenBuildingChanges;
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

        public int Min_Gaps_Between_Building_Changes
        {
            get { return min_Gaps_Between_Building_Changes; }
            set { min_Gaps_Between_Building_Changes = value; }
        }

        public override void AssigningObject(AbstractObject aoObject)
        {
            // Throws InvalidCastException if aoObject is not this constraint type. Only the three
            // values below are copied, so base-class state such as Tag_Constraint stays as it was.
            ConstraintTeacherMinGapsBetweenBuildingChanges obj = (ConstraintTeacherMinGapsBetweenBuildingChanges)aoObject;

            this.Weight_Percentage = obj.Weight_Percentage;
            this.Teacher = obj.Teacher;
            this.Min_Gaps_Between_Building_Changes = obj.Min_Gaps_Between_Building_Changes;
        }

        public override string GenerateXML()
        {
            return string.Format("{0}{1}{2}{3}{4}"
                               , GenerateXML_ConstraintTeacherMinGapsBetweenBuildingChanges_Begin()
                               , GenerateXML_ConstraintTeacherMinGapsBetweenBuildingChanges_Weight_Percentage()
                               , GenerateXML_ConstraintTeacherMinGapsBetweenBuildingChanges_Teacher()
                               , GenerateXML_ConstraintTeacherMinGapsBetweenBuildingChanges_Min_Gaps_Between_Building_Changes()
                               , GenerateXML_ConstraintTeacherMinGapsBetweenBuildingChanges_End());
        }

        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // Danh sach rang buoc da import   .
            ConstraintTeacherMinGapsBetweenBuildingChanges ConstraintTeacherMinGapsBetweenBuildingChanges_backup = (ConstraintTeacherMinGapsBetweenBuildingChanges)this.MemberwiseClone();

            //Backup danh sach rang buoc da import

            //Import data
            Weight_Percentage = System.Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMinGapsBetweenBuildingChanges_Weight_Percentage).InnerText);
            this.Teacher = Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMinGapsBetweenBuildingChanges_Teacher).InnerText;
            // Integer text must parse as Int32: empty or non-numeric text throws FormatException,
            // and out-of-range digits throw OverflowException. A missing child leaves a null node,
            // and InnerText throws. On any throw the restore is not reached, and this keeps the
            // values already assigned.
            Min_Gaps_Between_Building_Changes = System.Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMinGapsBetweenBuildingChanges_Min_Gaps_Between_Building_Changes).InnerText);

            // Tra ve ket qua
            ConstraintTeacherMinGapsBetweenBuildingChanges ConstraintTeacherMinGapsBetweenBuildingChanges_result = new ConstraintTeacherMinGapsBetweenBuildingChanges();
            // The result is filled from the values just imported before the backup is written
            // back. For a node with min gaps 2 and a called instance holding 0, the result holds 2
            // and this holds 0 again.
            ConstraintTeacherMinGapsBetweenBuildingChanges_result.AssigningObject(this);

            // Restore gia tri
            this.AssigningObject(ConstraintTeacherMinGapsBetweenBuildingChanges_backup);

            return ConstraintTeacherMinGapsBetweenBuildingChanges_result;
        }

        string GenerateXML_ConstraintTeacherMinGapsBetweenBuildingChanges_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintTeacherMinGapsBetweenBuildingChanges);
        }

        string GenerateXML_ConstraintTeacherMinGapsBetweenBuildingChanges_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintTeacherMinGapsBetweenBuildingChanges);
        }

        string GenerateXML_ConstraintTeacherMinGapsBetweenBuildingChanges_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMinGapsBetweenBuildingChanges_Weight_Percentage, Weight_Percentage.ToString());
        }

        string GenerateXML_ConstraintTeacherMinGapsBetweenBuildingChanges_Teacher()
        {
            // Teacher must be non-null because ToString is called on it. SecurityElement.Escape
            // turns characters such as < and & into entities so the text survives parsing.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMinGapsBetweenBuildingChanges_Teacher, SecurityElement.Escape(Teacher.ToString()));
        }

        string GenerateXML_ConstraintTeacherMinGapsBetweenBuildingChanges_Min_Gaps_Between_Building_Changes()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMinGapsBetweenBuildingChanges_Min_Gaps_Between_Building_Changes, Min_Gaps_Between_Building_Changes.ToString());
        }

    }
}
