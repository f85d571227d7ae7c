/*
 * Stores a weighted per-teacher setting made of a minimum daily hour count and an allow-empty-days
 * flag, and converts it to and from XML. GenerateXML joins the opening tag, weight, teacher,
 * minimum, flag and closing tag, each produced by its own helper. ImportFromXML builds a new
 * instance from a node and restores the receiver afterwards. AssigningObject copies all four
 * properties between instances, and that is how the new instance gets filled.
 */
using System;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;
using TimeTableLinking.Objects;

namespace TimeTableLinking.Objects.Time_Constraints
{
	public class ConstraintTeacherMinHoursDaily : Time_Constraint
	{
		/// <summary>
		/// Tag_Constraint is set only here, because AssigningObject leaves it alone; each copy
		/// keeps the value from its own constructor.
		/// </summary>
		public ConstraintTeacherMinHoursDaily()
		{
			Tag_Constraint = DEFINE.Tag_ConstraintTeacherMinHoursDaily;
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
		
		private int intMinimum_Hours_Daily;
		public int Minimum_Hours_Daily
		{
			get {return intMinimum_Hours_Daily;}
			set {intMinimum_Hours_Daily = value;}
		}		
		
		private bool blnAllow_Empty_Days;
		public bool Allow_Empty_Days
		{
			get {return blnAllow_Empty_Days;}
			set {blnAllow_Empty_Days = value;}
		}

		#region IObject Members

		/// <summary>
		/// aoObject must be a ConstraintTeacherMinHoursDaily, or the cast throws
		/// InvalidCastException.
		/// </summary>
		public override void AssigningObject(AbstractObject aoObject)
		{
			ConstraintTeacherMinHoursDaily ctmhd = (ConstraintTeacherMinHoursDaily)aoObject;

			this.Weight_Percentage = ctmhd.Weight_Percentage;
			this.Teacher = ctmhd.Teacher;
			this.Minimum_Hours_Daily = ctmhd.Minimum_Hours_Daily;
			this.Allow_Empty_Days = ctmhd.Allow_Empty_Days;
		}

		public override string GenerateXML()
		{
			string strXmlConstraintTeacherMinHoursDaily = "";

			strXmlConstraintTeacherMinHoursDaily 
				= string.Format("{0}{1}{2}{3}{4}{5}", 
				this.GenerateXML_ConstraintTeacherMinHoursDaily_Begin(),
				this.GenerateXML_ConstraintTeacherMinHoursDaily_Weight_Percentage(),
				this.GenerateXML_ConstraintTeacherMinHoursDaily_Teacher(),
				this.GenerateXML_ConstraintTeacherMinHoursDaily_Minimum_Hours_Daily(),
				this.GenerateXML_ConstraintTeacherMinHoursDaily_Allow_Empty_Days(),
				this.GenerateXML_ConstraintTeacherMinHoursDaily_End());

			return strXmlConstraintTeacherMinHoursDaily;
		}
		/// <summary>
		/// The receiver is used as a scratch buffer. A MemberwiseClone snapshot is saved, the
		/// parsed values go into this object, a new instance copies them, and the snapshot is
		/// assigned back, so the caller gets a separate object and the receiver ends unchanged. An
		/// exception while reading, such as from a missing element or non-numeric text, leaves the
		/// receiver partly overwritten because the restore step is never reached.
		/// </summary>
		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			ConstraintTeacherMinHoursDaily ctmhdConstraintTeacherMinHoursDaily = (ConstraintTeacherMinHoursDaily)this.MemberwiseClone();
			this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMinHoursDaily_Weight_Percentage).InnerText);
			// The teacher is read from the same tag that
			// GenerateXML_ConstraintTeacherMinHoursDaily_Teacher writes, so a written constraint
			// reads back with the same teacher.
			this.Teacher = Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMinHoursDaily_Teacher_Name).InnerText;
			this.Minimum_Hours_Daily = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMinHoursDaily_Minimum_Hours_Daily).InnerText);
			// Convert.ToBoolean accepts "true"/"false" in any case, which matches what
			// GenerateXML writes.
			this.Allow_Empty_Days = Convert.ToBoolean(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMinHoursDaily_Allow_Empty_Days).InnerText);

			ConstraintTeacherMinHoursDaily ctmhd_Return = new ConstraintTeacherMinHoursDaily();
			ctmhd_Return.AssigningObject(this);

			this.AssigningObject(ctmhdConstraintTeacherMinHoursDaily);
			return ctmhd_Return;
		}
		#endregion

		private string GenerateXML_ConstraintTeacherMinHoursDaily_Begin()
		{
			string strXmlConstraintTeacherMinHoursDaily_Begin = "";
			
			strXmlConstraintTeacherMinHoursDaily_Begin = string.Format("\t<{0}>\n", 
				DEFINE.Tag_ConstraintTeacherMinHoursDaily);

			return strXmlConstraintTeacherMinHoursDaily_Begin;
		}

		private string GenerateXML_ConstraintTeacherMinHoursDaily_End()
		{
			string strXmlConstraintTeacherMinHoursDaily_End = "";
			
			strXmlConstraintTeacherMinHoursDaily_End = string.Format("\t</{0}>\n", 
				DEFINE.Tag_ConstraintTeacherMinHoursDaily);

			return strXmlConstraintTeacherMinHoursDaily_End;
		}
		private string GenerateXML_ConstraintTeacherMinHoursDaily_Weight_Percentage()
		{
			string strXmlConstraintTeacherMinHoursDaily_Weight_Percentage = "";
			
			strXmlConstraintTeacherMinHoursDaily_Weight_Percentage 
				= string.Format("\t\t<{0}>{1}</{0}>\n", 
				DEFINE.Tag_ConstraintTeacherMinHoursDaily_Weight_Percentage, 
				this.Weight_Percentage.ToString());

			return strXmlConstraintTeacherMinHoursDaily_Weight_Percentage;
		}

		private string GenerateXML_ConstraintTeacherMinHoursDaily_Teacher()
		{
			string strXmlConstraintTeacherMinHoursDaily_Teacher = "";
			
			// Teacher must be non-null here because ToString is called on it;
			// SecurityElement.Escape then turns characters such as < and & into entities, and
			// InnerText decodes them on import.
			strXmlConstraintTeacherMinHoursDaily_Teacher
				= string.Format("\t\t<{0}>{1}</{0}>\n", 
				DEFINE.Tag_ConstraintTeacherMinHoursDaily_Teacher_Name, 
				SecurityElement.Escape(this.Teacher.ToString()));

			return strXmlConstraintTeacherMinHoursDaily_Teacher;
		}

		private string GenerateXML_ConstraintTeacherMinHoursDaily_Minimum_Hours_Daily()
		{
			string strXmlConstraintTeacherMinHoursDaily_Minimum_Hours_Daily = "";
			
			// For example, Minimum_Hours_Daily 4 produces a line with two leading tabs holding 4
			// between the minimum-hours tags, which Convert.ToInt32 reads back as 4.
			strXmlConstraintTeacherMinHoursDaily_Minimum_Hours_Daily = string.Format("\t\t<{0}>{1}</{0}>\n", 
				DEFINE.Tag_ConstraintTeacherMinHoursDaily_Minimum_Hours_Daily, 
				this.Minimum_Hours_Daily.ToString());

			return strXmlConstraintTeacherMinHoursDaily_Minimum_Hours_Daily;
		}

		/// <summary>
		/// Written as "true" or "false", the form FET and ImportFromXML read.
		/// </summary>
		private string GenerateXML_ConstraintTeacherMinHoursDaily_Allow_Empty_Days()
		{
			string strXmlConstraintTeacherMinHoursDaily_Allow_Empty_Days = "";
			
			strXmlConstraintTeacherMinHoursDaily_Allow_Empty_Days = string.Format("\t\t<{0}>{1}</{0}>\n", 
				DEFINE.Tag_ConstraintTeacherMinHoursDaily_Allow_Empty_Days, 
				(this.Allow_Empty_Days ? "true" : "false"));

			return strXmlConstraintTeacherMinHoursDaily_Allow_Empty_Days;
		}
	}
}
