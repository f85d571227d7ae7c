/*
 * Holds a year with its name, student count and list of groups, each group with its subgroups, and
 * converts the whole tree to and from XML. ImportFromXML replaces the group list with Group and
 * Subgroup objects it builds itself from nested nodes. GenerateXML writes the year's own fields
 * and then each group's GenerateXML output in list order. AssigningObject copies the name, the
 * count and a new list holding the same group objects.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.Security;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects
{
    public class Year : AbstractObject
    {
        /// <summary>
        /// KhoiLopID and TenKhoiLop are not read, written or copied by ImportFromXML, GenerateXML
        /// or AssigningObject, so they only live in memory.
        /// </summary>
        private string khoiLopId;
        private string tenKhoiLop;
        string name;
        List<Group> list_Group;
        int number_of_Students;

        public string KhoiLopID
        {
            get { return khoiLopId; }
            set { khoiLopId = value; }
        }

        public string TenKhoiLop
        {
            get { return tenKhoiLop; }
            set { tenKhoiLop = value; }
        }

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

        public List<Group> Groups_List
        {
            get { return list_Group; }
            set { list_Group = value; }
        }

        public override void AssigningObject(AbstractObject aoObject)
        {
            Year gyYear = (Year)aoObject;
            Name = gyYear.Name;
            Number_of_Students = gyYear.Number_of_Students;

            // Groups_List is a copy of the source's list, so a change to
            // either year's Groups_List does not show in the other.
            Groups_List = gyYear.Groups_List == null ? null : new List<Group>(gyYear.Groups_List);
        }

        public override string GenerateXML()
        {
            return string.Format("{0}{1}{2}{3}{4}"
                               , GenerateXML_Year_Begin()
                               , GenerateXML_Name()
                               , GenerateXML_Number_of_Students()
                               , GenerateXML_Groups_List()
                               , GenerateXML_Year_End());
        }

        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            Name = Node.SelectSingleNode(DEFINE.Tag_Name).InnerText;
            Number_of_Students = System.Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_Number_of_Students).InnerText);

            // The list is replaced, not appended to, so importing twice into the same Year leaves
            // only the second node's groups.
            Groups_List = new List<Group>();
            XmlNodeList nodeList_Group = (Node.SelectNodes(DEFINE.Tag_Group));
            // Each group is built here field by field, reading the same two children for groups
            // and subgroups. A year node with two group nodes, the first holding three subgroup
            // nodes, gives two groups, the first with three subgroups. No group nodes gives an
            // empty list.
            foreach (XmlNode node_Group in nodeList_Group)
            {
                Group group = new Group();
                group.Name = node_Group.SelectSingleNode(DEFINE.Tag_Name).InnerText;
                group.Number_of_Students = System.Convert.ToInt32(node_Group.SelectSingleNode(DEFINE.Tag_Number_of_Students).InnerText);

                // Import Subgroup
                group.Subgroups_List = new List<Subgroup>();
                XmlNodeList nodeList_subgroup = (node_Group.SelectNodes(DEFINE.Tag_Subgroup));

                foreach (XmlNode node_subgroup in nodeList_subgroup)
                {
                    Subgroup subgroup = new Subgroup();
                    subgroup.Name = node_subgroup.SelectSingleNode(DEFINE.Tag_Name).InnerText;
                    subgroup.Number_of_Students = System.Convert.ToInt32(node_subgroup.SelectSingleNode(DEFINE.Tag_Number_of_Students).InnerText);

                    group.Subgroups_List.Add(subgroup);
                }

                Groups_List.Add(group);
            }

            // Unlike the constraint classes, this method fills and returns this instance itself.
            return this;
        }

        #region GenerateXML

        string GenerateXML_Year_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_Year);
        }

        string GenerateXML_Year_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_Year);
        }

        string GenerateXML_Name()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Name, SecurityElement.Escape(Name));
        }

        string GenerateXML_Number_of_Students()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Number_of_Students, Number_of_Students.ToString());
        }

        string GenerateXML_Groups_List()
        {
            // The result starts from DEFINE.NULL and grows by one group's XML per list entry.
            string groups_List = DEFINE.NULL;

            // Groups_List must not be null here, as it is after construction without import or
            // after assigning from a Year whose list is null. A foreach over null throws
            // NullReferenceException.
            foreach (Group group in Groups_List)
                groups_List += group.GenerateXML();

            return groups_List;
        }

        #endregion
    }
}
