/*
 * Stores a students-wide space constraint as two integers, a weight percentage and a per-day limit
 * on building changes, and converts it to and from XML. GenerateXML writes one tab-indented
 * element with a child per field, and ImportFromXML reads those children back into a new instance.
 * Both ends use the tag names from DEFINE, so changing a tag there changes what is written and
 * what is accepted.
 */
using System;
using System.Xml;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Space_Constraints
{
    public class ConstraintStudentsMaxBuildingChangesPerDay : Space_Constraint
    {
        private int __weight_percentage;
        private int __max_building_changes_per_day;

        public ConstraintStudentsMaxBuildingChangesPerDay()
        {
            Tag_Constraint = DEFINE.Tag_ConstraintStudentsMaxBuildingChangesPerDay;
        }

        public int Weight_Percentage
        { get { return __weight_percentage; } set { __weight_percentage = value; } }
        public int Max_Building_Changes_Per_Day
        { get { return __max_building_changes_per_day; } set { __max_building_changes_per_day = value; } }

        /// <summary>
        /// Copies both integers from aoObject. The cast throws InvalidCastException for any other
        /// constraint type. Tag_Constraint is not copied because each constructor already sets it.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintStudentsMaxBuildingChangesPerDay tempObject = (ConstraintStudentsMaxBuildingChangesPerDay)aoObject;
            Weight_Percentage = tempObject.Weight_Percentage;
            Max_Building_Changes_Per_Day = tempObject.Max_Building_Changes_Per_Day;
        }

        /// <summary>
        /// Example: weight 95 and limit 3 give the opening tag on a line indented by one tab, then
        /// two child lines indented by two tabs holding 95 and 3, then the closing tag.
        /// </summary>
        public override string GenerateXML()
        {
            return string.Format("{0}{1}{2}{3}",
                GenerateXML_ConstraintStudentsMaxBuildingChangesPerDay_Begin(),
                GenerateXML_ConstraintStudentsMaxBuildingChangesPerDay_Weight_Percentage(),
                GenerateXML_ConstraintStudentsMaxBuildingChangesPerDay_Max_Building_Changes_Per_Day(),
                GenerateXML_ConstraintStudentsMaxBuildingChangesPerDay_End());
        }
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // The values are parsed into this instance through its setters, copied into
            // obNewObject, and then undone from this shallow snapshot. If a child is missing
            // (SelectSingleNode returns null) or is not an integer, the exception fires before the
            // restore, and this keeps any fields already overwritten.
            ConstraintStudentsMaxBuildingChangesPerDay obCurrentObject = (ConstraintStudentsMaxBuildingChangesPerDay)this.MemberwiseClone();

            Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsMaxBuildingChangesPerDay_Weight_Percentage).InnerText);
            Max_Building_Changes_Per_Day = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsMaxBuildingChangesPerDay_Max_Building_Changes_Per_Day).InnerText);

            ConstraintStudentsMaxBuildingChangesPerDay obNewObject = new ConstraintStudentsMaxBuildingChangesPerDay();
            obNewObject.AssigningObject(this);
            AssigningObject(obCurrentObject);

            return obNewObject;
        }

        private string GenerateXML_ConstraintStudentsMaxBuildingChangesPerDay_Begin() { return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintStudentsMaxBuildingChangesPerDay); }
        private string GenerateXML_ConstraintStudentsMaxBuildingChangesPerDay_End() { return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintStudentsMaxBuildingChangesPerDay); }

        private string GenerateXML_ConstraintStudentsMaxBuildingChangesPerDay_Weight_Percentage()
        { return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsMaxBuildingChangesPerDay_Weight_Percentage, Weight_Percentage.ToString()); }
        private string GenerateXML_ConstraintStudentsMaxBuildingChangesPerDay_Max_Building_Changes_Per_Day()
        { return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsMaxBuildingChangesPerDay_Max_Building_Changes_Per_Day, Max_Building_Changes_Per_Day.ToString()); }
    }
}
