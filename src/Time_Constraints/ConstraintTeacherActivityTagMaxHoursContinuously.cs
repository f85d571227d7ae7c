/*
 * Holds a teacher-and-activity-tag time constraint: a weight, a teacher name, a tag name and a
 * maximum of continuous hours. It writes or reads these as XML. GenerateXML nests one tab-indented
 * element per value in that order and escapes both names. ImportFromXML reads the same elements
 * into a new object, filling this one first and restoring it afterwards from a MemberwiseClone
 * snapshot. AssigningObject does the copying in both steps of that import.
 */
using System;
using System.Xml;
using System.Security;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
	/// <summary>
	/// Summary for ConstraintTeacherActivityTagMaxHoursContinuously
	/// </summary>
	public class ConstraintTeacherActivityTagMaxHoursContinuously : Time_Constraint
	{
        //public constraint ConstraintTeacherActivityTagMaxHoursContinuously weight_percentage teacher_name activity_tag_name maximum_hours_continuously

        #region ConstraintTeacherActivityTagMaxHoursContinuously Variables

		private int Weight_Percentage_;
		/// <summary>
		/// Must be non-null before GenerateXML, which calls ToString on it; it is read back
		/// unescaped through InnerText.
		/// </summary>
		private string Teacher_;
		/// <summary>
		/// Same rule as Teacher: it must be non-null before GenerateXML.
		/// </summary>
		private string Activity_Tag_;
		private	int Maximum_Hours_Continuously_;

		#endregion ConstraintTeacherActivityTagMaxHoursContinuously Variables

		public ConstraintTeacherActivityTagMaxHoursContinuously()
		{
			// Uses the same constant that GenerateXML writes as the outer element name.
			Tag_Constraint = DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursContinuously;
		}

		#region ConstraintTeacherActivityTagMaxHoursContinuously Properties

		public int Weight_Percentage
		{
			get {return Weight_Percentage_;}
			set	{Weight_Percentage_= value;}
		}
		public string Teacher
		{
			get {return Teacher_;}
			set	{Teacher_= value;}
		}
		public string Activity_Tag
		{
			get {return Activity_Tag_;}
			set	{Activity_Tag_= value;}
		}
		public int Maximum_Hours_Continuously
		{
			get {return Maximum_Hours_Continuously_;}
			set	{Maximum_Hours_Continuously_= value;}
		}

		#endregion ConstraintTeacherActivityTagMaxHoursContinuously Properties

		public override void AssigningObject(AbstractObject aoObject)
		{
            // Copies all four values; throws InvalidCastException when aoObject is another
            // constraint type.
            ConstraintTeacherActivityTagMaxHoursContinuously stcObject = (ConstraintTeacherActivityTagMaxHoursContinuously) aoObject;

			this.Weight_Percentage = stcObject.Weight_Percentage;
			this.Teacher = stcObject.Teacher;
			this.Activity_Tag = stcObject.Activity_Tag;
			this.Maximum_Hours_Continuously = stcObject.Maximum_Hours_Continuously;
		}

		public override string GenerateXML()
		{
			// Output order is weight, teacher, tag, maximum; outer tags take one tab and children
			// two.
			string XML = 	 GenerateXML_ConstraintTeacherActivityTagMaxHoursContinuously_Begin()
							+GenerateXML_ConstraintTeacherActivityTagMaxHoursContinuously_Weight_Percentage()
							+GenerateXML_ConstraintTeacherActivityTagMaxHoursContinuously_Teacher()
							+GenerateXML_ConstraintTeacherActivityTagMaxHoursContinuously_Activity_Tag()
							+GenerateXML_ConstraintTeacherActivityTagMaxHoursContinuously_Maximum_Hours_Continuously()
							+GenerateXML_ConstraintTeacherActivityTagMaxHoursContinuously_End();

			return XML;
		}

		public override AbstractObject ImportFromXML(XmlNode Node)
		{
            // Snapshot of the current values, restored once parsing is done.
            ConstraintTeacherActivityTagMaxHoursContinuously oObject = (ConstraintTeacherActivityTagMaxHoursContinuously) this.MemberwiseClone();

            // A missing element makes InnerText throw on a null node, and non-integer text makes
            // Convert.ToInt32 throw FormatException; either happens before the restore below.
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursContinuously_Weight_Percentage).InnerText);
            // InnerText unescapes, so a name written as "A&amp;B" reads back as "A&B".
            this.Teacher = Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursContinuously_Teacher).InnerText;
            this.Activity_Tag = Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursContinuously_Activity_Tag).InnerText;
            // Any Int32 text is accepted here, including zero or negative values.
            this.Maximum_Hours_Continuously = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursContinuously_Maximum_Hours_Continuously).InnerText);
			
            // The new object receives the parsed values, and this one then reverts to the
            // snapshot.
            ConstraintTeacherActivityTagMaxHoursContinuously nObject = new ConstraintTeacherActivityTagMaxHoursContinuously();
			nObject.AssigningObject(this);

			this.AssigningObject(oObject);
			return nObject;
		}
		#region Generate XML
		private string GenerateXML_ConstraintTeacherActivityTagMaxHoursContinuously_Begin()
		{
			string XML = "";
            // The leading tab and trailing \n match the indentation used by the other constraint
            // writers.
            XML = "	<" + DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursContinuously + ">\n";
			return XML;
		}

		private string GenerateXML_ConstraintTeacherActivityTagMaxHoursContinuously_End()
		{
			string XML = "";
            XML = "	</" + DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursContinuously + ">\n";
			return XML;
		}

		private string GenerateXML_ConstraintTeacherActivityTagMaxHoursContinuously_Weight_Percentage()
		{
			string XML = "";
            XML = "		<" + DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursContinuously_Weight_Percentage + ">" + this.Weight_Percentage.ToString() + "</" + DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursContinuously_Weight_Percentage + ">\n";
			return XML;
		}

		private string GenerateXML_ConstraintTeacherActivityTagMaxHoursContinuously_Teacher()
		{
			string XML = "";
            // The name is escaped, so characters such as '<' or '&' read back unchanged.
            XML = "		<" + DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursContinuously_Teacher + ">" + SecurityElement.Escape(this.Teacher.ToString()) + "</" + DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursContinuously_Teacher + ">\n";
			return XML;
		}

		private string GenerateXML_ConstraintTeacherActivityTagMaxHoursContinuously_Activity_Tag()
		{
			string XML = "";
            // The tag name is escaped in the same way as the teacher name.
            XML = "		<" + DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursContinuously_Activity_Tag + ">" + SecurityElement.Escape(this.Activity_Tag.ToString()) + "</" + DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursContinuously_Activity_Tag + ">\n";
			return XML;
		}

		private string GenerateXML_ConstraintTeacherActivityTagMaxHoursContinuously_Maximum_Hours_Continuously()
		{
			string XML = "";
            // Written with int.ToString, which Convert.ToInt32 reads back on import, so the value
            // comes back unchanged.
            XML = "		<" + DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursContinuously_Maximum_Hours_Continuously + ">" + this.Maximum_Hours_Continuously.ToString() + "</" + DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursContinuously_Maximum_Hours_Continuously + ">\n";
			return XML;
		}

		#endregion

	}
}
