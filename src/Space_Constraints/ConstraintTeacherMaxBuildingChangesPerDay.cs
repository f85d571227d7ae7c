/*
 * Stores a space constraint that limits how many times one named teacher changes building per day,
 * with a weight percentage, and converts it to and from XML. GenerateXML joins a begin tag, three
 * child elements and an end tag, using the tag names from DEFINE. ImportFromXML parses the same
 * children and returns them as a fresh object, leaving the called instance with the values it had
 * before. AssigningObject does the field copying in both directions.
 */
using System;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Space_Constraints
{
    public class ConstraintTeacherMaxBuildingChangesPerDay : Space_Constraint
    {
        private int __weight_percentage;
        private string __teacher;
        private int __max_building_changes_per_day;

        public ConstraintTeacherMaxBuildingChangesPerDay()
        {
            Tag_Constraint = DEFINE.Tag_ConstraintTeacherMaxBuildingChangesPerDay;
        }

        public int Weight_Percentage
        { get { return __weight_percentage; } set { __weight_percentage = value; } }
        public string Teacher
        { get { return __teacher; } set { __teacher = value; } }
        public int Max_Building_Changes_Per_Day
        { get { return __max_building_changes_per_day; } set { __max_building_changes_per_day = value; } }

        /// <summary>
        /// Copies the weight, teacher and limit from aoObject. The cast fails for any other type.
        /// Teacher is a string, so sharing the reference is harmless.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintTeacherMaxBuildingChangesPerDay tempObject = (ConstraintTeacherMaxBuildingChangesPerDay)aoObject;
            Weight_Percentage = tempObject.Weight_Percentage;
            Teacher = tempObject.Teacher;
            Max_Building_Changes_Per_Day = tempObject.Max_Building_Changes_Per_Day;
        }

        public override string GenerateXML()
        {
            return string.Format("{0}{1}{2}{3}{4}",
                GenerateXML_ConstraintTeacherMaxBuildingChangesPerDay_Begin(),
                GenerateXML_ConstraintTeacherMaxBuildingChangesPerDay_Weight_Percentage(),
                GenerateXML_ConstraintTeacherMaxBuildingChangesPerDay_Teacher(),
                GenerateXML_ConstraintTeacherMaxBuildingChangesPerDay_Max_Building_Changes_Per_Day(),
                GenerateXML_ConstraintTeacherMaxBuildingChangesPerDay_End());
        }
        /// <summary>
        /// Children are found by name, not position, so their order in the input does not matter.
        /// The output of GenerateXML is accepted back unchanged.
        /// </summary>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // This shallow snapshot lets the parse go through this instance's setters and then be
            // reversed by AssigningObject(obCurrentObject). An exception from a missing child or a
            // non-integer text skips that reversal.
            ConstraintTeacherMaxBuildingChangesPerDay obCurrentObject = (ConstraintTeacherMaxBuildingChangesPerDay)this.MemberwiseClone();

            Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMaxBuildingChangesPerDay_Weight_Percentage).InnerText);
            // Taken as raw InnerText with no trimming, so any whitespace inside the element
            // becomes part of the name. InnerText is already unescaped, so "A&amp;B" in the file
            // reads back as "A&B".
            Teacher = Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMaxBuildingChangesPerDay_Teacher).InnerText;
            Max_Building_Changes_Per_Day = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMaxBuildingChangesPerDay_Max_Building_Changes_Per_Day).InnerText);

            ConstraintTeacherMaxBuildingChangesPerDay obNewObject = new ConstraintTeacherMaxBuildingChangesPerDay();
            obNewObject.AssigningObject(this);
            AssigningObject(obCurrentObject);

            return obNewObject;
        }

        private string GenerateXML_ConstraintTeacherMaxBuildingChangesPerDay_Begin() { return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintTeacherMaxBuildingChangesPerDay); }
        private string GenerateXML_ConstraintTeacherMaxBuildingChangesPerDay_End() { return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxBuildingChangesPerDay); }

        private string GenerateXML_ConstraintTeacherMaxBuildingChangesPerDay_Weight_Percentage()
        { return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxBuildingChangesPerDay_Weight_Percentage, Weight_Percentage.ToString()); }
        /// <summary>
        /// SecurityElement.Escape replaces the characters &lt;, &gt;, &amp;, " and ' with entities,
        /// so "A&amp;B" is written as "A&amp;amp;B". A null Teacher throws at ToString before
        /// escaping.
        /// </summary>
        private string GenerateXML_ConstraintTeacherMaxBuildingChangesPerDay_Teacher()
        { return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxBuildingChangesPerDay_Teacher, SecurityElement.Escape(Teacher.ToString())); }
        private string GenerateXML_ConstraintTeacherMaxBuildingChangesPerDay_Max_Building_Changes_Per_Day()
        { return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxBuildingChangesPerDay_Max_Building_Changes_Per_Day, Max_Building_Changes_Per_Day.ToString()); }
    }
}
