/*
 * One day/hour slot of a room's unavailable time, written as an element with day and hour children
 * and read back from one; ConstraintRoomNotAvailableTimes keeps these as its list entries, and
 * each entry's element uses the list tag.
 */
using System;
using System.Xml;
using System.Security;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Space_Constraints
{
    public class Room_Not_Available_Time : AbstractObject
    {
        private Day m_day;
        private Hour m_hour;


        #region Constructor
        public Room_Not_Available_Time()
        {
            Tag_Constraint = TimeTableLinking.Globals.DEFINE.Tag_ConstraintRoomNotAvailableTimes_Not_Available_Time_List;
        }
        #endregion

        #region Properties

        public Day Day
        {
            get { return m_day; }
            set { m_day = value; }
        }

        public Hour Hour
        {
            get { return m_hour; }
            set { m_hour = value; }
        }
        #endregion

        #region Assigning
        public override void AssigningObject(AbstractObject aoObject)
        {

            Room_Not_Available_Time t = (Room_Not_Available_Time)aoObject;

            // Day and Hour are copied as references, so both objects then share the same Day and
            // Hour instances.
            this.Day = t.Day;
            this.Hour = t.Hour;
        }
        #endregion

        #region GenerateXML

        public override String GenerateXML()
        {
            // Open tag, day, hour and close tag, each on its own line.
            return String.Format("{0}{1}{2}{3}", 
                GenerateXML_Room_Not_Available_Time_Begin(),
                GenerateXML_Room_Not_Available_Time_Day(),
                GenerateXML_Room_Not_Available_Time_Hour(),
                GenerateXML_Room_Not_Available_Time_End());
        }
        #endregion

        #region ImportFromXML
        /// <summary>
        /// Fills this object and returns it rather than a new one; a missing day or hour child
        /// makes InnerText throw NullReferenceException.
        /// </summary>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            Day d = new Day();
            d.Name = Node.SelectSingleNode(DEFINE.Tag_ConstraintRoomNotAvailableTimes_Room_Not_Available_Time_Day).InnerText;
            this.Day = d;

            Hour h = new Hour();
            h.Name = Node.SelectSingleNode(DEFINE.Tag_ConstraintRoomNotAvailableTimes_Room_Not_Available_Time_Hour).InnerText;
            this.Hour = h;

            return this;
        }
        #endregion


        private String GenerateXML_Room_Not_Available_Time_Begin()
        {
            return String.Format("\t\t<{0}>\n", DEFINE.Tag_ConstraintRoomNotAvailableTimes_Not_Available_Time_List);
        }

        private String GenerateXML_Room_Not_Available_Time_End()
        {
            return String.Format("\t\t</{0}>\n", DEFINE.Tag_ConstraintRoomNotAvailableTimes_Not_Available_Time_List);
        }

        private String GenerateXML_Room_Not_Available_Time_Day()
        {
            return String.Format("\t\t\t<{0}>{1}</{0}>\n",
                            DEFINE.Tag_ConstraintRoomNotAvailableTimes_Room_Not_Available_Time_Day, SecurityElement.Escape(this.Day.ToString()));
        }

        private String GenerateXML_Room_Not_Available_Time_Hour()
        {
            return String.Format("\t\t\t<{0}>{1}</{0}>\n",
                            DEFINE.Tag_ConstraintRoomNotAvailableTimes_Room_Not_Available_Time_Hour, SecurityElement.Escape(this.Hour.ToString()));
        }
    }
}
