/*
 * Stores a time constraint that fixes one activity, by integer id, to a preferred day and hour,
 * held as string keys. It also keeps a locked flag and a weight percentage, and converts all of
 * this to and from XML. GenerateXML writes five child elements inside a tag from DEFINE.
 * ImportFromXML parses those same five and hands back a new object, with the caller's instance
 * restored afterwards. Integers and the boolean are parsed, and the two keys are read as text.
 */
using System;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintActivityPreferredStartingTime : Time_Constraint
    {
        private int __weight_percentage;
        private int __activity_id;
        private string __fk_preferred_dayid;
        private string __fk_preferred_hourid;
        /// <summary>
        /// The flag is written as lowercase true or false, and Convert.ToBoolean reads either case
        /// back.
        /// </summary>
        private bool __permanently_locked;

        public ConstraintActivityPreferredStartingTime()
        {
            Tag_Constraint = DEFINE.Tag_ConstraintActivityPreferredStartingTime;
        }

        public int Weight_Percentage
        { get { return __weight_percentage; } set { __weight_percentage = value; } }
        public int Activity_Id
        { get { return __activity_id; } set { __activity_id = value; } }
        public string FK_Preferred_DayID
        { get { return __fk_preferred_dayid; } set { __fk_preferred_dayid = value; } }
        public string FK_Preferred_HourID
        { get { return __fk_preferred_hourid; } set { __fk_preferred_hourid = value; } }
        public bool Permanently_Locked
        { get { return __permanently_locked; } set { __permanently_locked = value; } }

        /// <summary>
        /// Copies all five fields. The two keys are strings, so sharing the references is harmless.
        /// The cast throws InvalidCastException for any other subclass of AbstractObject.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintActivityPreferredStartingTime tempObject = (ConstraintActivityPreferredStartingTime)aoObject;
            Weight_Percentage = tempObject.Weight_Percentage;
            Activity_Id = tempObject.Activity_Id;
            FK_Preferred_DayID = tempObject.FK_Preferred_DayID;
            FK_Preferred_HourID = tempObject.FK_Preferred_HourID;
            Permanently_Locked = tempObject.Permanently_Locked;
        }

        public override string GenerateXML()
        {
            return string.Format("{0}{1}{2}{3}{4}{5}{6}",
                GenerateXML_ConstraintActivityPreferredStartingTime_Begin(),
                GenerateXML_ConstraintActivityPreferredStartingTime_Weight_Percentage(),
                GenerateXML_ConstraintActivityPreferredStartingTime_Activity_Id(),
                GenerateXML_ConstraintActivityPreferredStartingTime_FK_Preferred_DayID(),
                GenerateXML_ConstraintActivityPreferredStartingTime_FK_Preferred_HourID(),
                GenerateXML_ConstraintActivityPreferredStartingTime_Permanently_Locked(),
                GenerateXML_ConstraintActivityPreferredStartingTime_End());
        }
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // Shallow copy of the current state. The reads below overwrite this instance and are
            // reversed by the AssigningObject call on the snapshot once obNewObject has taken the
            // values. That reversal is skipped if any read throws.
            ConstraintActivityPreferredStartingTime obCurrentObject = (ConstraintActivityPreferredStartingTime)this.MemberwiseClone();

            Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintActivityPreferredStartingTime_Weight_Percentage).InnerText);
            // Convert.ToInt32 throws FormatException on empty or non-numeric text and
            // OverflowException beyond the Int32 range.
            Activity_Id = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintActivityPreferredStartingTime_Activity_Id).InnerText);
            // Both keys are kept as raw strings, with no check that the day or hour exists. The
            // text is already unescaped by InnerText.
            FK_Preferred_DayID = Node.SelectSingleNode(DEFINE.Tag_ConstraintActivityPreferredStartingTime_FK_Preferred_DayID).InnerText;
            FK_Preferred_HourID = Node.SelectSingleNode(DEFINE.Tag_ConstraintActivityPreferredStartingTime_FK_Preferred_HourID).InnerText;
            // Convert.ToBoolean ignores case and surrounding whitespace. It throws FormatException
            // for anything other than true or false, including 1 or 0.
            Permanently_Locked = Convert.ToBoolean(Node.SelectSingleNode(DEFINE.Tag_ConstraintActivityPreferredStartingTime_Permanently_Locked).InnerText);

            ConstraintActivityPreferredStartingTime obNewObject = new ConstraintActivityPreferredStartingTime();
            obNewObject.AssigningObject(this);
            AssigningObject(obCurrentObject);

            return obNewObject;
        }

        private string GenerateXML_ConstraintActivityPreferredStartingTime_Begin() { return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintActivityPreferredStartingTime); }
        private string GenerateXML_ConstraintActivityPreferredStartingTime_End() { return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintActivityPreferredStartingTime); }

        private string GenerateXML_ConstraintActivityPreferredStartingTime_Weight_Percentage()
        { return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivityPreferredStartingTime_Weight_Percentage, Weight_Percentage.ToString()); }
        private string GenerateXML_ConstraintActivityPreferredStartingTime_Activity_Id()
        { return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivityPreferredStartingTime_Activity_Id, Activity_Id.ToString()); }
        /// <summary>
        /// The key text is entity-escaped so that &lt;, &gt;, &amp;, " and ' cannot break the
        /// element. Because ToString is called first, a null key throws NullReferenceException
        /// rather than writing an empty element.
        /// </summary>
        private string GenerateXML_ConstraintActivityPreferredStartingTime_FK_Preferred_DayID()
        { return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivityPreferredStartingTime_FK_Preferred_DayID, SecurityElement.Escape(FK_Preferred_DayID.ToString())); }
        private string GenerateXML_ConstraintActivityPreferredStartingTime_FK_Preferred_HourID()
        { return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivityPreferredStartingTime_FK_Preferred_HourID, SecurityElement.Escape(FK_Preferred_HourID.ToString())); }
        /// <summary>
        /// Example: a locked activity with id 12 produces a child line with the text true.
        /// ImportFromXML parses that line back to the same flag.
        /// </summary>
        private string GenerateXML_ConstraintActivityPreferredStartingTime_Permanently_Locked()
        { return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintActivityPreferredStartingTime_Permanently_Locked, (Permanently_Locked ? "true" : "false")); }
    }
}
