/*
 * Holds a subgroup's name and student count and converts them to and from XML. ImportFromXML fills
 * this instance from a node, and AssigningObject copies both values from another Subgroup.
 */
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects
{
    public class Subgroup : AbstractObject
    {
        string name;
        int number_of_Students;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int Number_of_Students
        {
            get { return number_of_Students; }
            set { number_of_Students = value; }
        }

        public override void AssigningObject(AbstractObject aoObject)
        {
            // Throws InvalidCastException when aoObject is not a Subgroup.
            Subgroup subgroup = (Subgroup)aoObject;
            Name = subgroup.Name;
            Number_of_Students = subgroup.Number_of_Students;
        }

        public override string GenerateXML()
        {
            return string.Format("{0}{1}{2}{3}"
                               , GenerateXML_Subgroup_Begin()
                               , GenerateXML_Name()
                               , GenerateXML_Number_of_Students()
                               , GenerateXML_Subgroup_End());
        }

        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // This fills this instance in place from a subgroup element and returns it.
            Name = Node.SelectSingleNode(DEFINE.Tag_Name).InnerText;
            // Empty or non-numeric count text throws FormatException, and a value past Int32
            // throws OverflowException. A failure here comes after Name is set, so the new name
            // stays in place.
            Number_of_Students = System.Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_Number_of_Students).InnerText);
            return this;
        }

        #region GenerateXML

        string GenerateXML_Subgroup_Begin()
        {
            // Three tabs, deeper than Year's one, because subgroup elements are nested inside
            // group elements within a year, which is where Year.ImportFromXML looks for them.
            return string.Format("\t\t\t<{0}>\n", DEFINE.Tag_Subgroup);
        }

        string GenerateXML_Subgroup_End()
        {
            return string.Format("\t\t\t</{0}>\n", DEFINE.Tag_Subgroup);
        }

        string GenerateXML_Name()
        {
            return string.Format("\t\t\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Name, SecurityElement.Escape(Name));
        }

        string GenerateXML_Number_of_Students()
        {
            return string.Format("\t\t\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Number_of_Students, Number_of_Students.ToString());
        }

        #endregion
    }
}
