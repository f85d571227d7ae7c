/*
 * Stores a weight percentage and a daily maximum of teacher hours, and converts them to and from
 * an XML element named by the tag set in the constructor. GenerateXML concatenates the begin tag,
 * the weight element, the hours element and the end tag. ImportFromXML reads both values into a
 * newly created object and puts this instance's previous values back before returning.
 */
using System;
using System.Xml;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
	public class ConstraintTeachersMaxHoursDaily : Time_Constraint
	{
        /// <summary>
        /// Each instance gets its element tag here, including the result of ImportFromXML.
        /// </summary>
        public ConstraintTeachersMaxHoursDaily()
		{
			this.Tag_Constraint = DEFINE.Tag_ConstraintTeachersMaxHoursDaily;

		}

        public int Weight_Percentage { get; set; } // The first tag in any constraint
		public int Maximum_Hours_Daily { get; set; }

		/// <summary>
		/// Copies weight and daily hours; an argument of any other type fails at the cast.
		/// </summary>
		public override void AssigningObject (AbstractObject aoObject)
		{
            ConstraintTeachersMaxHoursDaily cTeachersMaxHoursDaily = (ConstraintTeachersMaxHoursDaily)aoObject;
            Weight_Percentage = cTeachersMaxHoursDaily.Weight_Percentage;
            Maximum_Hours_Daily = cTeachersMaxHoursDaily.Maximum_Hours_Daily;
		}


		public override string GenerateXML()
		{
            return string.Format("{0}{1}{2}{3}", GenerateXML_ConstraintTeachersMaxHoursDaily_Begin(), GenerateXML_ConstraintTeachersMaxHoursDaily_Weight_Percentage(),
                GenerateXML_ConstraintTeachersMaxHoursDaily_Maximum_Hours_Daily(), GenerateXML_ConstraintTeachersMaxHoursDaily_End());
		}

		public override AbstractObject ImportFromXML (XmlNode Node)
		{
            // Parsing writes into this object's own fields, so this shallow copy holds the earlier
            // values, which are restored after Result is filled.
            ConstraintTeachersMaxHoursDaily Clone = (ConstraintTeachersMaxHoursDaily)this.MemberwiseClone();

            // Each value must be present as a child tag holding an integer; otherwise
            // SelectSingleNode's null or Convert.ToInt32 throws, and this keeps whatever was
            // parsed first.
            Weight_Percentage = Convert.ToInt32((Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersMaxHoursDaily_Weight_Percentage)).InnerText);
            Maximum_Hours_Daily = Convert.ToInt32((Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersMaxHoursDaily_Maximum_Hours_Daily)).InnerText);

            ConstraintTeachersMaxHoursDaily Result = new ConstraintTeachersMaxHoursDaily();
			Result.AssigningObject(this);
			this.AssigningObject(Clone);
			return Result;
		}





		private string GenerateXML_ConstraintTeachersMaxHoursDaily_Begin ()
		{
			return string.Format("\t<{0}>\n",
				DEFINE.Tag_ConstraintTeachersMaxHoursDaily);
		}

		private string GenerateXML_ConstraintTeachersMaxHoursDaily_End ()
		{
			return string.Format("\t</{0}>\n",
				DEFINE.Tag_ConstraintTeachersMaxHoursDaily);
		}


        private string GenerateXML_ConstraintTeachersMaxHoursDaily_Weight_Percentage()
		{
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeachersMaxHoursDaily_Weight_Percentage, Weight_Percentage.ToString());
		}
		private string GenerateXML_ConstraintTeachersMaxHoursDaily_Maximum_Hours_Daily()
		{
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeachersMaxHoursDaily_Maximum_Hours_Daily, Maximum_Hours_Daily.ToString());
		}

	}
}
