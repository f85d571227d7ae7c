/*
 * Holds a weighted constraint made of teacher, subject, students and activity-tag strings plus a
 * set of (day, hour) slots. The slots are kept twice: as a '~'-joined "(day,hour)" string and as a
 * SortedList of Activities_Preferred_TimeSlot values keyed by "(x,y)" text.
 * String2List_InternalConversion fills the list from the string and turns codes into names through
 * GMETHOD. GetStringIDs turns the list back into an ID string. GenerateXML writes the fields and
 * one element per slot; ImportFromXML reads that layout into a new instance and leaves the
 * receiver as it was.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using TimeTableLinking.Globals;
using System.Collections;
using System.Security;

namespace TimeTableLinking.Objects.Time_Constraints
{
	public class ConstraintActivitiesPreferredTimeSlots : Time_Constraint
	{
		#region Declaration

        private int weight_Percentage;
		public int Weight_Percentage
		{
			get { return weight_Percentage; }
			set { weight_Percentage = value; }
		}

		private string teacher;
		public string Teacher
		{
			get { return teacher; }
			set { teacher = value; }
		}

		private string subject;
		public string Subject
		{
			get { return subject; }
			set { subject = value; }
		}

		private string students;
		public string Students
		{
			get { return students; }
			set { students = value; }
		}

		private string activity_Tag;
		public string Activity_Tag
		{
			get { return activity_Tag; }
			set { activity_Tag = value; }
		}

		/// <summary>
		/// Only zero versus non-zero matters in String2List_InternalConversion; the count is never
		/// compared with the number of items, and ImportFromXML stores it as read without
		/// recounting.
		/// </summary>
		private int number_of_Preferred_Time_Slots;
		public int Number_of_Preferred_Time_Slots
		{
			get { return number_of_Preferred_Time_Slots; }
			set { number_of_Preferred_Time_Slots = value; }
		}

		/// <summary>
		/// Holds '~'-separated "(day,hour)" items, e.g. "(a,b)~(c,d)".
		/// String2List_InternalConversion expects the code form and leaves the name form;
		/// ImportFromXML fills it from element texts and may shorten it.
		/// </summary>
		private string preferred_TimeSlot_List;
		public string Preferred_TimeSlot_List
		{
			get { return preferred_TimeSlot_List; }
			set { preferred_TimeSlot_List = value; }
		}

		/// <summary>
		/// Maps "(x,y)" key text to an Activities_Preferred_TimeSlot. GetStringIDs and the XML
		/// writer walk it by index, so their output follows sorted key order, not insertion order;
		/// it must be non-null before those calls.
		/// </summary>
		private SortedList preferred_TimeSlots_List;
		public SortedList Preferred_TimeSlots_List
		{
			get { return preferred_TimeSlots_List; }
			set { preferred_TimeSlots_List = value; }
		}

		#endregion Declaration

		public ConstraintActivitiesPreferredTimeSlots()
		{
			Tag_Constraint = Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots;
		}

		/// <summary>
		/// Copies the list but not its entries, so the two objects do not share one SortedList.
		/// </summary>
		public override void AssigningObject(AbstractObject aoObject)
		{
			// The cast throws InvalidCastException if aoObject is another AbstractObject type.
			ConstraintActivitiesPreferredTimeSlots temp = (ConstraintActivitiesPreferredTimeSlots)aoObject;
			Weight_Percentage = temp.Weight_Percentage;
			this.Teacher = temp.Teacher;
			this.Subject = temp.Subject;
			Students = temp.Students;
			this.Activity_Tag = temp.Activity_Tag;
			Number_of_Preferred_Time_Slots = temp.Number_of_Preferred_Time_Slots;
			Preferred_TimeSlot_List = temp.Preferred_TimeSlot_List;
            Preferred_TimeSlots_List = temp.Preferred_TimeSlots_List == null ? null : new SortedList(temp.Preferred_TimeSlots_List);
		}

		/// <summary>
		/// When the count is non-zero, Preferred_TimeSlot_List must be non-null and each item must
		/// hold '(', ',' and ')' in that order. Entries are added to the existing list without
		/// clearing it, so running twice on the same data repeats keys, which SortedList.Add
		/// rejects with ArgumentException.
		/// </summary>
		public void String2List_InternalConversion()
		{
			//若 Number_of_Preferred_Time_Slots==0 則表示無該項目約束
			if (Preferred_TimeSlots_List == null)
				Preferred_TimeSlots_List = new SortedList();

			if (Number_of_Preferred_Time_Slots == 0)
				return;

			//將此物件的 string_ListA 拆分成多個 ListA 元素
			string string_ListA = this.Preferred_TimeSlot_List;
			string string_ListB = "";
			string string_Day = "";
			string string_Time = "";
			string string_Item;
			string string_Rest;

			// Each pass takes the text before the next '~'; the last item has no trailing '~' and
			// is handled after the loop.
			int breakIndex = string_ListA.IndexOf('~');
			int breakIndex2 = 0;

			while (breakIndex != -1)
			{
				string_Item = string_ListA.Substring(0, breakIndex);
				string_Rest = string_Item;
				// The day code is the text between '(' and the first ',', and the time code is the
				// text between that ',' and the next ')'; for "(a,b)" this gives "a" and "b". A
				// missing ',' or ')' makes Substring throw.
				breakIndex2 = string_Rest.IndexOf('(');
				string_Rest = string_Rest.Substring(breakIndex2 + 1);
				breakIndex2 = string_Rest.IndexOf(',');
				string_Day = string_Rest.Substring(0, breakIndex2);
				string_Rest = string_Rest.Substring(breakIndex2 + 1);
				breakIndex2 = string_Rest.IndexOf(')');
				string_Time = string_Rest.Substring(0, breakIndex2);

				Activities_Preferred_TimeSlot activities_Preferred_TimeSlot = new Activities_Preferred_TimeSlot();
				activities_Preferred_TimeSlot.Day = new Day();
				activities_Preferred_TimeSlot.Day.Name = GMETHOD.EntityID2Entity(string_Day, GMETHOD.EntityType.Day);
				activities_Preferred_TimeSlot.Hour = new Hour();
				activities_Preferred_TimeSlot.Hour.Name = GMETHOD.EntityID2Entity(string_Time, GMETHOD.EntityType.Hour);
				// The key keeps the code form of the item, so it stays "(a,b)" even though the
				// stored Day and Hour hold names.
				Preferred_TimeSlots_List.Add(string_Item, activities_Preferred_TimeSlot);
				// The codes in string_Item are replaced by names before string_ListB collects it.
				string_Item = string_Item.Replace("(" + string_Day + ",", "(" + activities_Preferred_TimeSlot.Day.Name + ",");
				string_Item = string_Item.Replace("," + string_Time + ")", "," + activities_Preferred_TimeSlot.Hour.Name + ")");
				// Items are joined with "~", as in the input.
				string_ListB += string_Item + "~";

				// Drops the processed item and its '~' before searching again.
				string_ListA = string_ListA.Substring(breakIndex + 1);
				breakIndex = string_ListA.IndexOf('~');
			}

			// Handles the final item, or the whole string when it has no '~'; it is appended
			// without a trailing '~'.
			string_Item = string_ListA;
			string_Rest = string_Item;
			breakIndex2 = string_Rest.IndexOf('(');
			string_Rest = string_Rest.Substring(breakIndex2 + 1);
			breakIndex2 = string_Rest.IndexOf(',');
			string_Day = string_Rest.Substring(0, breakIndex2);
			string_Rest = string_Rest.Substring(breakIndex2 + 1);
			breakIndex2 = string_Rest.IndexOf(')');
			string_Time = string_Rest.Substring(0, breakIndex2);

			Activities_Preferred_TimeSlot activities_Preferred_TimeSlot2 = new Activities_Preferred_TimeSlot();
			activities_Preferred_TimeSlot2.Day = new Day();
			activities_Preferred_TimeSlot2.Day.Name = GMETHOD.EntityID2Entity(string_Day, GMETHOD.EntityType.Day);
			activities_Preferred_TimeSlot2.Hour = new Hour();
			activities_Preferred_TimeSlot2.Hour.Name = GMETHOD.EntityID2Entity(string_Time, GMETHOD.EntityType.Hour);
			Preferred_TimeSlots_List.Add(string_Item, activities_Preferred_TimeSlot2);
			string_Item = string_Item.Replace("(" + string_Day + ",", "(" + activities_Preferred_TimeSlot2.Day.Name + ",");
			string_Item = string_Item.Replace("," + string_Time + ")", "," + activities_Preferred_TimeSlot2.Hour.Name + ")");
			string_ListB += string_Item;

			// Trace: "(a,b)~(c,d)" becomes "(A,B)~(C,D)", where A to D are the names
			// EntityID2Entity returned, while the SortedList keys remain "(a,b)" and "(c,d)".
			Preferred_TimeSlot_List = string_ListB;
		}

		/// <summary>
		/// 使用 __Day_Id_List 和 __Hour_Id_List 組合出的 string_Id_List, 使用的位置 DOC 的 Tag_ConstraintActivitiesPreferredTimeSlots_Preferred_TimeSlot_List
		/// </summary>
		public string GetStringIDs()
		{
			string string_ListA = "";

			int index = 0;
			// Converts each stored Day and Hour name back to an ID with Entity2EntityID and joins
			// the items in sorted key order. An empty list gives ""; a null list throws, so
			// String2List_InternalConversion or ImportFromXML must run first.
			while (index < Preferred_TimeSlots_List.Count)
			{
				Activities_Preferred_TimeSlot atemp = (Activities_Preferred_TimeSlot)Preferred_TimeSlots_List.GetByIndex(index);
				string string_Day = atemp.Day.Name;
				string string_Day_ID = GMETHOD.Entity2EntityID(string_Day, GMETHOD.EntityType.Day);
				string string_Hour = atemp.Hour.Name;
				string string_Hour_ID = GMETHOD.Entity2EntityID(string_Hour, GMETHOD.EntityType.Hour);
				
				// The separator goes before every item but the first, so the result has no
				// trailing '~'.
				if (index > 0)
					string_ListA += '~';

				string_ListA += '(';
				string_ListA += string_Day_ID;
				string_ListA += ',';
                string_ListA += string_Hour_ID;
				string_ListA += ')';

				index++;
			}

			return string_ListA;
		}

		#region Generate XML
		public override string GenerateXML()
		{
			// Fragments are written in this fixed order, with Students before Subject;
			// ImportFromXML finds elements by name, so it does not depend on this order.
			const string NormalFormat = "{0}{1}{2}{3}{4}{5}{6}{7}{8}";
			object[] Argv = new object[9];
			Argv[0] = GenerateXML_ConstraintActivitiesPreferredTimeSlots_Begin();
			Argv[1] = GenerateXML_ConstraintActivitiesPreferredTimeSlots_Weight_Percentage();
			Argv[2] = GenerateXML_ConstraintActivitiesPreferredTimeSlots_Teacher();
			Argv[3] = GenerateXML_ConstraintActivitiesPreferredTimeSlots_Students();
			Argv[4] = GenerateXML_ConstraintActivitiesPreferredTimeSlots_Subject();
			Argv[5] = GenerateXML_ConstraintActivitiesPreferredTimeSlots_Activity_Tag();
			Argv[6] = GenerateXML_ConstraintActivitiesPreferredTimeSlots_Number_of_Preferred_Time_Slots();
			Argv[7] = GenerateXML_ConstraintActivitiesPreferredTimeSlots_Preferred_TimeSlot_List();
			Argv[8] = GenerateXML_ConstraintActivitiesPreferredTimeSlots_End();
			return string.Format(NormalFormat, Argv);
		}

		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			// Shallow snapshot of the current fields, so they can be put back after parsing
			// overwrites them.
			ConstraintActivitiesPreferredTimeSlots CAPTS = (ConstraintActivitiesPreferredTimeSlots)this.MemberwiseClone();

			// Each SelectSingleNode must find its element, or InnerText throws
			// NullReferenceException. Both numbers must parse as Int32, or Convert throws
			// FormatException.
			Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_Weight_Percentage).InnerText);

			this.Teacher = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_Teacher).InnerText;

			Students = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_Students).InnerText;

			this.Subject = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_Subject).InnerText;

			this.Activity_Tag = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_Activity_Tag).InnerText;

			Number_of_Preferred_Time_Slots = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_Number_of_Preferred_Time_Slots).InnerText);


			XmlNodeList List_Preferred_TimeSlot = Node.SelectNodes(Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_Preferred_TimeSlot);
			// A fresh list replaces the property and leaves the snapshot's list reference
			// untouched.
			Preferred_TimeSlots_List = new SortedList();

			foreach (XmlNode Node_Preferred_TimeSlot in List_Preferred_TimeSlot)
			{
				Activities_Preferred_TimeSlot temp = new Activities_Preferred_TimeSlot();

				temp.Day = new Day();
				temp.Day.Name = Node_Preferred_TimeSlot.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_FK_Preferred_DayID).InnerText;

				temp.Hour = new Hour();
				temp.Hour.Name = Node_Preferred_TimeSlot.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_FK_Preferred_HourID).InnerText;

				// The key is built from the element texts, so two slots with the same day and hour
				// text make Add throw ArgumentException.
				string key = "(" + temp.Day.Name + "," + temp.Hour.Name + ")";
				Preferred_TimeSlots_List.Add(key, temp);
			}

			string string_Preferred_TimeSlot_List = "";
			int Index_Preferred_TimeSlot = 0;
			// Rebuilds the '~'-joined string from the new list in sorted key order, so its order
			// can differ from the order in the XML.
			while (Index_Preferred_TimeSlot < Preferred_TimeSlots_List.Count)
			{
				Activities_Preferred_TimeSlot temp = (Activities_Preferred_TimeSlot)Preferred_TimeSlots_List.GetByIndex(Index_Preferred_TimeSlot);

				string string_Item = "(";
				string_Item +=  temp.Day.Name.ToString();
				string_Item += ",";
				string_Item += temp.Hour.Name.ToString();
				string_Item += ")";

				if (string_Preferred_TimeSlot_List != "")
				{
					string_Preferred_TimeSlot_List += '~';
				}
				string_Preferred_TimeSlot_List += string_Item;

				Index_Preferred_TimeSlot++;
			}
			Preferred_TimeSlot_List = string_Preferred_TimeSlot_List;
			// Long strings are cut: a 520-character string is first taken to 500 characters, then
			// back to the last '~' before that point, so only whole items remain. Only the string
			// is shortened; Preferred_TimeSlots_List keeps every slot.
			if (Preferred_TimeSlot_List.Length >= 500)
			{
				Preferred_TimeSlot_List = Preferred_TimeSlot_List.Substring(0, 500);
				int lastindex = Preferred_TimeSlot_List.LastIndexOf('~');
				Preferred_TimeSlot_List = Preferred_TimeSlot_List.Substring(0, lastindex);
			}

            // temp2 receives the parsed values, with its own copy of the new list, and is the
            // object returned to the caller.
            ConstraintActivitiesPreferredTimeSlots temp2 = new ConstraintActivitiesPreferredTimeSlots();
            temp2.AssigningObject(this);
            // The snapshot CAPTS shares the old list reference, so restoring it gives this
            // instance a copy of its previous SortedList.
            this.AssigningObject(CAPTS);

            return temp2;
		}

		private string GenerateXML_ConstraintActivitiesPreferredTimeSlots_Begin()
		{
			return string.Format("\t<{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots);
		}

		private string GenerateXML_ConstraintActivitiesPreferredTimeSlots_End()
		{
			return string.Format("\t</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots);
		}

		private string GenerateXML_ConstraintActivitiesPreferredTimeSlots_Weight_Percentage()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_Weight_Percentage, Weight_Percentage.ToString());
		}

		private string GenerateXML_ConstraintActivitiesPreferredTimeSlots_Teacher()
		{
			// Teacher, Subject, Students and Activity_Tag must be non-null, since ToString is
			// called on them. SecurityElement.Escape turns XML special characters such as '<' and
			// '&' into entities.
			return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_Teacher, SecurityElement.Escape(this.Teacher.ToString()));
		}

		private string GenerateXML_ConstraintActivitiesPreferredTimeSlots_Subject()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_Subject, SecurityElement.Escape(this.Subject.ToString()));
		}

		private string GenerateXML_ConstraintActivitiesPreferredTimeSlots_Students()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_Students, SecurityElement.Escape(this.Students.ToString()));
		}

		private string GenerateXML_ConstraintActivitiesPreferredTimeSlots_Activity_Tag()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_Activity_Tag, SecurityElement.Escape(this.Activity_Tag.ToString()));
		}

		private string GenerateXML_ConstraintActivitiesPreferredTimeSlots_Number_of_Preferred_Time_Slots()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_Number_of_Preferred_Time_Slots, Number_of_Preferred_Time_Slots.ToString());
		}

		private string GenerateXML_ConstraintActivitiesPreferredTimeSlots_Preferred_TimeSlot_List()
		{
			// Each slot writes its own element block in sorted key order; an empty list leaves
			// only Globals.DEFINE.NULL.
			string string_XML = Globals.DEFINE.NULL;
			for (int i = 0; i < Preferred_TimeSlots_List.Count; i++)
			{
				Activities_Preferred_TimeSlot temp = (Activities_Preferred_TimeSlot)Preferred_TimeSlots_List.GetByIndex(i);
				string_XML += string.Format("\t\t\t{0}\n", temp.GenerateXML());
			}
			return string_XML;
		}
		#endregion

	}

	/// <summary>
	/// Holds one preferred slot as a Day and Hour pair; the constraint stores these as its
	/// SortedList values.
	/// </summary>
	public class Activities_Preferred_TimeSlot : AbstractObject
	{
		#region Declaration

		private Day day;
		public Day Day
		{
			get { return day; }
			set { day = value; }
		}

		private Hour hour;
		public Hour Hour
		{
			get { return hour; }
			set { hour = value; }
		}

		#endregion Declaration

		public Activities_Preferred_TimeSlot()
		{
			Tag_Constraint = Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_Preferred_TimeSlot;
		}

		public override void AssigningObject(AbstractObject aoObject)
		{
			// Copies the Day and Hour references, so both objects share the same Day and Hour
			// instances.
			Activities_Preferred_TimeSlot temp = (Activities_Preferred_TimeSlot)aoObject;
			this.Day = temp.Day;
			this.Hour = temp.Hour;
		}

		public override string GenerateXML()
		{
			const string NormalFormat = "{0}{1}{2}{3}";
			object[] Argv = new object[4];
			Argv[0] = GenerateXML_Activities_Preferred_TimeSlot_Begin();
			Argv[1] = GenerateXML_Activities_Preferred_TimeSlot_Day();
			Argv[2] = GenerateXML_Activities_Preferred_TimeSlot_Hour();
			Argv[3] = GenerateXML_Activities_Preferred_TimeSlot_End();
			return string.Format(NormalFormat, Argv);
		}

		/// <summary>
		/// Unlike the constraint's ImportFromXML, this fills and returns the receiver itself. It
		/// sets new Day and Hour objects whose Name is the element text.
		/// </summary>
		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			//namming
			Day day = new Day();
			day.Name = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_FK_Preferred_DayID).InnerText;
			this.Day = day;
			Hour hour = new Hour();
			hour.Name = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_FK_Preferred_HourID).InnerText;
			this.Hour = hour;

			return this;
		}

		#region Generate XML
		private string GenerateXML_Activities_Preferred_TimeSlot_Begin()
		{
			return string.Format("\t\t<{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_Preferred_TimeSlot);
		}

		private string GenerateXML_Activities_Preferred_TimeSlot_End()
		{
			return string.Format("\t\t</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_Preferred_TimeSlot);
		}

		/// <summary>
		/// The element text is Day.ToString(), escaped, so Day must be set before GenerateXML runs.
		/// </summary>
		private string GenerateXML_Activities_Preferred_TimeSlot_Day()
		{
			return string.Format("\t\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_FK_Preferred_DayID, SecurityElement.Escape(this.Day.ToString()));
		}

		private string GenerateXML_Activities_Preferred_TimeSlot_Hour()
		{
			return string.Format("\t\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivitiesPreferredTimeSlots_FK_Preferred_HourID, SecurityElement.Escape(this.Hour.ToString()));
		}
		#endregion
	}
}
