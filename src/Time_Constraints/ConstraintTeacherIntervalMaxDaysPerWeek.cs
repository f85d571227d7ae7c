/*
 * Stores a weighted per-teacher setting made of a teacher, two interval hour IDs and a maximum day
 * count, and converts it to and from XML. GenerateXML concatenates one private helper per field
 * between an opening and a closing tag, in a fixed order. ImportFromXML parses a node into a new
 * instance and leaves the receiver's fields as they were, using AssigningObject to copy every
 * field between instances. The interval ends are kept as strings and written back unchanged.
 */
using System;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;
using TimeTableLinking.Objects;

namespace TimeTableLinking.Objects.Time_Constraints
{
	public class ConstraintTeacherIntervalMaxDaysPerWeek : Time_Constraint
	{
		/// <summary>
		/// AssigningObject does not copy Tag_Constraint, so every instance gets it only here,
		/// including the one ImportFromXML returns.
		/// </summary>
		public ConstraintTeacherIntervalMaxDaysPerWeek()
		{
			Tag_Constraint = DEFINE.Tag_ConstraintTeacherIntervalMaxDaysPerWeek;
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
				
		private string strInterval_Start_Hour;
		public string Interval_Start_HourID
		{
			get {return strInterval_Start_Hour;}
			set {strInterval_Start_Hour = value;}
		}			
		
		private string strInterval_End_Hour;
		public string Interval_End_HourID
		{
			get {return strInterval_End_Hour;}
			set {strInterval_End_Hour = value;}
		}	
		
		private int intMax_Days_Per_Week;
		public int Max_Days_Per_Week
		{
			get {return intMax_Days_Per_Week;}
			set {intMax_Days_Per_Week = value;}
		}

		#region IObject Members

		/// <summary>
		/// aoObject must be a ConstraintTeacherIntervalMaxDaysPerWeek or the cast throws
		/// InvalidCastException; all five properties are copied, and Tag_Constraint keeps the value
		/// set by this object's constructor.
		/// </summary>
		public override void AssigningObject(AbstractObject aoObject)
		{
			ConstraintTeacherIntervalMaxDaysPerWeek ctimdpw = (ConstraintTeacherIntervalMaxDaysPerWeek)aoObject;

			this.Weight_Percentage = ctimdpw.Weight_Percentage;
			this.Teacher = ctimdpw.Teacher;
			this.Interval_Start_HourID = ctimdpw.Interval_Start_HourID;
			this.Interval_End_HourID = ctimdpw.Interval_End_HourID;
			this.Max_Days_Per_Week = ctimdpw.Max_Days_Per_Week;
		}

		/// <summary>
		/// The text uses tabs and newlines, with children in the order weight, teacher, interval
		/// start, interval end, maximum. For example, Weight_Percentage 95 and Max_Days_Per_Week 3
		/// give two-tab-indented lines holding 95 and 3 between their tags, inside one-tab-indented
		/// outer tags.
		/// </summary>
		public override string GenerateXML()
		{
			string strXmlConstraintTeacherIntervalMaxDaysPerWeek = "";

			strXmlConstraintTeacherIntervalMaxDaysPerWeek 
				= string.Format("{0}{1}{2}{3}{4}{5}{6}", 
				this.GenerateXML_ConstraintTeacherIntervalMaxDaysPerWeek_Begin(),
				this.GenerateXML_ConstraintTeacherIntervalMaxDaysPerWeek_Weight_Percentage(),
				this.GenerateXML_ConstraintTeacherIntervalMaxDaysPerWeek_Teacher(),
				this.GenerateXML_ConstraintTeacherIntervalMaxDaysPerWeek_Interval_Start_HourID(),
				this.GenerateXML_ConstraintTeacherIntervalMaxDaysPerWeek_Interval_End_HourID(),
				this.GenerateXML_ConstraintTeacherIntervalMaxDaysPerWeek_Max_Days_Per_Week(),
				this.GenerateXML_ConstraintTeacherIntervalMaxDaysPerWeek_End());

			return strXmlConstraintTeacherIntervalMaxDaysPerWeek;
		}


		/// <summary>
		/// The receiver serves as scratch space. A shallow MemberwiseClone snapshot is taken first,
		/// the XML values are written into this object, those values are copied into a fresh
		/// instance, and the snapshot is then assigned back, so the caller gets a separate object
		/// and the receiver ends as it began. If a child element is missing or a number fails to
		/// parse, the exception skips the restore and the receiver keeps the fields already
		/// overwritten.
		/// </summary>
		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			ConstraintTeacherIntervalMaxDaysPerWeek ctimdpwConstraintTeacherIntervalMaxDaysPerWeek = (ConstraintTeacherIntervalMaxDaysPerWeek)this.MemberwiseClone();
			// Convert.ToInt32 parses the element text, so "95" gives 95, while text such as "95.5"
			// or an empty element throws FormatException.
			this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherIntervalMaxDaysPerWeek_Weight_Percentage).InnerText);
			this.Teacher = Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherIntervalMaxDaysPerWeek_Teacher).InnerText;
			this.Interval_Start_HourID = Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherIntervalMaxDaysPerWeek_Interval_Start_Hour).InnerText;
			this.Interval_End_HourID = Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherIntervalMaxDaysPerWeek_Interval_End_Hour).InnerText;
			this.Max_Days_Per_Week = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherIntervalMaxDaysPerWeek_Max_Days_Per_Week).InnerText);
			ConstraintTeacherIntervalMaxDaysPerWeek ctimdpw_Return = new ConstraintTeacherIntervalMaxDaysPerWeek();
			ctimdpw_Return.AssigningObject(this);

			this.AssigningObject(ctimdpwConstraintTeacherIntervalMaxDaysPerWeek);
			return ctimdpw_Return;
		}		
		#endregion

		private string GenerateXML_ConstraintTeacherIntervalMaxDaysPerWeek_Begin()
		{
			string strXmlConstraintTeacherIntervalMaxDaysPerWeek_Begin = "";
			
			strXmlConstraintTeacherIntervalMaxDaysPerWeek_Begin = string.Format("\t<{0}>\n", 
				DEFINE.Tag_ConstraintTeacherIntervalMaxDaysPerWeek);

			return strXmlConstraintTeacherIntervalMaxDaysPerWeek_Begin;
		}

		private string GenerateXML_ConstraintTeacherIntervalMaxDaysPerWeek_End()
		{
			string strXmlConstraintTeacherIntervalMaxDaysPerWeek_End = "";
			
			strXmlConstraintTeacherIntervalMaxDaysPerWeek_End = string.Format("\t</{0}>\n", 
				DEFINE.Tag_ConstraintTeacherIntervalMaxDaysPerWeek);

			return strXmlConstraintTeacherIntervalMaxDaysPerWeek_End;
		}


		private string GenerateXML_ConstraintTeacherIntervalMaxDaysPerWeek_Weight_Percentage()
		{
			string strXmlConstraintTeacherIntervalMaxDaysPerWeek_Weight_Percentage = "";
			
			strXmlConstraintTeacherIntervalMaxDaysPerWeek_Weight_Percentage 
				= string.Format("\t\t<{0}>{1}</{0}>\n", 
				DEFINE.Tag_ConstraintTeacherIntervalMaxDaysPerWeek_Weight_Percentage, 
				this.Weight_Percentage.ToString());

			return strXmlConstraintTeacherIntervalMaxDaysPerWeek_Weight_Percentage;
		}

		private string GenerateXML_ConstraintTeacherIntervalMaxDaysPerWeek_Teacher()
		{
			string strXmlConstraintTeacherIntervalMaxDaysPerWeek_Teacher = "";
			
			// Teacher must be non-null here because ToString is called on it. Escaping turns a
			// name such as A&B into A&amp;B, and the import's InnerText reads that back as A&B.
			strXmlConstraintTeacherIntervalMaxDaysPerWeek_Teacher
				= string.Format("\t\t<{0}>{1}</{0}>\n", 
				DEFINE.Tag_ConstraintTeacherIntervalMaxDaysPerWeek_Teacher, 
				SecurityElement.Escape(this.Teacher.ToString()));

			return strXmlConstraintTeacherIntervalMaxDaysPerWeek_Teacher;
		}
		private string GenerateXML_ConstraintTeacherIntervalMaxDaysPerWeek_Interval_Start_HourID()
		{
			string strXmlConstraintTeacherIntervalMaxDaysPerWeek_Interval_Start_Hour = "";
			
			// The interval IDs are written exactly as stored and escaped the same way as the
			// teacher; like Teacher, they must be non-null when GenerateXML runs.
			strXmlConstraintTeacherIntervalMaxDaysPerWeek_Interval_Start_Hour = string.Format("\t\t<{0}>{1}</{0}>\n", 
				DEFINE.Tag_ConstraintTeacherIntervalMaxDaysPerWeek_Interval_Start_Hour, 
				SecurityElement.Escape(this.Interval_Start_HourID.ToString()));

			return strXmlConstraintTeacherIntervalMaxDaysPerWeek_Interval_Start_Hour;
		}

		private string GenerateXML_ConstraintTeacherIntervalMaxDaysPerWeek_Interval_End_HourID()
		{
			string strXmlConstraintTeacherIntervalMaxDaysPerWeek_Interval_End_Hour = "";
			
			strXmlConstraintTeacherIntervalMaxDaysPerWeek_Interval_End_Hour = string.Format("\t\t<{0}>{1}</{0}>\n", 
				DEFINE.Tag_ConstraintTeacherIntervalMaxDaysPerWeek_Interval_End_Hour, 
				SecurityElement.Escape(this.Interval_End_HourID.ToString()));

			return strXmlConstraintTeacherIntervalMaxDaysPerWeek_Interval_End_Hour;
		}

		private string GenerateXML_ConstraintTeacherIntervalMaxDaysPerWeek_Max_Days_Per_Week()
		{
			string strXmlConstraintTeacherIntervalMaxDaysPerWeek_Max_Days_Per_Week = "";
			
			// The value is written with int.ToString, which is the form Convert.ToInt32 reads back
			// on import.
			strXmlConstraintTeacherIntervalMaxDaysPerWeek_Max_Days_Per_Week = string.Format("\t\t<{0}>{1}</{0}>\n", 
				DEFINE.Tag_ConstraintTeacherIntervalMaxDaysPerWeek_Max_Days_Per_Week, 
				this.Max_Days_Per_Week.ToString());

			return strXmlConstraintTeacherIntervalMaxDaysPerWeek_Max_Days_Per_Week;
		}
	}
}
