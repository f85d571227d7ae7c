/*
 * Holds one constraint that gives a set of activities the same starting hour, with a weight and an
 * activity count. The IDs are kept as a '~'-joined string and as a SortedList whose keys and
 * values are the same ID text. String2List_InternalConversion fills the list from the string, and
 * GenerateXML writes one element per list entry. ImportFromXML returns an object without a list,
 * so String2List_InternalConversion must run on it before GenerateXML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Security;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintActivitiesSameStartingHour : Time_Constraint
    {
        /// <summary>
        /// Both key and value are the ID text, and keys sort as strings, so "10" comes before "9".
        /// </summary>
        private SortedList Activity_Ids_List;
        private int _Weight_Percentage;
        private int _Number_of_Activities;
        /// <summary>
        /// The IDs joined by '~', for example "12~3~7".
        /// </summary>
        private string _Activity_Id_List;


        public ConstraintActivitiesSameStartingHour()
        {
            this.Tag_Constraint = Globals.DEFINE.Tag_ConstraintActivitiesSameStartingHour;
		}

        //Define properties

        #region Weight_Percentage

        public int Weight_Percentage
        {
            get { return _Weight_Percentage; }
            set { _Weight_Percentage = value; }
        }
        #endregion


        #region Number_of_Activities
        public int Number_of_Activities
        {
            get { return _Number_of_Activities; }
            set { _Number_of_Activities = value; }
        }
        #endregion

        #region Activity_Id_List
        public string Activity_Id_List
        {
            get { return _Activity_Id_List; }
            set { _Activity_Id_List = value; }
        }
        #endregion

        //Method to assign object
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintActivitiesSameStartingHour cstrSSH = (ConstraintActivitiesSameStartingHour)(aoObject);
            this.Weight_Percentage = cstrSSH.Weight_Percentage;
            this.Number_of_Activities = cstrSSH.Number_of_Activities;
            this.Activity_Id_List = cstrSSH.Activity_Id_List;

            // The list is a copy of the source's list, so adding IDs
            // to one does not show in the other.
            this.Activity_Ids_List = cstrSSH.Activity_Ids_List == null ? null : new SortedList(cstrSSH.Activity_Ids_List);
        }

        /// <summary>
        /// Splits Activity_Id_List on '~' and adds each piece, including the part after the last
        /// '~'.
        /// </summary>
        public void String2List_InternalConversion()
        {
            string stringNow, stringID;

            int indexEndComma;

            if (this.Activity_Ids_List == null) this.Activity_Ids_List = new SortedList();

            // With a count of 0 the string is not read; a nonzero count with an empty string adds
            // one empty ID.
            if (Number_of_Activities == 0) return;
            stringNow = Activity_Id_List;

            indexEndComma = stringNow.IndexOf('~');
            while (indexEndComma != -1)
            {
                stringID = stringNow.Substring(0, indexEndComma);
                stringNow = stringNow.Substring(indexEndComma + 1);
                indexEndComma = stringNow.IndexOf('~');

                // A repeated ID makes SortedList.Add throw ArgumentException.
                this.Activity_Ids_List.Add(stringID, stringID);
            }

            stringID = stringNow;
            this.Activity_Ids_List.Add(stringID, stringID);
        }

        //Method to generate XML
        public override string GenerateXML()
        {
            // The parts follow a fixed order: root start, weight, count, IDs, root end.
            return string.Format("{0}{1}{2}{3}{4}",
            GenerateXML_ConstraintActivitiesSameStartingHour_Begin(),
            GenerateXML_ConstraintActivitiesSameStartingHour_Weight_Percentage(),
            GenerateXML_ConstraintActivitiesSameStartingHour_Number_of_Activities(),
            GenerateXML_ConstraintActivitiesSameStartingHour_Activity_Id_List(),
            GenerateXML_ConstraintActivitiesSameStartingHour_End());
        }

        //Method to import from XML
        public override AbstractObject ImportFromXML(XmlNode Node)
        {

            // The shallow clone keeps this object's values for the restore after parsing. A throw
            // before that restore leaves this object partly overwritten.
            ConstraintActivitiesSameStartingHour cstSSH = (ConstraintActivitiesSameStartingHour)this.MemberwiseClone(); //Create this object

            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesSameStartingHour_Weight_Percentage).InnerText);
            this.Number_of_Activities = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesSameStartingHour_Number_of_Activities).InnerText);
            XmlNodeList tempNodeList;
            tempNodeList = Node.SelectNodes(Globals.DEFINE.Tag_ConstraintActivitiesSameStartingDay_Activity_Id);

            string strActivitiesId = "";
            SortedList tempSortList = new SortedList();
            // The IDs pass through a SortedList, so a repeated ID in the XML throws
            // ArgumentException here.
            foreach (XmlNode tempNode in tempNodeList)
            {
                string strID = tempNode.InnerText;
                tempSortList.Add(strID, strID);
            }

            // Joins the IDs in sorted order; "7", "12" and "3" become "12~3~7".
            for (int i = 0; i < tempSortList.Count; i++)
            {
                string strID = (string)tempSortList.GetByIndex(i);
                if (strActivitiesId != "")
                {
                    strActivitiesId += '~';
                }

                strActivitiesId += strID;
            }

            this.Activity_Id_List = strActivitiesId;



            ConstraintActivitiesSameStartingHour returnObject = new ConstraintActivitiesSameStartingHour();
            // The returned object gets no Activity_Ids_List, neither this object's nor one rebuilt
            // from the parsed IDs.
            this.Activity_Ids_List = null;
            // This copies the null list, so calling GenerateXML on the result before
            // String2List_InternalConversion throws on Count.
            returnObject.AssigningObject(this);

            AssigningObject(cstSSH); //Restore this object using the memberwiseclone

            return returnObject;
        }

        #region GenerateXML
        private string GenerateXML_ConstraintActivitiesSameStartingHour_Begin()
        {
            return string.Format("\t<{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesSameStartingHour);
        }
        private string GenerateXML_ConstraintActivitiesSameStartingHour_End()
        {
            return string.Format("\t</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesSameStartingHour);
        }
        private string GenerateXML_ConstraintActivitiesSameStartingHour_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesSameStartingHour_Weight_Percentage, Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintActivitiesSameStartingHour_Number_of_Activities()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesSameStartingHour_Number_of_Activities, Number_of_Activities.ToString());
        }
        private string GenerateXML_ConstraintActivitiesSameStartingHour_Activity_Id_List()
        {
            string sreturn = Globals.DEFINE.NULL;
            // Needs a non-null list, which String2List_InternalConversion creates. Each ID is
            // escaped and written on its own line, in key order.
            for (int i = 0; i < this.Activity_Ids_List.Count; i++)
            {
                string ID = Activity_Ids_List.GetByIndex(i).ToString();
                sreturn += string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesNotOverlapping_Activity_Id, SecurityElement.Escape(ID));
            }

            return sreturn;
        }
        #endregion
    }
}
