/*
 * Models a space constraint tying a students set to a room, with a weight percentage. GenerateXML
 * writes weight, students and room as child elements in that order and escapes the two strings.
 * ImportFromXML reads the same three children into a fresh instance. It stages the parsed values
 * on this instance, copies them into the new one and then restores this from a snapshot, so the
 * caller's object ends as it began.
 */
using System;
using System.Xml;
using System.Security;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Space_Constraints
{
    public class ConstraintStudentsSetHomeRoom : Space_Constraint
    {
        int _weight_percentage;
        string _students;
        string _room;

        #region Constructor
        public ConstraintStudentsSetHomeRoom()
        {
            Tag_Constraint = DEFINE.Tag_ConstraintStudentsSetHomeRoom;
        }
        #endregion

        #region Properties
        public int Weight_Percentage
        {
            get { return _weight_percentage; }
            set { _weight_percentage = value; }
        }
        public string Students
        {
            get { return _students; }
            set { _students = value; }
        }
        public string Room
        {
            get { return _room; }
            set { _room = value; }
        }
        #endregion

        #region Public Functions
        public override void AssigningObject(AbstractObject aoObject)
        {
            // An argument of another type throws InvalidCastException; all three values are
            // copied, the strings by reference.
            ConstraintStudentsSetHomeRoom cssn_Object = (ConstraintStudentsSetHomeRoom)aoObject;
            this.Weight_Percentage = cssn_Object.Weight_Percentage;
            this.Students = cssn_Object.Students;
            this.Room = cssn_Object.Room;
        }
        public override string GenerateXML()
        {
            return string.Format("{0}{1}{2}{3}{4}",
                GenerateXML_ConstraintStudentsSetHomeRoom_Begin(),
                GenerateXML_ConstraintStudentsSetHomeRoom_Weight_Percentage(),
                GenerateXML_ConstraintStudentsSetHomeRoom_Students(),
                GenerateXML_ConstraintStudentsSetHomeRoom_Room(),
                GenerateXML_ConstraintStudentsSetHomeRoom_End());
        }
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // Shallow snapshot taken before any field is touched, so the values can be put back
            // once the new instance has its copy.
            ConstraintStudentsSetHomeRoom undo = (ConstraintStudentsSetHomeRoom)this.MemberwiseClone();

            // Fields are overwritten one by one; if a later lookup throws, for example on a
            // missing room child, the weight and students already set stay on this, because the
            // restore below is not reached.
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetHomeRoom_Weight_Percentage).InnerText);
            this.Students = Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetHomeRoom_Students).InnerText;
            this.Room = Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetHomeRoom_Room).InnerText;

            // togo takes the staged values and this reverts to the snapshot taken above.
            ConstraintStudentsSetHomeRoom togo = new ConstraintStudentsSetHomeRoom();
            togo.AssigningObject(this);
            this.AssigningObject(undo);
            return togo;
        }
        #endregion

        #region Private Functions
        private string GenerateXML_ConstraintStudentsSetHomeRoom_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintStudentsSetHomeRoom);
        }
        private string GenerateXML_ConstraintStudentsSetHomeRoom_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintStudentsSetHomeRoom);
        }
        private string GenerateXML_ConstraintStudentsSetHomeRoom_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetHomeRoom_Weight_Percentage, Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintStudentsSetHomeRoom_Students()
        {
            // ToString on a string gives the same text, so a null Students throws
            // NullReferenceException here; Escape then turns XML special characters into entities.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetHomeRoom_Students, SecurityElement.Escape(Students.ToString()));
        }
        private string GenerateXML_ConstraintStudentsSetHomeRoom_Room()
        {
            // Same rule as the students element: Room must be non-null before GenerateXML.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetHomeRoom_Room, SecurityElement.Escape(this.Room.ToString()));
        }
        #endregion

    }
}
