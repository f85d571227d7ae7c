/*
 * Holds one activity tag name and moves it between memory and XML. GenerateXML wraps one escaped
 * DEFINE.Tag_Name child in a DEFINE.Tag_Activity_Tag element with one tab of indent. ImportFromXML
 * reads that child back into the same instance, and AssigningObject copies the name from another
 * Activity_Tag.
 */
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects
{
    public class Activity_Tag : AbstractObject
    {
        string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public override void AssigningObject(AbstractObject aoObject)
        {
            // The cast throws InvalidCastException when aoObject is some other AbstractObject
            // subtype.
            Activity_Tag activity_Tag = (Activity_Tag)aoObject;
            Name = activity_Tag.Name;
        }

        public override string GenerateXML()
        {
            return string.Format("{0}{1}{2}"
                               , GenerateXML_Activity_Tag_Begin()
                               , GenerateXML_Name()
                               , GenerateXML_Activity_Tag_End());
        }

        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // Fills this instance in place and returns it. If the name child is missing,
            // SelectSingleNode returns null and reading InnerText throws.
            Name = Node.SelectSingleNode(DEFINE.Tag_Name).InnerText;
            return this;
        }

        #region GenerateXML

        string GenerateXML_Activity_Tag_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_Activity_Tag);
        }

        string GenerateXML_Activity_Tag_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_Activity_Tag);
        }

        string GenerateXML_Name()
        {
            // The name is escaped, so characters such as "&" read back unchanged.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Name, SecurityElement.Escape(Name));
        }

        #endregion
    }
}
