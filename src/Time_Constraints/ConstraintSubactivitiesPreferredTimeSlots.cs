/*
 * Holds one preferred-time-slots constraint: a weight, a component number, teacher, subject,
 * students and activity-tag text, and a set of (day, hour) slots. It converts that record to and
 * from XML. The slots are kept in two linked forms: a '~'-joined string such as "(1,2)~(3,4)" and
 * a SortedList of Subactivities_Preferred_TimeSlot objects keyed by each slot's text.
 * String2List_InternalConversion builds the list from the string, mapping IDs to names, and
 * GetStringIDs goes the other way. ImportFromXML fills both forms from a node, and GenerateXML
 * writes the fields followed by each slot's own XML. ImportFromXML parses into this instance,
 * copies the result into a new object and then restores this instance from a snapshot.
 */
using System;
using System.Collections;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;

/*
1) List of Constructors
	(1) ConstraintSubactivitiesPreferredTimeSlots()
		: none

2) List of Public Functions
	(1) void AssigningObject(AbstractObject aoObject)
	(2) void String2List_InternalConversion()
		: Preferred_TimeSlot_List(attribute of ConstraintSubactivitiesPreferredTimeSlots class; string object) -> Preferred_TimeSlots_List(attribute of ConstraintSubactivitiesPreferredTimeSlots class; SortedList object)
	(3) string GetStringIDs()
		: Return (Day, Hour) IDs separated by '~'
			Preferred_TimeSlots_List(attribute of ConstraintSubactivitiesPreferredTimeSlots class) -> string IDs
	(4) AbstractObject ImportFromXML(XmlNode Node)
*/

namespace TimeTableLinking.Objects.Time_Constraints {
	//=============================================== Class ConstraintSubactivitiesPreferredTimeSlots =============================================
	public class ConstraintSubactivitiesPreferredTimeSlots : Time_Constraint {

		/********************
			1) Member Variables
		********************/
		private int _Weight_Percentage;
		private int _Component_Number;

		private string _Teacher;
		private string _Subject;
		private string _Students;
		private string _Activity_Tag;

		private int _Number_of_Preferred_Time_Slots;
		/// <summary>
		/// Slot text as '~'-separated "(day,hour)" pieces; String2List_InternalConversion reads it
		/// and ImportFromXML rebuilds it.
		/// </summary>
		private string _Preferred_TimeSlot_List;
		/// <summary>
		/// Slot objects keyed by their "(day,hour)" text, so they stay sorted by key and
		/// SortedList.Add throws on a repeated key.
		/// </summary>
		private SortedList _Preferred_TimeSlots_List;

		/********************
			2) Constructors
		********************/
		public ConstraintSubactivitiesPreferredTimeSlots() {
			// Uses the same constant that GenerateXML writes as the outer element name.
			this.Tag_Constraint = DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots;
		}

		/********************
			3) Getter() and Setter()
		********************/
		public int Weight_Percentage {
			get { return this._Weight_Percentage; }
			set { this._Weight_Percentage = value; }
		}

		public int Component_Number {
			get { return this._Component_Number; }
			set { this._Component_Number = value; }
		}

		public string Teacher {
			get { return this._Teacher; }
			set { this._Teacher = value; }
		}

		public string Subject {
			get { return this._Subject; }
			set { this._Subject = value; }
		}

		public string Students {
			get { return this._Students; }
			set { this._Students = value; }
		}

		public string Activity_Tag {
			get { return this._Activity_Tag; }
			set { this._Activity_Tag = value; }
		}

		public int Number_of_Preferred_Time_Slots {
			get { return this._Number_of_Preferred_Time_Slots; }
			set { this._Number_of_Preferred_Time_Slots = value; }
		}

		public string Preferred_TimeSlot_List {
			get { return this._Preferred_TimeSlot_List ; }
			set { this._Preferred_TimeSlot_List = value; }
		}

		public SortedList Preferred_TimeSlots_List {
			get { return this._Preferred_TimeSlots_List ; }
			set { this._Preferred_TimeSlots_List = value; }
		}

