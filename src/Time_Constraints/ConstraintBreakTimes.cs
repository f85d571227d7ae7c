/*
 * Holds a break-times constraint: a weight, a stored count and a set of day-hour pairs kept in two
 * forms. Break_Time_List holds "(day,hour)" parts joined by '~', and Break_Times_List holds
 * Break_Time items. String2List_InternalConversion parses the string into the list, turns IDs into
 * names through GMETHOD.EntityID2Entity and rewrites the string with those names. GetStringIDs
 * goes the other way and rebuilds an ID string from the list. ImportFromXML builds both forms from
 * XML and returns them in a new object, leaving this as it was, and GenerateXML writes the list
 * through each Break_Time's own GenerateXML.
 */
using System;
using System.Xml;
using System.Collections;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
	public class ConstraintBreakTimes : Time_Constraint
	{
		private int      _Weight_Percentage;
		/// <summary>
		/// Written to XML as stored; nothing here keeps it equal to Break_Times_List.Count.
		/// </summary>
		private int      _Number_of_Break_Times;

		/// <summary>
		/// Text form, e.g. "(1,2)~(3,4)". String2List_InternalConversion reads its parts as IDs and
		/// rewrites them as names, while ImportFromXML fills it with names read from XML.
		/// </summary>
		private string   _Break_Time_List;
		/// <summary>
		/// Keyed by "(…,…)" part text. SortedList keeps keys sorted, so GetByIndex walks items in
		/// key order, not insertion order: "(10,1)" comes before "(2,1)".
		/// </summary>
		private SortedList _Break_Times_List;
	
		public ConstraintBreakTimes()
			: base()
		{
			this.Tag_Constraint = DEFINE.Tag_ConstraintBreakTimes;
		}

		public int      Weight_Percentage { get { return _Weight_Percentage; } set { _Weight_Percentage = value; } }
		public int      Number_of_Break_Times { get { return _Number_of_Break_Times; } set { _Number_of_Break_Times = value; } }

		public string   Break_Time_List       { get { return _Break_Time_List;       } set { _Break_Time_List = value;       } }
		public SortedList Break_Times_List      { get { return _Break_Times_List;      } set { _Break_Times_List = value;      } }

		#region Public Override Methods of AbstractObject

		/// <summary>
		/// Break_Times_List ends up as a copy of the source's SortedList, so a change to one
		/// object's list does not show in the other.
		/// </summary>
		public override void AssigningObject(AbstractObject aoObject)
		{
			ConstraintBreakTimes cbtObject = (ConstraintBreakTimes) aoObject;

			this.Weight_Percentage                 = cbtObject.Weight_Percentage;
			this.Number_of_Break_Times             = cbtObject.Number_of_Break_Times;
			this.Break_Time_List       = cbtObject.Break_Time_List;
			// The copy holds the same Break_Time instances, so editing an item's Day or Hour still
			// shows in both objects.
			this.Break_Times_List = cbtObject.Break_Times_List == null ? null : new SortedList(cbtObject.Break_Times_List);
		}

		/// <summary>
		/// Expects one or more "(dayID,hourID)" parts joined by '~'. A null string throws
		/// NullReferenceException, and a part with no ',' or ')' after its '(' makes Substring
		/// throw ArgumentOutOfRangeException, so an empty string throws too.
		/// </summary>
		public void String2List_InternalConversion()
		{
			// Entries are added to any list already present. Calling this twice, or passing a
			// string whose parts repeat, makes SortedList.Add throw ArgumentException for the
			// duplicate key.
			if (Break_Times_List == null)
				Break_Times_List = new SortedList();

			string Local_Break_Time_List = Break_Time_List;

			string Local_Break_Time_List_New = "";

			string Local_Break_Time_List_DayID  = "";
			string Local_Break_Time_List_HourID = "";
			
			int  Local_Break_Time_List_Pos = Local_Break_Time_List.IndexOf('~');
			int  Pos = 0;

			// Each pass handles the part before the next '~'. The part after the last '~', or the
			// whole string when there is none, is handled after the loop: for "(1,2)~(3,4)" the
			// loop sees "(1,2)" once and leaves "(3,4)" as the rest.
			while (Local_Break_Time_List_Pos != -1)
			{
				// get the string part (before '~')
				string Local_Break_Time_List_Part = Local_Break_Time_List.Substring(0, Local_Break_Time_List_Pos);

				string TempLocal_Break_Time_List = Local_Break_Time_List_Part;

					// cut away the part before the first '('
				Pos = TempLocal_Break_Time_List.IndexOf('(');
				// Pos is -1 when the part has no '(', and Substring(0) then keeps the whole part.
				TempLocal_Break_Time_List = TempLocal_Break_Time_List.Substring(Pos + 1);
				
				// find first ','
				Pos = TempLocal_Break_Time_List.IndexOf(',');
				Local_Break_Time_List_DayID = TempLocal_Break_Time_List.Substring(0, Pos);

				// cut away the part fom the first ',' away
				TempLocal_Break_Time_List = TempLocal_Break_Time_List.Substring(Pos + 1);

				Pos = TempLocal_Break_Time_List.IndexOf(')');
				// For "(1,2)": after '(' the text is "1,2)", giving day ID "1"; after ',' it is
				// "2)", giving hour ID "2".
				Local_Break_Time_List_HourID = TempLocal_Break_Time_List.Substring(0, Pos);
				
				Break_Time break_TimeItem = new Break_Time();
				
					break_TimeItem.Day = new Day();
					break_TimeItem.Day.Name = GMETHOD.EntityID2Entity(Local_Break_Time_List_DayID, GMETHOD.EntityType.Day);

					break_TimeItem.Hour = new Hour();
					break_TimeItem.Hour.Name = GMETHOD.EntityID2Entity(Local_Break_Time_List_HourID, GMETHOD.EntityType.Hour);

				// The key is the part as given, still holding IDs, not the rewritten name form.
				Break_Times_List.Add(Local_Break_Time_List_Part, break_TimeItem);

				// Replace swaps every occurrence of "(id," and ",id)". With names Mon and H1,
				// "(1,2)" becomes "(Mon,H1)".
				Local_Break_Time_List_Part = Local_Break_Time_List_Part.Replace("(" + Local_Break_Time_List_DayID + ",", "(" + break_TimeItem.Day.Name + ",");
				Local_Break_Time_List_Part = Local_Break_Time_List_Part.Replace("," + Local_Break_Time_List_HourID + ")", "," + break_TimeItem.Hour.Name + ")");

				// Each looped part gets a '~' here and the rest part below gets none, so the
				// rebuilt string keeps the original separators.
				Local_Break_Time_List_New += Local_Break_Time_List_Part + "~";


				Local_Break_Time_List      = Local_Break_Time_List.Substring(Local_Break_Time_List_Pos + 1);
				Local_Break_Time_List_Pos  = Local_Break_Time_List.IndexOf('~');
			}

			// get the rest
			string Local_Break_Time_List_Part_Rest = Local_Break_Time_List;

			string TempLocal_Break_Time_List_Rest = Local_Break_Time_List_Part_Rest;

				// cut away the part before the first '('
			Pos = TempLocal_Break_Time_List_Rest.IndexOf('(');
			TempLocal_Break_Time_List_Rest = TempLocal_Break_Time_List_Rest.Substring(Pos + 1);

			// find first ','
			Pos = TempLocal_Break_Time_List_Rest.IndexOf(',');
			// A trailing '~' leaves an empty rest, which has no ',' and throws
			// ArgumentOutOfRangeException here.
			Local_Break_Time_List_DayID = TempLocal_Break_Time_List_Rest.Substring(0, Pos);

			// cut away the part fom the first ',' away
			TempLocal_Break_Time_List_Rest = TempLocal_Break_Time_List_Rest.Substring(Pos + 1);

			Pos = TempLocal_Break_Time_List_Rest.IndexOf(')');
			Local_Break_Time_List_HourID = TempLocal_Break_Time_List_Rest.Substring(0, Pos);
			
			Break_Time break_TimeItem_Rest = new Break_Time();
				
				break_TimeItem_Rest.Day = new Day();
				break_TimeItem_Rest.Day.Name = GMETHOD.EntityID2Entity(Local_Break_Time_List_DayID, GMETHOD.EntityType.Day);

				break_TimeItem_Rest.Hour = new Hour();
				break_TimeItem_Rest.Hour.Name = GMETHOD.EntityID2Entity(Local_Break_Time_List_HourID, GMETHOD.EntityType.Hour);

			Break_Times_List.Add(Local_Break_Time_List_Part_Rest, break_TimeItem_Rest);

			Local_Break_Time_List_Part_Rest = Local_Break_Time_List_Part_Rest.Replace("(" + Local_Break_Time_List_DayID + ",", "(" + break_TimeItem_Rest.Day.Name + ",");
			Local_Break_Time_List_Part_Rest = Local_Break_Time_List_Part_Rest.Replace("," + Local_Break_Time_List_HourID + ")", "," + break_TimeItem_Rest.Hour.Name + ")");

			Local_Break_Time_List_New += Local_Break_Time_List_Part_Rest;

			// store into the exisiting variable
			Break_Time_List = Local_Break_Time_List_New;
		}

		/// <summary>
		/// Rebuilds the ID form from the list in key order, mapping names back through
		/// GMETHOD.Entity2EntityID. An empty list gives "", a null list throws
		/// NullReferenceException, and two items give "(d1,h1)~(d2,h2)".
		/// </summary>
		public string GetStringIDs()
		{
			string TempStringReturn = "";

			for (int i=0; i<Break_Times_List.Count; i++)
			{
				Break_Time CBT_Break_TimeItem = (Break_Time) Break_Times_List.GetByIndex(i);

				// extract the day
				string TempName_Day = CBT_Break_TimeItem.Day.Name;
				string TempName_DayID = GMETHOD.Entity2EntityID(TempName_Day, GMETHOD.EntityType.Day);

				// extract the hour
				string TempName_Hour = CBT_Break_TimeItem.Hour.Name; 
				string TempName_HourID = GMETHOD.Entity2EntityID(TempName_Hour, GMETHOD.EntityType.Hour);

				// The separator goes only between parts, so the result has no leading or trailing
				// '~'.
				if (i > 0)
					TempStringReturn += '~';

				TempStringReturn += '(';

				TempStringReturn += TempName_DayID;
				TempStringReturn += ',';
				TempStringReturn += TempName_HourID;

				TempStringReturn += ')';
			}

			return TempStringReturn;
		}

		public override string GenerateXML()
		{
			// Fixed order: opening tag, weight, count, one Break_Time element per list item in key
			// order, then the closing tag. Break_Times_List must not be null, since the item loop
			// reads its Count.
			return string.Format("{0}{1}{2}{3}{4}",
				GenerateXML_ConstraintBreakTimes_Begin(),
				GenerateXML_ConstraintBreakTimes_Weight_Percentage(),
				GenerateXML_ConstraintBreakTimes_Number_of_Break_Times(),
				GenerateXML_ConstraintBreakTimes_Break_Time_List(),
				GenerateXML_ConstraintBreakTimes_End());
		}

		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			// MemberwiseClone is shallow, so the snapshot shares this object's current list and
			// strings and keeps the old field values while this is overwritten below.
			ConstraintBreakTimes cbtObjectClone = (ConstraintBreakTimes) this.MemberwiseClone();

				// An exception between here and the restore (a missing child, non-numeric text or
				// a duplicate pair) leaves this with the fields already set, because the restore
				// is never reached.
				this.Weight_Percentage     = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintBreakTimes_Weight_Percentage    ).InnerText);
				this.Number_of_Break_Times = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintBreakTimes_Number_of_Break_Times).InnerText);

				XmlNodeList breakTimeNodes = Node.SelectNodes(DEFINE.Tag_ConstraintBreakTimes_Break_Time);

				this.Break_Times_List = new SortedList();

				foreach (XmlNode breakTimeNode in breakTimeNodes)
				{
					Break_Time break_TimeItem = new Break_Time();

						break_TimeItem.Day = new Day();
						break_TimeItem.Day.Name = breakTimeNode.SelectSingleNode(DEFINE.Tag_ConstraintBreakTimes_Break_Time_Day).InnerText;

						break_TimeItem.Hour = new Hour();
						break_TimeItem.Hour.Name = breakTimeNode.SelectSingleNode(DEFINE.Tag_ConstraintBreakTimes_Break_Time_Hour).InnerText;

					// The key uses names as read from XML, e.g. "(Mon,H1)". Two Break_Time
					// children with the same day and hour make Add throw ArgumentException.
					string break_TimeKey = "(" + break_TimeItem.Day.Name + "," + break_TimeItem.Hour.Name + ")";

					this.Break_Times_List.Add(break_TimeKey, break_TimeItem);
				}

				// Rebuilds the string form from the list, so its parts follow key order rather
				// than document order and match the key text.
				string Local_Break_Time_List = "";

				for (int i = 0; i < Break_Times_List.Count; i++)
				{
					Break_Time CBT_Break_TimeItem = (Break_Time) Break_Times_List.GetByIndex(i);

					string Local_Break_Time_List_Part = "(";
					Local_Break_Time_List_Part += CBT_Break_TimeItem.Day.Name.ToString();
					Local_Break_Time_List_Part += ",";
					Local_Break_Time_List_Part += CBT_Break_TimeItem.Hour.Name.ToString();
					Local_Break_Time_List_Part += ")";

					if (Local_Break_Time_List != "")
						Local_Break_Time_List += '~';

					Local_Break_Time_List += Local_Break_Time_List_Part;
				}

				this.Break_Time_List = Local_Break_Time_List;

			ConstraintBreakTimes returnObject = new ConstraintBreakTimes();
				// returnObject takes a copy of this object's new SortedList. Restoring this
				// afterwards does not affect that list, because this then holds the snapshot's.
				returnObject.AssigningObject(this);
				this.AssigningObject(cbtObjectClone);

			return returnObject;
		}

		#endregion

		#region Private Methods

		// <ConstraintBreakTimes>
		private string GenerateXML_ConstraintBreakTimes_Begin()
		{
			return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintBreakTimes);
		}

		// </ConstraintBreakTimes>
		private string GenerateXML_ConstraintBreakTimes_End()
		{
			return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintBreakTimes);
		}

		// <Weight_Percentage>
		private string GenerateXML_ConstraintBreakTimes_Weight_Percentage()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintBreakTimes_Weight_Percentage, Weight_Percentage.ToString());
		}

		// <Number_of_Break_Times>
		private string GenerateXML_ConstraintBreakTimes_Number_of_Break_Times()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintBreakTimes_Number_of_Break_Times, Number_of_Break_Times.ToString());
		}

		// <Break_Time>
		private string GenerateXML_ConstraintBreakTimes_Break_Time_List()
		{
			string GenerateXML_Containers_List = DEFINE.NULL;

			for (int li = 0; li < Break_Times_List.Count; li++)
			{
				Break_Time item = (Break_Time) Break_Times_List.GetByIndex(li);
					// Each item's own XML already starts with two tabs and ends with a newline;
					// this line adds three more tabs in front and another newline after.
					GenerateXML_Containers_List += string.Format("\t\t\t{0}\n", item.GenerateXML());
			}

			return GenerateXML_Containers_List;
		}

		#endregion
	}
}
