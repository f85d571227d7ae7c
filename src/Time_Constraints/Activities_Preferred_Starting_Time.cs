/*
 * Holds one (Day, Hour) pair and maps it to and from a preferred-starting-time element with a day
 * child and an hour child. It uses the tag names of the activities preferred-starting-times
 * constraint. GenerateXML writes the pair at two and three tab depths, which places it inside a
 * constraint element written at one tab. ImportFromXML fills this instance in place and returns
 * it.
 */
using System.Xml;
using System.Security;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
    /// <summary>
    /// Đây là đối tượng cho thông tin ngày và giờ mà bộ môn ưu tiên.
    /// </summary>
    public class Activities_Preferred_Starting_Time : AbstractObject
    {
        private Day _day;
        private Hour _hour;

        #region Constructor
        public Activities_Preferred_Starting_Time()
        {
            // Tag_Constraint is set to the element tag here, so every new instance carries its tag
            // before any import.
            Tag_Constraint = DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_Preferred_Starting_Time;
        }
        #endregion

        #region Properties
        public Day Day
        {
            get { return _day; }
            set { _day = value; }
        }
        public Hour Hour
        {
            get { return _hour; }
            set { _hour = value; }
        }
        #endregion

        #region Public Functions
        public override void AssigningObject(AbstractObject aoObject)
        {
            // Day and Hour are reference types, so after this call both objects share the same Day
            // and Hour instances.
            Activities_Preferred_Starting_Time aps_Object = (Activities_Preferred_Starting_Time)aoObject;
            this.Day = aps_Object.Day;
            this.Hour = aps_Object.Hour;
        }
        public override string GenerateXML()
        {
            return string.Format("{0}{1}{2}{3}",
                GenerateXML_Activities_Preferred_Starting_Time_Begin(),
                GenerateXML_Activities_Preferred_Starting_Time_Day(),
                GenerateXML_Activities_Preferred_Starting_Time_Hour(),
                GenerateXML_Activities_Preferred_Starting_Time_End());
        }
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // Only Name is set on the new Day and Hour, taken from the text of the day and hour
            // children; a missing child makes InnerText throw NullReferenceException.
            Day day = new Day();
            day.Name = Node.SelectSingleNode(DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_FK_Preferred_DayID).InnerText;
            this.Day = day;

            Hour hour = new Hour();
            hour.Name = Node.SelectSingleNode(DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_FK_Preferred_HourID).InnerText;
            this.Hour = hour;

            // The caller gets back this same instance, now holding the new Day and Hour.
            return this;
        }
        #endregion
        #region Private Functions
        private string GenerateXML_Activities_Preferred_Starting_Time_Begin()
        {
            return string.Format("\t\t<{0}>\n", DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_Preferred_Starting_Time);
        }
        private string GenerateXML_Activities_Preferred_Starting_Time_End()
        {
            return string.Format("\t\t</{0}>\n", DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_Preferred_Starting_Time);
        }
        private string GenerateXML_Activities_Preferred_Starting_Time_Day()
        {
            // Writes Day.ToString(), escaped, as the element text; Day must be set, or this throws
            // NullReferenceException.
            return string.Format("\t\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_FK_Preferred_DayID, SecurityElement.Escape(this.Day.ToString()));
        }
        private string GenerateXML_Activities_Preferred_Starting_Time_Hour()
        {
            return string.Format("\t\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivitiesPreferredStartingTimes_FK_Preferred_HourID, SecurityElement.Escape(this.Hour.ToString()));
        }
        #endregion
    }
}