		/********************
			4) Public Method
		********************/
		public override void AssigningObject(AbstractObject aoObject) {
			// Throws InvalidCastException if given any other constraint type. The new SortedList
			// copies the entries, but the slot objects in it are shared with the source.
			ConstraintSubactivitiesPreferredTimeSlots _cspts = (ConstraintSubactivitiesPreferredTimeSlots)aoObject;

			this.Weight_Percentage = _cspts.Weight_Percentage;
			this.Component_Number = _cspts.Component_Number;
			this.Teacher = _cspts.Teacher;
			this.Subject = _cspts.Subject;
			this.Students = _cspts.Students;
			this.Activity_Tag = _cspts.Activity_Tag;
			this.Number_of_Preferred_Time_Slots = _cspts.Number_of_Preferred_Time_Slots;
			this.Preferred_TimeSlot_List = _cspts.Preferred_TimeSlot_List;
			// The slot list is copied, so adding a slot to one does not add it to the other.
			this.Preferred_TimeSlots_List = _cspts.Preferred_TimeSlots_List == null ? null : new SortedList(_cspts.Preferred_TimeSlots_List);
		}

		//--------------------
		// Method using conversion between CLASS and STRING
		//--------------------
		public void String2List_InternalConversion() {

			// Existing entries are kept, so a second call adds the same keys again and Add throws
			// on the first repeat.
			if(Preferred_TimeSlots_List == null)
				Preferred_TimeSlots_List = new SortedList();
			// With a count of zero the string is never read, so it may then be null; the list is
			// still guaranteed non-null.
			if(Number_of_Preferred_Time_Slots == 0)
				return;

			// Trace for "(1,2)~(3,4)": the first '~' is at 5, giving slotStr "(1,2)". Text after
			// '(' is "1,2)", so dayID is "1"; the rest is "2)", so hourID is "2". str then becomes
			// "(3,4)", which has no '~', so the loop ends.
			string str = this.Preferred_TimeSlot_List;
			// Rejoins the same pieces with '~', so the string stored at the end matches the one
			// read.
			string result = "";

			string slotStr;			string aStr;			string dayID;			string hourID;
			int cut_at, pos;
			Subactivities_Preferred_TimeSlot PTS;

			// Always at least one time slot
			cut_at = str.IndexOf('~');
			pos = 0;
			while(cut_at != -1) {
				slotStr = str.Substring(0, cut_at);
				aStr = slotStr;
				pos = aStr.IndexOf('(');
				aStr = aStr.Substring(pos+1);
				pos = aStr.IndexOf(',');
				dayID = aStr.Substring(0, pos);
				aStr = aStr.Substring(pos+1);
				pos = aStr.IndexOf(')');
				hourID = aStr.Substring(0, pos);

				PTS = new Subactivities_Preferred_TimeSlot();
				PTS.Day = new Day();
				// The string carries IDs, but Day.Name and Hour.Name store the names that GMETHOD
				// maps them to.
				PTS.Day.Name = TimeTableLinking.Globals.GMETHOD.EntityID2Entity(dayID, TimeTableLinking.Globals.GMETHOD.EntityType.DAY);
				PTS.Hour = new Hour();
				PTS.Hour.Name = TimeTableLinking.Globals.GMETHOD.EntityID2Entity(hourID, TimeTableLinking.Globals.GMETHOD.EntityType.HOUR);
				// The key is the slot text with IDs, as written in the string.
				Preferred_TimeSlots_List.Add(slotStr, PTS);
				result += slotStr + "~";

				str = str.Substring(cut_at+1);
				cut_at = str.IndexOf('~');
			}
			
			// The piece after the last '~', or the whole string when there is none, is handled
			// here because the loop stops once no '~' remains.
			slotStr = str;
			aStr = slotStr;
			pos = aStr.IndexOf('(');
			aStr = aStr.Substring(pos+1);
			pos = aStr.IndexOf(',');
			dayID = aStr.Substring(0, pos);
			aStr = aStr.Substring(pos+1);
			pos = aStr.IndexOf(')');
			hourID = aStr.Substring(0, pos);

			PTS = new Subactivities_Preferred_TimeSlot();
			PTS.Day = new Day();
			PTS.Day.Name = TimeTableLinking.Globals.GMETHOD.EntityID2Entity(dayID, TimeTableLinking.Globals.GMETHOD.EntityType.DAY);
			PTS.Hour = new Hour();
			PTS.Hour.Name = TimeTableLinking.Globals.GMETHOD.EntityID2Entity(hourID, TimeTableLinking.Globals.GMETHOD.EntityType.HOUR);
			Preferred_TimeSlots_List.Add(slotStr, PTS);
			result += slotStr;

			this.Preferred_TimeSlot_List = result;
		}

