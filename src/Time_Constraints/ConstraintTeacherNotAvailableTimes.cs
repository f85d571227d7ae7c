/*
 * Stores a weighted set of day/hour slots for one teacher in two forms: a "~"-separated string of
 * "(day,hour)" entries and a SortedList of Teacher_Not_Available_Time objects.
 * String2List_InternalConversion fills the SortedList from an ID string and rewrites the string
 * with names. GetStringIDs goes the other way, turning the list's names back into an ID string.
 * GenerateXML writes the list as nested entry elements, and ImportFromXML reads those elements
 * into a new instance. Teacher_Not_Available_Time is the slot type that both the list and the
 * nested XML elements use.
 */
using System;
using System.Collections;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;
using TimeTableLinking.Objects;

namespace TimeTableLinking.Objects.Time_Constraints
{
	public class ConstraintTeacherNotAvailableTimes : Time_Constraint
	{
		/// <summary>
		/// AssigningObject does not copy Tag_Constraint, so each instance gets it here, including
		/// the one ImportFromXML returns.
		/// </summary>
		public ConstraintTeacherNotAvailableTimes()
		{
			Tag_Constraint = DEFINE.Tag_ConstraintTeacherNotAvailableTimes;
		}

		private int intWeight_Percentage;
		public int Weight_Percentage
		{
			get {return intWeight_Percentage;}
			set {intWeight_Percentage = value;}
		}		
		
		private string strTeacher;
		public string Teacher
		{
			get {return strTeacher;}
			set {strTeacher = value;}
		}
		
		/// <summary>
		/// The count is stored and written as given, and no method here recomputes it from the
		/// list; String2List_InternalConversion only uses it to skip parsing when it is 0.
		/// </summary>
		private int intNumber_of_Not_Available_Times;
		public int Number_of_Not_Available_Times
		{
			get {return intNumber_of_Not_Available_Times;}
			set {intNumber_of_Not_Available_Times = value;}
		}
		
		/// <summary>
		/// An entry string looks like "(1,3)~(2,5)": each entry is a parenthesised day and hour
		/// separated by a comma, and entries are joined by "~" with none at the ends. It holds IDs
		/// before String2List_InternalConversion runs, and names after that method or after
		/// ImportFromXML.
		/// </summary>
		private string strNot_Available_Time_List;
		public string Not_Available_Time_List
		{
			get {return strNot_Available_Time_List;}
			set {strNot_Available_Time_List = value;}
		}
		
		/// <summary>
		/// Keyed by entry text; SortedList orders by key, so index order follows the string order
		/// of the keys rather than insertion order, and a repeated key makes Add throw
		/// ArgumentException.
		/// </summary>
		private SortedList slNot_Available_Times_List;
		public SortedList Not_Available_Times_List
		{
			get {return slNot_Available_Times_List;}
			set {slNot_Available_Times_List = value;}
		}

		#region IObject Members

		/// <summary>
		/// The list is copied from the source, so later edits to either object's
		/// Not_Available_Times_List do not show in the other.
		/// </summary>
		public override void AssigningObject(AbstractObject aoObject)
		{
			ConstraintTeacherNotAvailableTimes cntnatNotAvailableTimes = (ConstraintTeacherNotAvailableTimes)aoObject;

			this.Weight_Percentage = cntnatNotAvailableTimes.Weight_Percentage;
			this.Teacher = cntnatNotAvailableTimes.Teacher;
			this.Number_of_Not_Available_Times = cntnatNotAvailableTimes.Number_of_Not_Available_Times;
			this.Not_Available_Time_List = cntnatNotAvailableTimes.Not_Available_Time_List;
			this.Not_Available_Times_List = cntnatNotAvailableTimes.Not_Available_Times_List == null ? null : new SortedList(cntnatNotAvailableTimes.Not_Available_Times_List);
		}

