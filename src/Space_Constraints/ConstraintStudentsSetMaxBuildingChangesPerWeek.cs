/*
 * Stores a weight percentage, a students string and a weekly limit on building changes, and
 * converts them to and from an XML element whose tag the constructor sets. GenerateXML writes the
 * begin tag, the weight, students and limit elements, then the end tag. ImportFromXML parses a
 * node into a fresh object and restores the calling instance afterwards, so the caller keeps its
 * own values.
 */
using System;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Space_Constraints
{
    public class ConstraintStudentsSetMaxBuildingChangesPerWeek : Space_Constraint
    {
        /// <summary>
        /// Setting Tag_Constraint here gives each new instance, including each ImportFromXML
        /// result, the right element tag.
        /// </summary>
        public ConstraintStudentsSetMaxBuildingChangesPerWeek()
		{
			this.Tag_Constraint = DEFINE.Tag_ConstraintStudentsSetMaxBuildingChangesPerWeek;

		}

        public int Weight_Percentage { get; set; }
        public string Students { get; set; }
        public int Max_Building_Changes_Per_Week { get; set; }

		/// <summary>
		/// Copies all three values; Students is a string, so both objects hold the same text.
		/// Passing another constraint type throws InvalidCastException at the cast.
		/// </summary>
		public override void AssigningObject (AbstractObject aoObject)
		{
			ConstraintStudentsSetMaxBuildingChangesPerWeek cStudentsSetMaxBuildingChangesPerWeek = (ConstraintStudentsSetMaxBuildingChangesPerWeek)aoObject;
            Weight_Percentage = cStudentsSetMaxBuildingChangesPerWeek.Weight_Percentage;
            Students = cStudentsSetMaxBuildingChangesPerWeek.Students;
            Max_Building_Changes_Per_Week = cStudentsSetMaxBuildingChangesPerWeek.Max_Building_Changes_Per_Week;
		}


		public override string GenerateXML()
		{
            return string.Format("{0}{1}{2}{3}{4}", GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerWeek_Begin(), GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerWeek_Weight_Percentage(),
               GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerWeek_Students(), GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerWeek_Max_Building_Changes_Per_Week(),
				GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerWeek_End());

		}

		public override AbstractObject ImportFromXML (XmlNode Node)
		{
            // Keeps the current values so they can be put back after parsing has overwritten them.
            ConstraintStudentsSetMaxBuildingChangesPerWeek Clone = (ConstraintStudentsSetMaxBuildingChangesPerWeek)this.MemberwiseClone();
			
            Weight_Percentage = Convert.ToInt32((Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMaxBuildingChangesPerWeek_Weight_Percentage)).InnerText);
            // InnerText undoes the escaping applied on write, so a name such as "A&B" reads back
            // as written. A missing Students tag throws.
            Students = (Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMaxBuildingChangesPerWeek_Students)).InnerText;
            Max_Building_Changes_Per_Week = Convert.ToInt32((Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMaxBuildingChangesPerWeek_Max_Building_Changes_Per_Week)).InnerText);
           
			// Result takes the parsed values, and then this gets its saved values back from Clone.
			ConstraintStudentsSetMaxBuildingChangesPerWeek Result = new ConstraintStudentsSetMaxBuildingChangesPerWeek();
			Result.AssigningObject(this);
			this.AssigningObject(Clone);
			return Result;
		}


		private string GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerWeek_Begin ()
		{
			return string.Format("\t<{0}>\n",
				DEFINE.Tag_ConstraintStudentsSetMaxBuildingChangesPerWeek);
		}

		private string GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerWeek_End ()
		{
			return string.Format("\t</{0}>\n",
				DEFINE.Tag_ConstraintStudentsSetMaxBuildingChangesPerWeek);
		}


        private string GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerWeek_Weight_Percentage()
		{
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxBuildingChangesPerWeek_Weight_Percentage, Weight_Percentage.ToString());
		}

        private string GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerWeek_Students()
		{
            // Students is escaped, so a name containing '<' or '&' reads back unchanged; a null
            // Students throws.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxBuildingChangesPerWeek_Students, SecurityElement.Escape(Students.ToString()));
		}

        private string GenerateXML_ConstraintStudentsSetMaxBuildingChangesPerWeek_Max_Building_Changes_Per_Week()
		{
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxBuildingChangesPerWeek_Max_Building_Changes_Per_Week, Max_Building_Changes_Per_Week.ToString());
		}

    }
}