		/// <summary>
		/// Reverses String2List_InternalConversion: it turns each stored day and hour name back
		/// into an ID through GMETHOD. Preferred_TimeSlots_List must be set, or reading Count
		/// fails.
		/// </summary>
		public string GetStringIDs() {
			
			string str = "";
			int i;
			Subactivities_Preferred_TimeSlot PTS;

			string sdName;			string sdID;
			string shName;			string shID;

			// Walks the slots in sorted key order, so the output order follows the keys, not the
			// order of insertion.
			for(i=0 ; i<Preferred_TimeSlots_List.Count ; i++) {
				PTS = (Subactivities_Preferred_TimeSlot)Preferred_TimeSlots_List.GetByIndex(i);

				sdName = PTS.Day.Name; 
				sdID = TimeTableLinking.Globals.GMETHOD.Entity2EntityID(sdName, TimeTableLinking.Globals.GMETHOD.EntityType.DAY);
				shName = PTS.Hour.Name; 
				shID = TimeTableLinking.Globals.GMETHOD.Entity2EntityID(shName, TimeTableLinking.Globals.GMETHOD.EntityType.HOUR);

				// The separator goes before every slot except the first. Two slots give
				// "(d1,h1)~(d2,h2)" and an empty list gives "".
				if(i>0) str += '~';
				str += '(';
				str += sdID;
				str += ',';
				str += shID;
				str += ')';
			}

			return str;
		}

