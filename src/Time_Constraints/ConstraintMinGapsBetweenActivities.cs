/*
 * Holds a minimum-gaps constraint over a set of activities and keeps the activity ids in two
 * forms: one '~'-joined string and a SortedList keyed by id. ImportFromXML builds the string from
 * the XML and returns a new object whose list is null. String2List_InternalConversion fills the
 * list from the string. GenerateXML writes the ids from the list, so that conversion must run
 * first. The instance that ImportFromXML is called on keeps its earlier values.
 */
using System;
using System.Xml;
using System.Collections;
using System.Security;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
	public class ConstraintMinGapsBetweenActivities : Time_Constraint
	{
		public ConstraintMinGapsBetweenActivities()
		{
			this.Tag_Constraint = DEFINE.Tag_ConstraintMinGapsBetweenActivities;

		}

		public int Weight_Percentage { get; set; } // The first tag in any constraint
		public int Number_of_Activities { get; set; } // The second tag
		public string Activity_Id_List { get; set; } // The third tag
        public int MinGaps { get; set; } // The fourth tag
		/// <summary>
		/// Keys and values are both the id string. SortedList orders them with the default
		/// comparer, so "10" sorts before "2".
		/// </summary>
		SortedList Activity_Ids_List;

		public override void AssigningObject (AbstractObject aoObject)
		{
			ConstraintMinGapsBetweenActivities cMinGapsBetweenActivities = (ConstraintMinGapsBetweenActivities)aoObject;
			Weight_Percentage = cMinGapsBetweenActivities.Weight_Percentage;
			Number_of_Activities = cMinGapsBetweenActivities.Number_of_Activities;
			MinGaps = cMinGapsBetweenActivities.MinGaps;
			Activity_Id_List = cMinGapsBetweenActivities.Activity_Id_List;
			// Copies the list, so a change through either object is not seen by the other.
			this.Activity_Ids_List = cMinGapsBetweenActivities.Activity_Ids_List == null ? null : new SortedList(cMinGapsBetweenActivities.Activity_Ids_List);



		}

		/// <summary>
		/// Splits Activity_Id_List on '~' and adds each part; for example "3~1~2" gives keys "1",
		/// "2", "3". A Number_of_Activities of zero leaves the list empty without reading the
		/// string. A repeated id, or a second call on the same string, throws from SortedList.Add.
		/// </summary>
		public void String2List_InternalConversion()
		{
			if (this.Activity_Ids_List == null)
				this.Activity_Ids_List = new SortedList();
			if (this.Number_of_Activities == 0)
				return;
			
			string temp = this.Activity_Id_List;
			int iIndex = temp.IndexOf('~');

			while(iIndex != -1)
			{
				string sID = temp.Substring(0, iIndex);
				temp = temp.Substring(iIndex+1);
				iIndex = temp.IndexOf('~');
				Activity_Ids_List.Add(sID, sID);
			}
			// The text after the last '~' is the final id, or the whole string when it has no '~'.
			string s = temp;
			Activity_Ids_List.Add(s, s);
		}
		
		public override string GenerateXML()
		{
			return string.Format("{0}{1}{2}{3}{4}{5}",GenerateXML_ConstraintMinGapsBetweenActivities_Begin(),GenerateXML_ConstraintMinGapsBetweenActivities_Weight_Percentage(),
				GenerateXML_ConstraintMinGapsBetweenActivities_Number_of_Activities(),GenerateXML_ConstraintMinGapsBetweenActivities_Activity_Id_List(), GenerateXML_ConstraintMinGapsBetweenActivities_MinGaps(),
				GenerateXML_ConstraintMinGapsBetweenActivities_End());
		}

		public override AbstractObject ImportFromXML (XmlNode Node)
		{
			ConstraintMinGapsBetweenActivities Clone = (ConstraintMinGapsBetweenActivities)this.MemberwiseClone();

            Weight_Percentage = Convert.ToInt32((Node.SelectSingleNode(DEFINE.Tag_ConstraintMinGapsBetweenActivities_Weight_Percentage)).InnerText);
            Number_of_Activities = Convert.ToInt32((Node.SelectSingleNode(DEFINE.Tag_ConstraintMinGapsBetweenActivities_Number_of_Activities)).InnerText);
			MinGaps = Convert.ToInt32((Node.SelectSingleNode(DEFINE.Tag_ConstraintMinGapsBetweenActivities_MinGaps)).InnerText);
            // Number_of_Activities comes from its own tag and is not checked against the number of
            // id elements found here.
            XmlNodeList Activity_Id_List = Node.SelectNodes(DEFINE.Tag_ConstraintMinGapsBetweenActivities_Activity_Id);
			string temp = "";
			SortedList Temp_Sorted_List = new SortedList();
			
			foreach (XmlNode xmlNode in Activity_Id_List)
			{
				string s = xmlNode.InnerText;
				// A duplicate id throws ArgumentException. The sorted order sets the order of the
				// joined string; for example ids 7 and 3 give "3~7".
				Temp_Sorted_List.Add(s, s);
			}


			for(int i = 0; i < Temp_Sorted_List.Count; i++)
			{
				string s = (string)Temp_Sorted_List.GetByIndex(i);
				if(temp != "")
				{
					temp += '~';

				}
				temp += s;
			}
			this.Activity_Id_List = temp;

			ConstraintMinGapsBetweenActivities Result = new ConstraintMinGapsBetweenActivities();
			// Cleared so Result gets a null list instead of a copy. The restore from Clone below
			// copies the original list back into this.
			this.Activity_Ids_List = null;
			Result.AssigningObject(this);
			this.AssigningObject(Clone);
			return Result;

		}

		



		private string GenerateXML_ConstraintMinGapsBetweenActivities_Begin ()
		{
			return string.Format("\t<{0}>\n",
				DEFINE.Tag_ConstraintMinGapsBetweenActivities);
		}

		private string GenerateXML_ConstraintMinGapsBetweenActivities_End ()
		{
			return string.Format("\t</{0}>\n",
				DEFINE.Tag_ConstraintMinGapsBetweenActivities);
		}


        private string GenerateXML_ConstraintMinGapsBetweenActivities_Weight_Percentage()
		{
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintMinGapsBetweenActivities_Weight_Percentage, Weight_Percentage.ToString());
		}
		private string GenerateXML_ConstraintMinGapsBetweenActivities_Number_of_Activities()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintMinGapsBetweenActivities_Number_of_Activities, Number_of_Activities.ToString());
		}
		private string GenerateXML_ConstraintMinGapsBetweenActivities_Activity_Id_List()
		{
			string temp = DEFINE.NULL;
			// Throws if Activity_Ids_List is null, as it is on an object returned by ImportFromXML
			// until String2List_InternalConversion runs.
			for(int i = 0; i < Activity_Ids_List.Count; i ++)
			{
				string s = Activity_Ids_List.GetByIndex(i).ToString();
				temp += string.Format("\t\t<{0}>{1}</{0}>\n",
                    DEFINE.Tag_ConstraintMinGapsBetweenActivities_Activity_Id, SecurityElement.Escape(s));

			}
			return temp;
		}

        private string GenerateXML_ConstraintMinGapsBetweenActivities_MinGaps()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintMinGapsBetweenActivities_MinGaps, MinGaps.ToString());
        }

	}
}
