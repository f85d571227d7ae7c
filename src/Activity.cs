/*
 * Holds one timetable activity: its teachers, subject, tag, durations, ids, active flag and
 * students text. It turns the activity into an XML element and reads one back. GenerateXML joins
 * eleven private builders in a fixed order into one tab-indented element, escapes text values and
 * leaves out entries equal to DEFINE.NULL. ImportFromXML fills this same object from the child
 * elements and returns it. AssigningObject copies every field from another Activity. GenerateXML
 * reads through Teachers_List, Subject and Activity_Tag, so all three must be non-null before it
 * runs; ImportFromXML sets all three.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.Security;

using TimeTableLinking.Globals;
using TimeTableLinking.Objects;

namespace TimeTableLinking.Objects
{
    public class Activity : AbstractObject
    {
        List<Teacher> atTeachers_List = null;
        Subject suSubject = null;
        Activity_Tag acttActivity_Tag = null;

        int iDuration = 0;
        int iTotalDuration = 0;
        int iId = 0;
        int iActivityGroupId = 0;

        bool bActive = false;

        string sStudents = null;

        #region Get/Set

        public List<Teacher> Teachers_List
        {
            get { return atTeachers_List; }
            set { atTeachers_List = value; }
        }
        public Subject Subject
        {
            get { return suSubject; }
            set { suSubject = value; }
        }
        public Activity_Tag Activity_Tag
        {
            get { return acttActivity_Tag; }
            set { acttActivity_Tag = value; }
        }
        public int Duration
        {
            get { return iDuration; }
            set { iDuration = value; }
        }
        public int Total_Duration
        {
            get { return iTotalDuration; }
            set { iTotalDuration = value; }
        }
        public int Id
        {
            get { return iId; }
            set { iId = value; }
        }
        public int Activity_Group_Id
        {
            get { return iActivityGroupId; }
            set { iActivityGroupId = value; }
        }
        public bool Active
        {
            get { return bActive; }
            set { bActive = value; }
        }
        public string Students
        {
            get { return sStudents; }
            set { sStudents = value; }
        }
        #endregion

        #region AssigningObject

        ///
        /// <summary>
        ///     Sets this objects values from passed object.
        /// </summary>
        /// <param name="aoObject">The Object to assign from.</param>
        public override void AssigningObject(AbstractObject aoObject)
        {
            // The cast throws InvalidCastException when aoObject is some other type. A null
            // argument gets past the cast and then fails on the next line.
            Activity actObject = (Activity)aoObject;

            // The teacher list is copied, so adding or removing a teacher on either one does not
            // show on the other. Subject and Activity_Tag are shared references.
            Teachers_List = actObject.Teachers_List == null ? null : new List<Teacher>(actObject.Teachers_List);
            this.Subject = actObject.Subject;
            this.Activity_Tag = actObject.Activity_Tag;
            this.Duration = actObject.Duration;
            this.Total_Duration = actObject.Total_Duration;
            this.Id = actObject.Id;
            this.Activity_Group_Id = actObject.Activity_Group_Id;
            this.Active = actObject.Active;
            this.Students = actObject.Students;
        }

        #endregion AssigningObject

        #region Generate/Import XML

        /// 
        /// <summary>
        ///     Generates an XML based on the objects current values.
        /// </summary>
        public override string GenerateXML()
        {
            // The order of the placeholders fixes the order of the child elements. ImportFromXML
            // finds each element by name, so reading does not depend on this order.
            return string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}",
                                GenerateXML_Activity_Begin(),
                                GenerateXML_Teachers_List(),
                                GenerateXML_Subject(),
                                GenerateXML_Activity_Tag(),
                                GenerateXML_Duration(),
                                GenerateXML_Total_Duration(),
                                GenerateXML_Id(),
                                GenerateXML_Activity_Group_Id(),
                                GenerateXML_Active(),
                                GenerateXML_Students(),
                                GenerateXML_Activity_End());
        }

        /// 
        /// <summary>
        ///     Generates this object from the passed xml.
        /// </summary>
        /// <param name="Node"> The xml node to generate the object from.</param>
        /// <returns> The object that was generated from passed xml is returned.</returns>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // A new list replaces the existing one, so teachers already on this object are
            // dropped, not merged with the parsed ones; no matching nodes leaves it empty.
            Teachers_List = new List<Teacher>();

            XmlNodeList nlTeachers = Node.SelectNodes(DEFINE.Tag_Teacher);
            foreach (XmlNode xnTeacher in nlTeachers)
                Teachers_List.Add(new Teacher() { Name = xnTeacher.InnerText });

            // The Subject element is required: SelectSingleNode returns null when nothing matches,
            // and reading InnerText then throws. The same holds for Duration, Total_Duration, Id,
            // Activity_Group_Id and Active below.
            Subject = new Subject() { Name = Node.SelectSingleNode(DEFINE.Tag_Subject).InnerText };

            // The tag element is optional. A missing element gives a tag whose Name is the empty
            // string rather than a null Activity_Tag, so GenerateXML_Activity_Tag can still read
            // its Name.
            XmlNode xmlNode = Node.SelectSingleNode(DEFINE.Tag_Activity_Tag);
            string name = "";
            if (xmlNode != null)
                name = xmlNode.InnerText;
            Activity_Tag = new Activity_Tag() { Name = name };
            // Convert.ToInt32 throws FormatException on non-numeric text and OverflowException
            // beyond int range; for example, "3" gives 3 but "3.5" throws.
            Duration = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_Duration).InnerText);
            Total_Duration = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_Total_Duration).InnerText);
            Id = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_Id).InnerText);
            Activity_Group_Id = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_Activity_Group_Id).InnerText);
            // Convert.ToBoolean accepts "true" or "false" in any letter case, which matches the
            // lowercase words GenerateXML_Active writes; any other text throws FormatException.
            Active = Convert.ToBoolean(Node.SelectSingleNode(DEFINE.Tag_Active).InnerText);
            Students = GMETHOD.GetValueFromXmlNode(Node.SelectSingleNode(DEFINE.Tag_Students));

            return this;
        }

        private string GenerateXML_Activity_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_Activity);
        }
        private string GenerateXML_Activity_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_Activity);
        }
        private string GenerateXML_Teachers_List()
        {
            // Appends one line per teacher to DEFINE.NULL and skips teachers whose Name equals
            // DEFINE.NULL. A null Teachers_List throws in the foreach.
            string XML = DEFINE.NULL;
            foreach (Teacher Teacher in Teachers_List)
            {
                if (Teacher.Name != DEFINE.NULL)
                    XML += string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Teacher, SecurityElement.Escape(Teacher.Name));
            }
            return XML;
        }
        private string GenerateXML_Subject()
        {
            // SecurityElement.Escape turns <, >, &, quote and apostrophe into entity references,
            // so "A&B" is written as A&amp;B, and InnerText gives back A&B on import.
            if (Subject.Name != DEFINE.NULL)
                return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Subject, SecurityElement.Escape(Subject.Name));
            return DEFINE.NULL;
        }
        private string GenerateXML_Activity_Tag()
        {
            if (Activity_Tag.Name != DEFINE.NULL)
                return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Activity_Tag, SecurityElement.Escape(Activity_Tag.Name));
            return DEFINE.NULL;
        }
        private string GenerateXML_Duration()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Duration, Duration.ToString());
        }
        private string GenerateXML_Total_Duration()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Total_Duration, Total_Duration.ToString());
        }
        private string GenerateXML_Id()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Id, Id);
        }
        private string GenerateXML_Activity_Group_Id()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Activity_Group_Id, Activity_Group_Id);
        }
        private string GenerateXML_Active()
        {
            // Writes fixed lowercase words in place of bool.ToString(), which gives "True" or
            // "False"; either form reads back through Convert.ToBoolean.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Active, Active ? "true" : "false");
        }
        private string GenerateXML_Students()
        {

            // Students is left out when it equals DEFINE.NULL. On import, the possibly null result
            // of SelectSingleNode is passed to GMETHOD.GetValueFromXmlNode.
            if (Students != DEFINE.NULL)
                return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Students, SecurityElement.Escape(Students));
            return DEFINE.NULL;
        }
        #endregion
    }
}
