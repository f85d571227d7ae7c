/*
 * Holds one group record: four ID/name strings, a name, a student count and a list of Subgroup
 * objects. GenerateXML builds the group element as tab-indented text from Name, Number_of_Students
 * and each subgroup's own XML. ImportFromXML reads those same three parts back into this instance.
 * The four ID/name strings take no part in either direction, and only AssigningObject carries them
 * from one group to another.
 */
using System.Collections.Generic;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects
{
    public class Group : AbstractObject
    {
        private string _khoiLopID;
        private string _tenKhoiLop;
        private string _lopHocID;
        private string _tenLopHoc;

        private string _name;
        private int _numberOfStudents;
        /// <summary>
        /// Must be non-null before GenerateXML, because the subgroup loop there reads it without a
        /// check; ImportFromXML always sets a fresh list.
        /// </summary>
        private List<Subgroup> _subgroups_List;

        #region Properties
        public string KhoiLopID
        {
            get { return _khoiLopID; }
            set { _khoiLopID = value; }
        }
        public string TenKhoiLop
        {
            get { return _tenKhoiLop; }
            set { _tenKhoiLop = value; }
        }
        public string LopHocID
        {
            get { return _lopHocID; }
            set { _lopHocID = value; }
        }
        public string TenLopHoc
        {
            get { return _tenLopHoc; }
            set { _tenLopHoc = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public int Number_of_Students
        {
            get { return _numberOfStudents; }
            set { _numberOfStudents = value; }
        }
        public List<Subgroup> Subgroups_List
        {
            get { return _subgroups_List; }
            set { _subgroups_List = value; }
        }
        #endregion

        #region Public Function 
        /// <summary>
        /// The list is copied, so adding or removing a subgroup on either group does not show on the
        /// other.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            // A null argument passes the cast but throws NullReferenceException on the next line;
            // an argument of another type throws InvalidCastException before any field changes.
            Group g_Object = (Group)aoObject;
            this.KhoiLopID = g_Object.KhoiLopID;
            this.TenKhoiLop = g_Object.TenKhoiLop;
            this.LopHocID = g_Object.LopHocID;
            this.TenLopHoc = g_Object.TenLopHoc;
            this.Name = g_Object.Name;
            this.Number_of_Students = g_Object.Number_of_Students;
            // The copied list still points at the same Subgroup instances, so editing a subgroup's
            // fields shows through both groups.
            this.Subgroups_List = g_Object.Subgroups_List == null ? null : new List<Subgroup>(g_Object.Subgroups_List);
        }
        public override string GenerateXML()
        {
            // Fragment order fixes the element order: name, student count, then each subgroup, all
            // wrapped in the group tags at two tabs.
            return string.Format("{0}{1}{2}{3}{4}",
                GenerateXML_Group_Begin(),
                GenerateXML_Name(),
                GenerateXML_Number_of_Students(),
                GenerateXML_Subgroups_List(),
                GenerateXML_Group_End());
        }
        /// <summary>
        /// Fills this group in place from a group element, its subgroups included, and returns it.
        /// </summary>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // SelectSingleNode looks for a child with this tag; if it is absent it returns null,
            // and reading InnerText throws NullReferenceException while this is still unchanged.
            Name = Node.SelectSingleNode(DEFINE.Tag_Name).InnerText;
            // Non-numeric text makes Convert.ToInt32 throw FormatException after Name has already
            // been replaced.
            Number_of_Students = System.Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_Number_of_Students).InnerText);

            // Any earlier list is dropped, not merged; a group element with no subgroup children
            // yields an empty list, so GenerateXML still works.
            Subgroups_List = new List<Subgroup>();
            foreach (XmlNode node_Subgroup in Node.SelectNodes(DEFINE.Tag_Subgroup))
                Subgroups_List.Add((Subgroup)new Subgroup().ImportFromXML(node_Subgroup));

            // Returns the same instance it filled, so the caller's reference and the result are
            // one object.
            return this;
        }
        #endregion
   
        #region Private Functions
        private string GenerateXML_Group_Begin()
        {
            return string.Format("\t\t<{0}>\n", DEFINE.Tag_Group);
        }
        private string GenerateXML_Group_End()
        {
            return string.Format("\t\t</{0}>\n", DEFINE.Tag_Group);
        }
        private string GenerateXML_Name()
        {
            // Escape turns &, <, >, " and ' into entities, so a name cannot break the element.
            return string.Format("\t\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Name, SecurityElement.Escape(Name));
        }
        private string GenerateXML_Number_of_Students()
        {
            return string.Format("\t\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Number_of_Students, this.Number_of_Students.ToString());
        }
        private string GenerateXML_Subgroups_List()
        {
            string strOut = DEFINE.NULL;
            foreach (Subgroup sO in Subgroups_List)
                strOut += sO.GenerateXML();
            return strOut;
        }
        #endregion
    }
}