		/// <summary>
		/// Parses Not_Available_Time_List and adds one Teacher_Not_Available_Time per entry to
		/// Not_Available_Times_List, keeping any entries already there. Traced for "(1,3)~(2,5)":
		/// the loop takes "(1,3)", reads day ID "1" between '(' and ',' and hour ID "3" between ','
		/// and ')', looks up their names and adds the item under key "(1,3)". The text after the
		/// last '~', "(2,5)", is handled by the copy of the same steps after the loop. Nothing
		/// happens when Number_of_Not_Available_Times is 0, whatever the string holds.
		/// </summary>
		public void String2List_InternalConversion()
		{
			string strNotAvailableTimes = this.Not_Available_Time_List;
			string strNotAvailableTimes_Names = "";
			string strDay;
			string strHour;
			if(Not_Available_Times_List==null)
				Not_Available_Times_List = new SortedList();
			if(this.Number_of_Not_Available_Times!=0)
			{
				string tempstr;
				// pos marks the first separator; with a single entry it is -1, so the loop is
				// skipped and only the block after it runs.
				int pos = strNotAvailableTimes.IndexOf('~');
				int tempint=0;
				string strNotAvailableTime_Temp;
				while(pos!=-1)
				{
					// The whole entry text, in its ID form, becomes the SortedList key.
					strNotAvailableTime_Temp = strNotAvailableTimes.Substring(0,pos);
					tempstr = strNotAvailableTime_Temp;
					tempint = tempstr.IndexOf('(');
					tempstr = tempstr.Substring(tempint + 1);
					tempint = tempstr.IndexOf(',');
					strDay = tempstr.Substring(0, tempint);
					tempstr = tempstr.Substring(tempint + 1);
					tempint = tempstr.IndexOf(')');
					strHour = tempstr.Substring(0, tempint);
					
					Teacher_Not_Available_Time tnatNotAvailableTime = new Teacher_Not_Available_Time();
					
					tnatNotAvailableTime.Day = new Day();
					tnatNotAvailableTime.Day.Name = GMETHOD.EntityID2Entity(strDay, GMETHOD.EntityType.day);
					
					tnatNotAvailableTime.Hour = new Hour();
					tnatNotAvailableTime.Hour.Name = GMETHOD.EntityID2Entity(strHour, GMETHOD.EntityType.hour);
					
					Not_Available_Times_List.Add(strNotAvailableTime_Temp, tnatNotAvailableTime);	//Add element to the Not_Available_Times_List
					// Swaps the IDs for the looked-up names only inside this entry, giving the
					// text appended to the rebuilt string; the key added just above keeps the ID
					// form.
					strNotAvailableTime_Temp = strNotAvailableTime_Temp.Replace("(" + strDay + ",", "(" + tnatNotAvailableTime.Day.Name + ",");
					strNotAvailableTime_Temp = strNotAvailableTime_Temp.Replace("," + strHour + ")", "," + tnatNotAvailableTime.Hour.Name + ")");

					// Entries are joined with "~", so the rebuilt Not_Available_Time_List keeps
					// its separators.
					strNotAvailableTimes_Names += strNotAvailableTime_Temp + "~";

					strNotAvailableTimes = strNotAvailableTimes.Substring(pos + 1);	//Delete the head element of our strNotAvailableTimes
					pos = strNotAvailableTimes.IndexOf('~');	//Find the next 
				}

				//Proccess the last element of this list
				strNotAvailableTime_Temp = strNotAvailableTimes;
				tempstr = strNotAvailableTime_Temp;
				tempint = tempstr.IndexOf('(');
				tempstr = tempstr.Substring(tempint + 1);
				tempint = tempstr.IndexOf(',');
				strDay = tempstr.Substring(0, tempint);
				tempstr = tempstr.Substring(tempint + 1);
				tempint = tempstr.IndexOf(')');
				strHour = tempstr.Substring(0, tempint);

				Teacher_Not_Available_Time tnatNotAvailableTime_Last = new Teacher_Not_Available_Time();

				tnatNotAvailableTime_Last.Day = new Day();
				tnatNotAvailableTime_Last.Day.Name = GMETHOD.EntityID2Entity(strDay, GMETHOD.EntityType.day);

				tnatNotAvailableTime_Last.Hour = new Hour();
				tnatNotAvailableTime_Last.Hour.Name = GMETHOD.EntityID2Entity(strHour, GMETHOD.EntityType.hour);

				Not_Available_Times_List.Add(strNotAvailableTime_Temp, tnatNotAvailableTime_Last);	//Add element to the Not_Available_Times_List
				strNotAvailableTime_Temp = strNotAvailableTime_Temp.Replace("(" + strDay + ",", "(" + tnatNotAvailableTime_Last.Day.Name + ",");
				strNotAvailableTime_Temp = strNotAvailableTime_Temp.Replace("," + strHour + ")", "," + tnatNotAvailableTime_Last.Hour.Name + ")");

				strNotAvailableTimes_Names += strNotAvailableTime_Temp;

				// Overwrites the source string with names, so running this method twice on one
				// object fails on the names where it expects IDs.
				Not_Available_Time_List = strNotAvailableTimes_Names;
			}
		}
		