		//--------------------
		// XML-related Method
		//--------------------
		public override string GenerateXML() {
			// Fields are written as weight, component number, teacher, students, subject, activity
			// tag, count and slots, so students come before subject.
			return string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}" 
				, this.GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_Begin()
				, this.GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_Weight_Percentage()
				, this.GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_Component_Number()
				, this.GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_Teacher()
				, this.GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_Students()
				, this.GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_Subject()
				, this.GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_Activity_Tag()
				, this.GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_Number_of_Preferred_Time_Slots()
				, this.GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_Preferred_TimeSlot_List()
				, this.GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_End()
			);
		}
			
		public override AbstractObject ImportFromXML(XmlNode Node) {
			// Shallow snapshot of this instance's current values, restored at the end so that
			// parsing leaves this object as it was.
			ConstraintSubactivitiesPreferredTimeSlots _cspts = (ConstraintSubactivitiesPreferredTimeSlots)this.MemberwiseClone();

			// A missing element makes SelectSingleNode return null and .InnerText throw;
			// non-numeric text makes Convert.ToInt32 throw FormatException.
			this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_Weight_Percentage).InnerText);
			this.Component_Number = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_Component_Number).InnerText);
			this.Teacher = Node.SelectSingleNode(DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_Teacher).InnerText;
			this.Students = Node.SelectSingleNode(DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_Students).InnerText;
			this.Subject = Node.SelectSingleNode(DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_Subject).InnerText;
			this.Activity_Tag = Node.SelectSingleNode(DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_Activity_Tag).InnerText;

			// The count is taken as written; it is not checked against the number of slot nodes
			// that follow.
			this.Number_of_Preferred_Time_Slots = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_Number_of_Preferred_Time_Slots).InnerText);
			XmlNodeList preferredTPS = Node.SelectNodes(DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_Preferred_TimeSlot);
			this.Preferred_TimeSlots_List = new System.Collections.SortedList();
			foreach(XmlNode hNode in preferredTPS) {
				Subactivities_Preferred_TimeSlot pts = new Subactivities_Preferred_TimeSlot();
				pts.Day = new Day();
				// Unlike String2List_InternalConversion, the XML text is stored in Day.Name and
				// Hour.Name directly, with no ID conversion.
				pts.Day.Name = hNode.SelectSingleNode(DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_FK_Preferred_DayID).InnerText;
				pts.Hour = new Hour();
				pts.Hour.Name = hNode.SelectSingleNode(DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_FK_Preferred_HourID).InnerText;
				// Here the key is built from that XML text, so two slot nodes with the same day
				// and hour text make Add throw.
				string key = "(" + pts.Day.Name + "," + pts.Hour.Name + ")";
				Preferred_TimeSlots_List.Add(key, pts);
			}
			string str_preferredTPS = "";
			// Rebuilds the string form from the list in sorted key order, so it may differ from
			// the order of the nodes in the document.
			for(int i=0; i<Preferred_TimeSlots_List.Count; i++) {
				Subactivities_Preferred_TimeSlot pts = (Subactivities_Preferred_TimeSlot)Preferred_TimeSlots_List.GetByIndex(i);

				string preferred_TPS = "(";
				preferred_TPS += pts.Day.Name.ToString();
				preferred_TPS += ",";
				preferred_TPS += pts.Hour.Name.ToString();
				preferred_TPS += ")";			

				if(str_preferredTPS != "")
					str_preferredTPS += '~';
				str_preferredTPS += preferred_TPS;
			}
			this.Preferred_TimeSlot_List = str_preferredTPS;
			// Caps the string below 500 characters without leaving a partial slot. For length 503,
			// it keeps the first 500 and then cuts at the last '~', say at 495, leaving 495
			// characters. A string of exactly 500 also loses its last whole slot. The list and the
			// count are not shortened.
			if(Preferred_TimeSlot_List.Length >= 500) {
				Preferred_TimeSlot_List = Preferred_TimeSlot_List.Substring(0, 500);
				int lastIndex = Preferred_TimeSlot_List.LastIndexOf('~');
				// If the first 500 characters hold no '~', LastIndexOf returns -1 and Substring
				// throws ArgumentOutOfRangeException.
				Preferred_TimeSlot_List = Preferred_TimeSlot_List.Substring(0, lastIndex);
			}

			// The returned object gets a copy of the new SortedList, because AssigningObject copies
			// the list.
			ConstraintSubactivitiesPreferredTimeSlots _cspRtn = new ConstraintSubactivitiesPreferredTimeSlots();
			_cspRtn.AssigningObject(this);

			// Restores this instance; its slot list becomes a copy of the snapshot's list, not the
			// one just parsed.
			AssigningObject(_cspts);

			return _cspRtn;
		}

		private string GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_Begin() {
			// One tab for the constraint element; its fields use two tabs.
			return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots);
		}

		private string GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_End() {
			return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots);
		}

		private string GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_Weight_Percentage() {
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_Weight_Percentage, this.Weight_Percentage.ToString());
		}

		private string GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_Component_Number() {
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_Component_Number, this.Component_Number.ToString());
		}

		private string GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_Teacher() {
			// Escape replaces XML special characters. A null Teacher throws at ToString, as do the
			// other text fields below.
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_Teacher, SecurityElement.Escape(this.Teacher.ToString()));
		}

		private string GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_Subject() {
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_Subject, SecurityElement.Escape(this.Subject.ToString()));
		}
		
		private string GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_Students() {
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_Students, SecurityElement.Escape(this.Students.ToString()));
		}

		private string GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_Activity_Tag() {
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_Activity_Tag, SecurityElement.Escape(this.Activity_Tag.ToString()));
		}

		private string GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_Number_of_Preferred_Time_Slots() {
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_Number_of_Preferred_Time_Slots, this.Number_of_Preferred_Time_Slots.ToString());
		}

		private string GenerateXML_ConstraintSubactivitiesPreferredTimeSlots_Preferred_TimeSlot_List() {

			// Starts from DEFINE.NULL and appends one entry per slot in sorted key order.
			string str = DEFINE.NULL;
			Subactivities_Preferred_TimeSlot pts;
			for(int i=0; i<this.Preferred_TimeSlots_List.Count; i++) {
				pts = (Subactivities_Preferred_TimeSlot)this.Preferred_TimeSlots_List.GetByIndex(i);
				// Each slot's GenerateXML already spans several lines, so the three tabs go only
				// before its opening tag.
				str +=  string.Format("\t\t\t{0}\n"
					, pts.GenerateXML()
				);
			}
			return str;
		}
	}
}
