/*
 * Holds a space constraint that links an activity tag to a room with a weight, and converts it to
 * and from an XML fragment. The constructor stamps this type's element name on the base class.
 * GenerateXML writes an element of that name with three child elements, and ImportFromXML reads
 * those children into a new instance. AssigningObject is the copy step that ImportFromXML uses
 * both to fill its result and to restore this instance afterwards.
 */
using TimeTableLinking.Globals;
using System;
using System.Xml;
using System.Security;

namespace TimeTableLinking.Objects.Space_Constraints
{
    public class ConstraintActivityTagPreferredRoom : Space_Constraint
    {
        #region Constructor
        /// <summary>
        /// Every instance gets this type's element name here, including the one ImportFromXML
        /// builds, and GenerateXML uses the same name for the outer element.
        /// </summary>
        public ConstraintActivityTagPreferredRoom()
        {
            Tag_Constraint = DEFINE.Tag_ConstraintActivityTagPreferredRoom;
        }
        #endregion

        #region General Variable
        /// <summary>
        /// These fields have no range or null checks, so a new instance holds weight 0 and null
        /// strings until its values are set or imported.
        /// </summary>
        private int pi_Weight_Percentage;
        private string pistrActivity_Tag;
        private string pistrRoom;

        public int Weight_Percentage
        {
            get { return pi_Weight_Percentage; }
            set { pi_Weight_Percentage = value; }
        }
        public string Activity_Tag
        {
            get { return pistrActivity_Tag; }
            set { pistrActivity_Tag = value; }
        }
        public string Room
        {
            get { return pistrRoom; }
            set { pistrRoom = value; }
        }
        #endregion

        #region Functions

        #region Override Functions

        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintActivityTagPreferredRoom ConstraintActivityTagPreferredRoom = (ConstraintActivityTagPreferredRoom)aoObject;
            Weight_Percentage = ConstraintActivityTagPreferredRoom.Weight_Percentage;
            Activity_Tag = ConstraintActivityTagPreferredRoom.Activity_Tag;
            Room = ConstraintActivityTagPreferredRoom.Room;
        }

        /// <summary>
        /// Writes the opening tag, the weight, the tag, the room and the closing tag, in that
        /// order. Import finds each child by name, so it does not rely on this order. Activity_Tag
        /// and Room must be non-null, because ToString is called on them.
        /// </summary>
        public override string GenerateXML()
        {
            return string.Format("{0}{1}{2}{3}{4}", this.GenerateXML_ConstraintActivityTagPreferredRoom_Begin(),
                                                    this.GenerateXML_ConstraintActivityTagPreferredRoom_Weight_Percentage(),
                                                    this.GenerateXML_ConstraintActivityTagPreferredRoom_Activity_Tag(),
                                                    this.GenerateXML_ConstraintActivityTagPreferredRoom_Room(),
                                                    this.GenerateXML_ConstraintActivityTagPreferredRoom_End());
        }

        /// <summary>
        /// Takes a snapshot of this instance, parses the children onto it, copies the result into a
        /// new instance, then restores this instance from the snapshot. The caller gets a fresh
        /// object and this instance keeps its values. A missing child or a non-integer weight
        /// throws before the restore, which leaves this instance partly overwritten.
        /// </summary>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            ConstraintActivityTagPreferredRoom ConstraintActivityTagPreferredRoom = (ConstraintActivityTagPreferredRoom)this.MemberwiseClone();
            Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintActivityTagPreferredRoom_Weight_Percentage).InnerText);
            Activity_Tag = Node.SelectSingleNode(DEFINE.Tag_ConstraintActivityTagPreferredRoom_Activity_Tag).InnerText;
            Room = Node.SelectSingleNode(DEFINE.Tag_ConstraintActivityTagPreferredRoom_Room).InnerText;
            ConstraintActivityTagPreferredRoom temp = new ConstraintActivityTagPreferredRoom();
            temp.AssigningObject(this);
            this.AssigningObject(ConstraintActivityTagPreferredRoom);
            return temp;
        }

        #endregion

        #region GenerateXML
        private string GenerateXML_ConstraintActivityTagPreferredRoom_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintActivityTagPreferredRoom);
        }

        private string GenerateXML_ConstraintActivityTagPreferredRoom_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintActivityTagPreferredRoom);
        }

        private string GenerateXML_ConstraintActivityTagPreferredRoom_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivityTagPreferredRoom_Weight_Percentage, Weight_Percentage.ToString());
        }

        private string GenerateXML_ConstraintActivityTagPreferredRoom_Activity_Tag()
        {
            // SecurityElement.Escape turns <, >, &, quotes and apostrophes into entities so the
            // element stays well-formed, and InnerText decodes them again on import.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivityTagPreferredRoom_Activity_Tag, SecurityElement.Escape(this.Activity_Tag.ToString()));
        }

        private string GenerateXML_ConstraintActivityTagPreferredRoom_Room()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivityTagPreferredRoom_Room, SecurityElement.Escape(this.Room.ToString()));
        }
        #endregion

        #region Other Functions

        #endregion

        #endregion
    }
}