		/// <summary>
		/// Rebuilds an ID string from the SortedList values in key order. Each item's Day.Name and
		/// Hour.Name go through Entity2EntityID and are written as "(dayID,hourID)", with '~'
		/// before every entry except the first. It reads values, not keys, so it handles lists
		/// built by String2List_InternalConversion (ID keys) or by ImportFromXML (name keys). An
		/// empty list gives "", and a null list throws at Count, so one of those two methods must
		/// run first. For keys "(10,1)" and "(2,1)", the "(10,1)" item comes first because '1'
		/// sorts before '2'.
		/// </summary>
		public string GetStringIDs()
		{
			string strNotAvailableTimes = "";

			int count=0;
			while(count<Not_Available_Times_List.Count)
			{
				Teacher_Not_Available_Time thatNAVT = (Teacher_Not_Available_Time)Not_Available_Times_List.GetByIndex(count);
				
				string day = thatNAVT.Day.Name;
				string strDayID = GMETHOD.Entity2EntityID(day, GMETHOD.EntityType.day);
					
				string hour = thatNAVT.Hour.Name;
				string strHourID = GMETHOD.Entity2EntityID(hour, GMETHOD.EntityType.hour);
				
				if(count>0)
					strNotAvailableTimes += '~';
				strNotAvailableTimes += '(';
				strNotAvailableTimes += strDayID;
				strNotAvailableTimes += ',';
				strNotAvailableTimes += strHourID;
				strNotAvailableTimes += ')';
			
				count++;
			}
			return strNotAvailableTimes;
		
		}

