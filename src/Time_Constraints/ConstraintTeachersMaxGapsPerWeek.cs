/*
 * Stores a weight percentage and a weekly maximum number of teacher gaps, and converts them to and
 * from an XML element named by Tag_Constraint. GenerateXML emits the begin tag, the weight
 * element, the max gaps element and the end tag. ImportFromXML parses into a new object and
 * restores the instance it is called on from a shallow copy.
 */
using System;
using System.Xml;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
	public class ConstraintTeachersMaxGapsPerWeek : Time_Constraint
	{
        /// <summary>
        /// The constructor sets the element tag, so the object returned by ImportFromXML has it
        /// too.
        /// </summary>
        public ConstraintTeachersMaxGapsPerWeek()
		{
            this.Tag_Constraint = DEFINE.Tag_ConstraintTeachersMaxGapsPerWeek;
		}

		public int Weight_Percentage { get; set; } // The first tag in any constraint
        public int Max_Gaps { get; set; }

		/// <summary>
		/// The cast throws InvalidCastException if aoObject is another constraint type.
		/// </summary>
		public override void AssigningObject (AbstractObject aoObject)
		{
            ConstraintTeachersMaxGapsPerWeek cTeachersMaxGapsPerWeek = (ConstraintTeachersMaxGapsPerWeek)aoObject;
            Weight_Percentage = cTeachersMaxGapsPerWeek.Weight_Percentage;
            Max_Gaps = cTeachersMaxGapsPerWeek.Max_Gaps;
		}


		public override string GenerateXML()
		{
            return string.Format("{0}{1}{2}{3}", GenerateXML_ConstraintTeachersMaxGapsPerWeek_Begin(), GenerateXML_ConstraintTeachersMaxGapsPerWeek_Weight_Percentage(),
                GenerateXML_ConstraintTeachersMaxGapsPerWeek_Max_Gaps(), GenerateXML_ConstraintTeachersMaxGapsPerWeek_End());
		}

		public override AbstractObject ImportFromXML (XmlNode Node)
		{
            // The saved copy lets this regain its prior weight and max gaps once Result has taken
            // the parsed values.
            ConstraintTeachersMaxGapsPerWeek Clone = (ConstraintTeachersMaxGapsPerWeek)this.MemberwiseClone();

            // Either missing tag throws through a null SelectSingleNode result, and non-numeric
            // text throws FormatException, with this left holding any value already parsed.
            Weight_Percentage = Convert.ToInt32((Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersMaxGapsPerWeek_Weight_Percentage)).InnerText);
            Max_Gaps = Convert.ToInt32((Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersMaxGapsPerWeek_Max_Gaps)).InnerText);

            ConstraintTeachersMaxGapsPerWeek Result = new ConstraintTeachersMaxGapsPerWeek();
			Result.AssigningObject(this);
			this.AssigningObject(Clone);
			return Result;
		}



		private string GenerateXML_ConstraintTeachersMaxGapsPerWeek_Begin ()
		{
			return string.Format("\t<{0}>\n",DEFINE.Tag_ConstraintTeachersMaxGapsPerWeek);
		}

		private string GenerateXML_ConstraintTeachersMaxGapsPerWeek_End ()
		{
			return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintTeachersMaxGapsPerWeek);
		}


        private string GenerateXML_ConstraintTeachersMaxGapsPerWeek_Weight_Percentage()
		{
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeachersMaxGapsPerWeek_Weight_Percentage, Weight_Percentage.ToString());
		}

        private string GenerateXML_ConstraintTeachersMaxGapsPerWeek_Max_Gaps()
		{
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeachersMaxGapsPerWeek_Max_Gaps, Max_Gaps.ToString());
		}

	}
}
