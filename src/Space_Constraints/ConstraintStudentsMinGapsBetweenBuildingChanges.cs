/*
 * Stores a weight percentage and a minimum gap count between building changes, and converts them
 * to and from an XML element whose tag the constructor sets. GenerateXML writes the begin tag, the
 * two value elements and the end tag, in that order. ImportFromXML parses a node into a new object
 * and leaves the instance it is called on with its earlier values.
 */
using System;
using System.Xml;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Space_Constraints
{
    public class ConstraintStudentsMinGapsBetweenBuildingChanges : Space_Constraint
    {
        /// <summary>
        /// Tag_Constraint is set here, so every instance carries its element tag, including the one
        /// ImportFromXML returns.
        /// </summary>
        public ConstraintStudentsMinGapsBetweenBuildingChanges()
		{
			this.Tag_Constraint = DEFINE.Tag_ConstraintStudentsMinGapsBetweenBuildingChanges;

		}

        public int Weight_Percentage { get; set; }
        public int Min_Gaps_Between_Building_Changes { get; set; }

		/// <summary>
		/// Copies both values; the cast throws InvalidCastException for any other constraint type.
		/// </summary>
		public override void AssigningObject (AbstractObject aoObject)
		{
			ConstraintStudentsMinGapsBetweenBuildingChanges cStudentsMinGapsBetweenBuildingChanges = (ConstraintStudentsMinGapsBetweenBuildingChanges)aoObject;
            Weight_Percentage = cStudentsMinGapsBetweenBuildingChanges.Weight_Percentage;
            Min_Gaps_Between_Building_Changes = cStudentsMinGapsBetweenBuildingChanges.Min_Gaps_Between_Building_Changes;
           
		}


		public override string GenerateXML()
		{
            return string.Format("{0}{1}{2}{3}", GenerateXML_ConstraintStudentsMinGapsBetweenBuildingChanges_Begin(), GenerateXML_ConstraintStudentsMinGapsBetweenBuildingChanges_Weight_Percentage(),
               GenerateXML_ConstraintStudentsMinGapsBetweenBuildingChanges_Min_Gaps_Between_Building_Changes(), GenerateXML_ConstraintStudentsMinGapsBetweenBuildingChanges_End());

		}

		public override AbstractObject ImportFromXML (XmlNode Node)
		{
            // The shallow copy saves the current values. The fields are then overwritten with
            // parsed values, copied into Result and restored from this copy.
            ConstraintStudentsMinGapsBetweenBuildingChanges Clone = (ConstraintStudentsMinGapsBetweenBuildingChanges)this.MemberwiseClone();
			
            // A missing child tag makes SelectSingleNode return null and throws. Non-numeric text
            // throws FormatException from Convert.ToInt32, and this keeps any value already read.
            Weight_Percentage = Convert.ToInt32((Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsMinGapsBetweenBuildingChanges_Weight_Percentage)).InnerText);
            Min_Gaps_Between_Building_Changes = Convert.ToInt32((Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsMinGapsBetweenBuildingChanges_Min_Gaps_Between_Building_Changes)).InnerText);
          
			ConstraintStudentsMinGapsBetweenBuildingChanges Result = new ConstraintStudentsMinGapsBetweenBuildingChanges();
			Result.AssigningObject(this);
			this.AssigningObject(Clone);
			return Result;
		}


		private string GenerateXML_ConstraintStudentsMinGapsBetweenBuildingChanges_Begin ()
		{
			return string.Format("\t<{0}>\n",
				DEFINE.Tag_ConstraintStudentsMinGapsBetweenBuildingChanges);
		}

		private string GenerateXML_ConstraintStudentsMinGapsBetweenBuildingChanges_End ()
		{
			return string.Format("\t</{0}>\n",
				DEFINE.Tag_ConstraintStudentsMinGapsBetweenBuildingChanges);
		}


        private string GenerateXML_ConstraintStudentsMinGapsBetweenBuildingChanges_Weight_Percentage()
		{
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsMinGapsBetweenBuildingChanges_Weight_Percentage, Weight_Percentage.ToString());
		}

        private string GenerateXML_ConstraintStudentsMinGapsBetweenBuildingChanges_Min_Gaps_Between_Building_Changes()
		{
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsMinGapsBetweenBuildingChanges_Min_Gaps_Between_Building_Changes, Min_Gaps_Between_Building_Changes.ToString());
		}

     

    }
}