		/// <summary>
		/// Number_of_Not_Available_Times is written as stored, so the number in that element and
		/// the count of entry elements come from different fields.
		/// </summary>
		public override string GenerateXML()
		{
			string strXmlConstraintTeacherNotAvailableTimes = "";

			strXmlConstraintTeacherNotAvailableTimes = string.Format("{0}{1}{2}{3}{4}{5}", this.GenerateXML_ConstraintTeacherNotAvailableTimes_Begin(),
				this.GenerateXML_ConstraintTeacherNotAvailableTimes_Weight_Percentage(),
				this.GenerateXML_ConstraintTeacherNotAvailableTimes_Teacher(),
				this.GenerateXML_ConstraintTeacherNotAvailableTimes_Number_of_Not_Available_Times(),
				this.GenerateXML_ConstraintTeacherNotAvailableTimes_Not_Available_Time_List(),
				this.GenerateXML_ConstraintTeacherNotAvailableTimes_End());

			return strXmlConstraintTeacherNotAvailableTimes;
		}
		/// <summary>
		/// Builds a new instance from the node and leaves the receiver as it was: a shallow
		/// snapshot is saved, this object is filled from XML, its values are copied into the
		/// returned object, and the snapshot is restored. The snapshot shares the receiver's old
		/// SortedList, and this.Not_Available_Times_List is replaced rather than changed, so the
		/// old list stays untouched; the restore then gives the receiver a copy of it, not the same
		/// instance. An exception while parsing skips the restore and leaves the receiver partly
		/// overwritten.
		/// </summary>
		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			ConstraintTeacherNotAvailableTimes cntnatNotAvailableTimes = (ConstraintTeacherNotAvailableTimes)this.MemberwiseClone();
			this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherNotAvailableTimes_Weight_Percentage).InnerText);
			this.Teacher = Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherNotAvailableTimes_Teacher).InnerText;
			this.Number_of_Not_Available_Times = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherNotAvailableTimes_Number_of_Not_Available_Times).InnerText);
			// SelectNodes returns every child with the entry tag; if there are none, the result is
			// an empty list and an empty Not_Available_Time_List.
			XmlNodeList xnlNot_Available_Times_List = Node.SelectNodes(DEFINE.Tag_ConstraintTeacherNotAvailableTimes_Not_Available_Time_List);
			this.Not_Available_Times_List = new SortedList();
			foreach(XmlNode node in xnlNot_Available_Times_List)
			{
				Teacher_Not_Available_Time tnatNot_Available_Time = new Teacher_Not_Available_Time();
				tnatNot_Available_Time.Day = new Day();
				tnatNot_Available_Time.Day.Name = node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherNotAvailableTimes_Teacher_Not_Available_Time_Day).InnerText;
				tnatNot_Available_Time.Hour = new Hour();
				tnatNot_Available_Time.Hour.Name = node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherNotAvailableTimes_Teacher_Not_Available_Time_Hour).InnerText;

				// Keys here are built from the day and hour names read from the XML, not from IDs,
				// so two entries with the same day and hour make Add throw ArgumentException.
				string strKeys = "("
								+ tnatNot_Available_Time.Day.Name
								+ ","
								+ tnatNot_Available_Time.Hour.Name
								+ ")";
				Not_Available_Times_List.Add(strKeys, tnatNot_Available_Time);
			}

			// Rebuilds the string form from the list in key order, joined by '~' with no separator
			// before the first entry; the empty-string test works because every entry starts with
			// "(" and so is never empty.
			string strNot_Available_Time_List = "";
			int count = 0;
			while(count < this.Not_Available_Times_List.Count)
			{
				Teacher_Not_Available_Time tnatNAVT = (Teacher_Not_Available_Time)this.Not_Available_Times_List.GetByIndex(count);
				string strSingleTeacherNAVT = "(";
				strSingleTeacherNAVT += tnatNAVT.Day.Name.ToString();
				strSingleTeacherNAVT += ",";
				strSingleTeacherNAVT += tnatNAVT.Hour.Name.ToString();
				strSingleTeacherNAVT += ")";
				if(strNot_Available_Time_List!="")
				{
					strNot_Available_Time_List += '~';
				}
				strNot_Available_Time_List += strSingleTeacherNAVT;
				count++;
			}

			this.Not_Available_Time_List = strNot_Available_Time_List;

			ConstraintTeacherNotAvailableTimes cntnatNotAvailableTime_Return = new ConstraintTeacherNotAvailableTimes();
			cntnatNotAvailableTime_Return.AssigningObject(this);

			// Restores the receiver: AssigningObject copies the snapshot's list into a new
			// SortedList, or keeps null if the list was null.
			this.AssigningObject(cntnatNotAvailableTimes);
			return cntnatNotAvailableTime_Return;
		}

		#endregion

		private string GenerateXML_ConstraintTeacherNotAvailableTimes_Begin()
		{
			string strXmlConstraintTeacherNotAvailableTimes_Begin = "";
			
			strXmlConstraintTeacherNotAvailableTimes_Begin = string.Format("\t<{0}>\n", 
				DEFINE.Tag_ConstraintTeacherNotAvailableTimes);

			return strXmlConstraintTeacherNotAvailableTimes_Begin;
		}

		private string GenerateXML_ConstraintTeacherNotAvailableTimes_End()
		{
			string strXmlConstraintTeacherNotAvailableTimes_End = "";
			
			strXmlConstraintTeacherNotAvailableTimes_End = string.Format("\t</{0}>\n", 
				DEFINE.Tag_ConstraintTeacherNotAvailableTimes);

			return strXmlConstraintTeacherNotAvailableTimes_End;
		}
		private string GenerateXML_ConstraintTeacherNotAvailableTimes_Weight_Percentage()
		{
			string strXmlConstraintTeacherNotAvailableTimes_Weight_Percentage = "";
			
			strXmlConstraintTeacherNotAvailableTimes_Weight_Percentage 
				= string.Format("\t\t<{0}>{1}</{0}>\n", 
				DEFINE.Tag_ConstraintTeacherNotAvailableTimes_Weight_Percentage, 
				this.Weight_Percentage.ToString());

			return strXmlConstraintTeacherNotAvailableTimes_Weight_Percentage;
		}

		private string GenerateXML_ConstraintTeacherNotAvailableTimes_Teacher()
		{
			string strXmlConstraintTeacherNotAvailableTimes_Teacher = "";
			
			strXmlConstraintTeacherNotAvailableTimes_Teacher 
				= string.Format("\t\t<{0}>{1}</{0}>\n", 
				DEFINE.Tag_ConstraintTeacherNotAvailableTimes_Teacher, 
				SecurityElement.Escape(this.Teacher.ToString()));

			return strXmlConstraintTeacherNotAvailableTimes_Teacher;
		}

		private string GenerateXML_ConstraintTeacherNotAvailableTimes_Number_of_Not_Available_Times()
		{
			string strXmlConstraintTeacherNotAvailableTimes_Number_of_Not_Available_Times = "";
			
			strXmlConstraintTeacherNotAvailableTimes_Number_of_Not_Available_Times 
				= string.Format("\t\t<{0}>{1}</{0}>\n", 
				DEFINE.Tag_ConstraintTeacherNotAvailableTimes_Number_of_Not_Available_Times, 
				this.Number_of_Not_Available_Times.ToString());

			return strXmlConstraintTeacherNotAvailableTimes_Number_of_Not_Available_Times;
		}

		/// <summary>
		/// Starts from DEFINE.NULL and appends each item's XML in key order, prefixed with three
		/// tabs and followed by a newline. Because the item text already ends in a newline, each
		/// entry is followed by a blank line, and only its first line gets the extra tabs. A null
		/// list throws at Count.
		/// </summary>
		private string GenerateXML_ConstraintTeacherNotAvailableTimes_Not_Available_Time_List()
		{
			string strXmlConstraintTeacherNotAvailableTimes_Not_Available_Time_List = DEFINE.NULL;

			for(int count=0; count < Not_Available_Times_List.Count; count++)
			{
				Teacher_Not_Available_Time tnatNot_Available_Time = (Teacher_Not_Available_Time)Not_Available_Times_List.GetByIndex(count);
				strXmlConstraintTeacherNotAvailableTimes_Not_Available_Time_List += string.Format("\t\t\t{0}\n", tnatNot_Available_Time.GenerateXML());
			}

			return strXmlConstraintTeacherNotAvailableTimes_Not_Available_Time_List;
		}
		
	}

	/// <summary>
	/// Represents one day/hour slot; its XML is an entry element with a day child and an hour
	/// child, the same children that the constraint's ImportFromXML reads.
	/// </summary>
	public class Teacher_Not_Available_Time : AbstractObject
	{
		public Teacher_Not_Available_Time()
		{
			Tag_Constraint = DEFINE.Tag_ConstraintTeacherNotAvailableTimes_Not_Available_Time_List;
		}

		private Day dayDay;
		public Day Day
		{
			get {return dayDay;}
			set {dayDay = value;}
		}
		
		private Hour hourHour;
		public Hour Hour
		{
			get {return hourHour;}
			set {hourHour = value;}
		}

		#region IObject Members

		/// <summary>
		/// Shares the source's Day and Hour objects instead of copying them, so a later change to
		/// Day.Name on one shows in both.
		/// </summary>
		public override void AssigningObject(AbstractObject aoObject)
		{
			Teacher_Not_Available_Time tnat = (Teacher_Not_Available_Time)aoObject;

			this.Day = tnat.Day;
			this.Hour = tnat.Hour;
		}

		public override string GenerateXML()
		{
			string strXmlTeacher_Not_Available_Time = "";

			strXmlTeacher_Not_Available_Time = string.Format("{0}{1}{2}{3}", 
				this.GenerateXML_Teacher_Not_Available_Time_Begin(), 
				this.GenerateXML_Teacher_Not_Available_Time_Day(), 
				this.GenerateXML_Teacher_Not_Available_Time_Hour(), 
				this.GenerateXML_Teacher_Not_Available_Time_End());

			return strXmlTeacher_Not_Available_Time;
		}
		/// <summary>
		/// Unlike the constraint's import, this fills and returns the receiver itself; both child
		/// elements must exist, or InnerText is read from null and throws.
		/// </summary>
		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			Day dayDay = new Day();
			dayDay.Name = Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherNotAvailableTimes_Teacher_Not_Available_Time_Day).InnerText;
			this.Day = dayDay;
			Hour hourHour = new Hour();
			hourHour.Name = Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherNotAvailableTimes_Teacher_Not_Available_Time_Hour).InnerText;
			this.Hour = hourHour;

			return this;
		}
		#endregion

		private string GenerateXML_Teacher_Not_Available_Time_Begin()
		{
			string strXmlTeacher_Not_Available_Time_Begin = "";
			
			strXmlTeacher_Not_Available_Time_Begin = string.Format("\t\t<{0}>\n", 
				DEFINE.Tag_ConstraintTeacherNotAvailableTimes_Not_Available_Time_List);

			return strXmlTeacher_Not_Available_Time_Begin;
		}

		private string GenerateXML_Teacher_Not_Available_Time_End()
		{
			string strXmlTeacher_Not_Available_Time_End = "";
			
			strXmlTeacher_Not_Available_Time_End = string.Format("\t\t</{0}>\n", 
				DEFINE.Tag_ConstraintTeacherNotAvailableTimes_Not_Available_Time_List);

			return strXmlTeacher_Not_Available_Time_End;
		}

		private string GenerateXML_Teacher_Not_Available_Time_Day()
		{
			string strXmlTeacher_Not_Available_Time_Day = "";
			
			// Day must be non-null here; the text written is Day.ToString(), escaped, and an
			// import reads that text back as Day.Name.
			strXmlTeacher_Not_Available_Time_Day 
				= string.Format("\t\t\t<{0}>{1}</{0}>\n", 
				DEFINE.Tag_ConstraintTeacherNotAvailableTimes_Teacher_Not_Available_Time_Day, 
				SecurityElement.Escape(this.Day.ToString()));

			return strXmlTeacher_Not_Available_Time_Day;
		}
		
		private string GenerateXML_Teacher_Not_Available_Time_Hour()
		{
			string strXmlTeacher_Not_Available_Time_Hour = "";
			
			strXmlTeacher_Not_Available_Time_Hour 
				= string.Format("\t\t\t<{0}>{1}</{0}>\n", 
				DEFINE.Tag_ConstraintTeacherNotAvailableTimes_Teacher_Not_Available_Time_Hour, 
				SecurityElement.Escape(this.Hour.ToString()));

			return strXmlTeacher_Not_Available_Time_Hour;
		}
	}
}
