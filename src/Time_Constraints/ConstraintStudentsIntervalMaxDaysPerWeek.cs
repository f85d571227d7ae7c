/*
 * Constraint that holds a weight percentage, an interval given by start and end hour IDs kept as
 * strings, and a maximum days-per-week count. GenerateXML writes the four values in a fixed order
 * inside the constraint's element. ImportFromXML parses the same child elements into a new object
 * and leaves this one unchanged.
 */
#region namespace inclusion
using System;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;
using TimeTableLinking.Objects;
#endregion

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintStudentsIntervalMaxDaysPerWeek
		: Time_Constraint
    {
        #region Constructors
        public ConstraintStudentsIntervalMaxDaysPerWeek()
        {
            // Needed so that the inherited list import selects the nodes of this constraint.
            this.Tag_Constraint = DEFINE.Tag_ConstraintStudentsIntervalMaxDaysPerWeek;
        }
        #endregion

        #region Properties
        private int weight_percentage;
        public int Weight_Percentage
        {
            get { return weight_percentage; }
            set { this.weight_percentage = value; }
        }

        /// <summary>
        /// Hour IDs are stored exactly as read, with no check that start comes before end.
        /// </summary>
        private string interval_start_hourID;
        public string Interval_Start_HourID
        {
            get { return interval_start_hourID; }
            set { this.interval_start_hourID = value; }
        }
        private string interval_end_hourID;
        public string Interval_End_HourID
        {
            get { return interval_end_hourID; }
            set { this.interval_end_hourID = value; }
        }

        private int max_days_per_week;
        public int Max_Days_Per_Week
        {
            get { return max_days_per_week; }
            set { this.max_days_per_week = value; }
        }
        #endregion

        #region Override methods
        public override void AssigningObject(AbstractObject aoObject)
        {
            // Copies all four values, and throws InvalidCastException for another type.
            ConstraintStudentsIntervalMaxDaysPerWeek csimdpwTemp = (ConstraintStudentsIntervalMaxDaysPerWeek)aoObject;
            this.Weight_Percentage = csimdpwTemp.Weight_Percentage;
            this.Interval_Start_HourID = csimdpwTemp.Interval_Start_HourID;
			this.Interval_End_HourID = csimdpwTemp.Interval_End_HourID;
            this.Max_Days_Per_Week = csimdpwTemp.Max_Days_Per_Week;
        }
        public override string GenerateXML()
        {
			// Weight 90, hours "8" and "12", and max 3 give child elements holding 90, 8, 12 and
			// 3, in that order, between the opening and closing tags.
			return String.Format("{0}{1}{2}{3}{4}{5}",
                                 this.GenerateXML_ConstraintStudentsIntervalMaxDaysPerWeek_Begin(),
                                 this.GenerateXML_ConstraintStudentsIntervalMaxDaysPerWeek_Weight_Percentage(),
                                 this.GenerateXML_ConstraintStudentsIntervalMaxDaysPerWeek_Interval_Start_HourID(),
								 this.GenerateXML_ConstraintStudentsIntervalMaxDaysPerWeek_Interval_End_HourID(),
                                 this.GenerateXML_ConstraintStudentsIntervalMaxDaysPerWeek_Max_Days_Per_Week(),
                                 this.GenerateXML_ConstraintStudentsIntervalMaxDaysPerWeek_End());
        }
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // The clone keeps the current values, and the final AssigningObject call restores them
            // into this instance.
            ConstraintStudentsIntervalMaxDaysPerWeek ObjTemp = (ConstraintStudentsIntervalMaxDaysPerWeek)this.MemberwiseClone();

            // Each child must exist, because SelectSingleNode returns null for a missing one and
            // InnerText then throws. The two counts also throw FormatException on non-integer
            // text.
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsIntervalMaxDaysPerWeek_Weight_Percentage).InnerText);
            // The HourID properties read from the Interval_Start_Hour and Interval_End_Hour tags,
            // and GenerateXML writes those same tags, so export and import agree.
            this.Interval_Start_HourID = Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsIntervalMaxDaysPerWeek_Interval_Start_Hour).InnerText;
            this.Interval_End_HourID = Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsIntervalMaxDaysPerWeek_Interval_End_Hour).InnerText;
            this.Max_Days_Per_Week = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsIntervalMaxDaysPerWeek_Max_Days_Per_Week).InnerText);

            // Parsing goes through this instance and the result is then copied into a fresh
            // object, so repeated calls from ImportFromXmlToListObjects give separate objects.
            ConstraintStudentsIntervalMaxDaysPerWeek csimdpwTemp = new ConstraintStudentsIntervalMaxDaysPerWeek();
            csimdpwTemp.AssigningObject(this);
            this.AssigningObject(ObjTemp);

            return csimdpwTemp;
        }
        #endregion
        #region GenerateXML methods
        private string GenerateXML_ConstraintStudentsIntervalMaxDaysPerWeek_Begin()
        {
			return String.Format("\t<{0}>\n", DEFINE.Tag_ConstraintStudentsIntervalMaxDaysPerWeek);
        }
        private string GenerateXML_ConstraintStudentsIntervalMaxDaysPerWeek_End()
        {
			return String.Format("\t</{0}>\n", DEFINE.Tag_ConstraintStudentsIntervalMaxDaysPerWeek);
        }

        private string GenerateXML_ConstraintStudentsIntervalMaxDaysPerWeek_Weight_Percentage()
        {
			return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsIntervalMaxDaysPerWeek_Weight_Percentage, this.Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintStudentsIntervalMaxDaysPerWeek_Interval_Start_HourID()
        {
			// Escaping stops characters such as < or & in an hour ID from breaking the element. A
			// null ID throws on ToString.
			return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsIntervalMaxDaysPerWeek_Interval_Start_Hour, SecurityElement.Escape(this.Interval_Start_HourID.ToString()));
        }
        private string GenerateXML_ConstraintStudentsIntervalMaxDaysPerWeek_Interval_End_HourID()
        {
			return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsIntervalMaxDaysPerWeek_Interval_End_Hour, SecurityElement.Escape(this.Interval_End_HourID.ToString()));
        }
        private string GenerateXML_ConstraintStudentsIntervalMaxDaysPerWeek_Max_Days_Per_Week()
        {
			// Max_Days_Per_Week is written without any check, so zero or negative values
			// round-trip unchanged.
			return String.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsIntervalMaxDaysPerWeek_Max_Days_Per_Week, this.Max_Days_Per_Week.ToString());
        }
        #endregion
    }
}
