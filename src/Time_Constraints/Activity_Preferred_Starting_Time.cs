/*
 * Holds one (Day, Hour) pair for the single-activity preferred-starting-times constraint and maps
 * it to and from an element with a day child and an hour child. GenerateXML emits the pair at two
 * and three tab depths. ConstraintActivityPreferredStartingTimes calls it for each entry of its
 * list. ImportFromXML fills this instance in place, but that constraint's own import builds these
 * objects directly rather than calling it.
 */
using System.Xml;
using System.Security;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
    /// <summary>
    /// Đối tượng này không đưa lên xml trực tiếp và thông thường là nằm bên trong <see cref="ConstraintActivityPreferredStartingTimes"/>.
    /// </summary>
    public class Activity_Preferred_Starting_Time : AbstractObject
    {
        private Day _day;
        private Hour _hour;

        #region Constructor
        public Activity_Preferred_Starting_Time()
        {
            // The constructor fixes Tag_Constraint to this pair's element tag.
            Tag_Constraint = DEFINE.Tag_ConstraintActivityPreferredStartingTimes_Preferred_Starting_Time;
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
            // Copies the Day and Hour references, not new objects, so a later change to Day.Name
            // on one shows on the other.
            Activity_Preferred_Starting_Time aps_Object = (Activity_Preferred_Starting_Time)aoObject;
            this.Day = aps_Object.Day;
            this.Hour = aps_Object.Hour;
        }
        public override string GenerateXML()
        {
            return string.Format("{0}{1}{2}{3}",
                GenerateXML_Activity_Preferred_Starting_Time_Begin(),
                GenerateXML_Activity_Preferred_Starting_Time_Day(),
                GenerateXML_Activity_Preferred_Starting_Time_Hour(),
                GenerateXML_Activity_Preferred_Starting_Time_End());
        }
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // Day and Hour are rebuilt with only Name filled from the child elements' text; a
            // missing hour child throws NullReferenceException after Day has already been
            // replaced.
            Day day = new Day();
            day.Name = Node.SelectSingleNode(DEFINE.Tag_ConstraintActivityPreferredStartingTimes_FK_Preferred_DayID).InnerText;
            this.Day = day;

            Hour hour = new Hour();
            hour.Name = Node.SelectSingleNode(DEFINE.Tag_ConstraintActivityPreferredStartingTimes_FK_Preferred_HourID).InnerText;
            this.Hour = hour;

            // Returns this instance itself rather than a copy.
            return this;
        }
        #endregion
        #region Private Functions
        private string GenerateXML_Activity_Preferred_Starting_Time_Begin()
        {
            return string.Format("\t\t<{0}>\n", DEFINE.Tag_ConstraintActivityPreferredStartingTimes_Preferred_Starting_Time);
        }
        private string GenerateXML_Activity_Preferred_Starting_Time_End()
        {
            return string.Format("\t\t</{0}>\n", DEFINE.Tag_ConstraintActivityPreferredStartingTimes_Preferred_Starting_Time);
        }
        private string GenerateXML_Activity_Preferred_Starting_Time_Day()
        {
            // Uses Day.ToString(), escaped, as the element text; a null Day throws here.
            return string.Format("\t\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivityPreferredStartingTimes_FK_Preferred_DayID, SecurityElement.Escape(this.Day.ToString()));
        }
        private string GenerateXML_Activity_Preferred_Starting_Time_Hour()
        {
            // Same for Hour; both Day and Hour must be set before GenerateXML.
            return string.Format("\t\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivityPreferredStartingTimes_FK_Preferred_HourID, SecurityElement.Escape(this.Hour.ToString()));
        }
        #endregion
    }
}
