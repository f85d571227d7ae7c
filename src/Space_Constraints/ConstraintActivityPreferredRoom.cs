/*
 * Holds one preferred-room constraint for a single activity and converts it to and from XML. The
 * constraint has a weight, an activity id, a room and a lock flag. GenerateXML joins one fragment
 * per field between an opening and a closing element, and each fragment comes from its own private
 * helper. ImportFromXML reads the same child elements by tag into a fresh instance. It snapshots
 * this instance first and restores it afterwards, calling AssigningObject both to fill the result
 * and to put the old values back.
 */
using System;
using System.Xml;
using System.Security;
namespace TimeTableLinking.Objects.Space_Constraints
{
    public class ConstraintActivityPreferredRoom : Space_Constraint
    {
        public ConstraintActivityPreferredRoom()
            : base()
        {
            // The base tag is the same constant that the Begin and End helpers write as the
            // element name, so the tag and the written element stay in step.
            this.Tag_Constraint = Globals.DEFINE.Tag_ConstraintActivityPreferredRoom;
        }
        /// <summary>
        /// The setters do no range checks, so any int, including a negative one, is stored, written
        /// and read back unchanged.
        /// </summary>
        int weight_Percentage;
        int activity_Id;
        string room;
        bool permanently_Locked;
        public int Weight_Percentage
        {
            get
            {
                return weight_Percentage;
            }
            set
            {
                weight_Percentage = value;
            }
        }
        public int Activity_Id
        {
            get
            {
                return activity_Id;
            }
            set
            {
                activity_Id = value;
            }
        }
        public string Room
        {
            get
            {
                return room;
            }
            set
            {
                room = value;
            }
        }
        public bool Permanently_Locked
        {
            get
            {
                return permanently_Locked;
            }
            set
            {
                permanently_Locked = value;
            }
        }
        // Helper Methods

        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintActivityPreferredRoom ActivityPreferredRoom;
            // The cast throws InvalidCastException if aoObject is a different constraint type.
            ActivityPreferredRoom = (ConstraintActivityPreferredRoom)aoObject;
            this.Weight_Percentage = ActivityPreferredRoom.Weight_Percentage;
            this.Activity_Id = ActivityPreferredRoom.Activity_Id;
            this.Room = ActivityPreferredRoom.Room;
            this.Permanently_Locked = ActivityPreferredRoom.Permanently_Locked;
        }
        public override string GenerateXML()
        {
            string Template;
            // There are six slots, filled in order: opening tag, weight, activity id, room, lock
            // flag, closing tag. Each helper ends with a newline, so the output has one element
            // per line.
            Template = "{0}";
            Template += "{1}";
            Template += "{2}";
            Template += "{3}";
            Template += "{4}";
            Template += "{5}";
            return (string.Format(Template, GenerateXML_ConstraintActivityPreferredRoom_Begin(), GenerateXML_ConstraintActivityPreferredRoom_Weight_Percentage(), GenerateXML_ConstraintActivityPreferredRoom_Activity_Id(), GenerateXML_ConstraintActivityPreferredRoom_Room(), GenerateXML_ConstraintActivityPreferredRoom_Permanently_Locked(), GenerateXML_ConstraintActivityPreferredRoom_End()));
        }
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            ConstraintActivityPreferredRoom xAux;
            // MemberwiseClone keeps the current field values so they can be put back after
            // parsing.
            xAux = (ConstraintActivityPreferredRoom)this.MemberwiseClone();

            // A missing child element makes SelectSingleNode return null, and reading InnerText
            // then throws. Non-numeric text makes Convert.ToInt32 throw FormatException.
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivityPreferredRoom_Weight_Percentage).InnerText);
            this.Activity_Id = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivityPreferredRoom_Activity_Id).InnerText);
            this.Room = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivityPreferredRoom_Room).InnerText;
            // Convert.ToBoolean accepts "true" or "false" in any letter case, which covers the
            // lowercase text the lock-flag helper writes.
            this.Permanently_Locked = Convert.ToBoolean(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivityPreferredRoom_Permanently_Locked).InnerText);

            ConstraintActivityPreferredRoom xActivityPreferredRoomNew;
            xActivityPreferredRoomNew = new ConstraintActivityPreferredRoom();
            // The parsed values must be copied into the new instance before the restore below; in
            // the other order the result would get the old values.
            xActivityPreferredRoomNew.AssigningObject(this);

            this.AssigningObject(xAux);
            return xActivityPreferredRoomNew;
        }
        // XML Helper
        private string GenerateXML_ConstraintActivityPreferredRoom_Begin()
        {
            return (string.Format("\t<{0}>\n", Globals.DEFINE.Tag_ConstraintActivityPreferredRoom));
        }
        private string GenerateXML_ConstraintActivityPreferredRoom_End()
        {
            return (string.Format("\t</{0}>\n", Globals.DEFINE.Tag_ConstraintActivityPreferredRoom));
        }
        private string GenerateXML_ConstraintActivityPreferredRoom_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivityPreferredRoom_Weight_Percentage, this.Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintActivityPreferredRoom_Activity_Id()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivityPreferredRoom_Activity_Id, this.Activity_Id.ToString());
        }
        private string GenerateXML_ConstraintActivityPreferredRoom_Room()
        {
            // Room is escaped, and a null Room throws here.
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivityPreferredRoom_Room, SecurityElement.Escape(this.Room.ToString()));
        }
        private string GenerateXML_ConstraintActivityPreferredRoom_Permanently_Locked()
        {
            // This writes lowercase literals rather than bool.ToString(), which would give "True"
            // or "False". Both forms parse back through Convert.ToBoolean.
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivityPreferredRoom_Permanently_Locked, this.Permanently_Locked ? "true" : "false");
        }
    }
}
