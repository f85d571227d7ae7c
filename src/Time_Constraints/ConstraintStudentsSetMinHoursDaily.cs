/*
 * Holds a time constraint for a students set: a weight, the set's name, a minimum of hours per day
 * and whether empty days are allowed. It writes or reads these as XML. GenerateXML emits each
 * value as a tab-indented child of the constraint element and escapes the name. ImportFromXML
 * parses a node into a new object, filling this one first and then restoring it from a
 * MemberwiseClone snapshot.
 */
using System;
using System.Xml;
using System.Security;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
	/// <summary>
	/// Summary for ConstraintStudentsSetMinHoursDaily
	/// </summary>
	public class ConstraintStudentsSetMinHoursDaily : Time_Constraint
	{
        #region ConstraintStudentsSetMinHoursDaily Variables

		private int Weight_Percentage_;
		/// <summary>
		/// Must be non-null before GenerateXML, which calls ToString on it.
		/// </summary>
		private string Students_;
		private int Minimum_Hours_Daily_;
		private bool Allow_Empty_Days_;

		#endregion ConstraintStudentsSetMinHoursDaily Variables

		public ConstraintStudentsSetMinHoursDaily()
		{
            // Uses the same constant that GenerateXML writes as the outer element name.
            Tag_Constraint = DEFINE.Tag_ConstraintStudentsSetMinHoursDaily;
		}

		#region ConstraintStudentsSetMinHoursDaily Properties

		public int Weight_Percentage
		{
			get {return Weight_Percentage_;}
			set	{Weight_Percentage_= value;}
		}
		public string Students
		{
			get {return Students_;}
			set	{Students_= value;}
		}
		public int Minimum_Hours_Daily
		{
			get {return Minimum_Hours_Daily_;}
			set	{Minimum_Hours_Daily_= value;}
		}
		public bool Allow_Empty_Days
		{
			get {return Allow_Empty_Days_;}
			set	{Allow_Empty_Days_= value;}
		}

		#endregion ConstraintStudentsSetMinHoursDaily Properties

		public override void AssigningObject(AbstractObject aoObject)
		{
            // Copies all four values; throws InvalidCastException for another constraint type.
            ConstraintStudentsSetMinHoursDaily stcObject = (ConstraintStudentsSetMinHoursDaily) aoObject;

			this.Weight_Percentage = stcObject.Weight_Percentage;
			this.Students = stcObject.Students;
			this.Minimum_Hours_Daily = stcObject.Minimum_Hours_Daily;
			this.Allow_Empty_Days = stcObject.Allow_Empty_Days;
		}

		public override string GenerateXML()
		{
			// Child order is weight, students, minimum hours, then the empty-days flag.
			string XML = 	 GenerateXML_ConstraintStudentsSetMinHoursDaily_Begin()
							+GenerateXML_ConstraintStudentsSetMinHoursDaily_Weight_Percentage()
							+GenerateXML_ConstraintStudentsSetMinHoursDaily_Students()
							+GenerateXML_ConstraintStudentsSetMinHoursDaily_Minimum_Hours_Daily()
							+GenerateXML_ConstraintStudentsSetMinHoursDaily_Allow_Empty_Days()
							+GenerateXML_ConstraintStudentsSetMinHoursDaily_End();

			return XML;
		}

		public override AbstractObject ImportFromXML(XmlNode Node)
		{
            // Snapshot of the current values, put back after parsing so this object is unchanged
            // on success.
            ConstraintStudentsSetMinHoursDaily oObject = (ConstraintStudentsSetMinHoursDaily) this.MemberwiseClone();
			
			// A missing element makes InnerText throw on a null node, and non-integer text makes
			// Convert.ToInt32 throw FormatException before the restore runs.
			this.Weight_Percentage			 = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMinHoursDaily_Weight_Percentage).InnerText);
			// InnerText yields unescaped text, so a name written as "A&amp;B" reads back as "A&B".
			this.Students					 = Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMinHoursDaily_Students).InnerText;
			this.Minimum_Hours_Daily   		 = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMinHoursDaily_Minimum_Hours_Daily).InnerText);
			// Convert.ToBoolean takes "true" or "false" in any letter case; other text throws
			// FormatException.
			this.Allow_Empty_Days			 = Convert.ToBoolean(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMinHoursDaily_Allow_Empty_Days).InnerText);
			
            // The values read go to a new object, and this one then reverts to the snapshot.
            ConstraintStudentsSetMinHoursDaily nObject = new ConstraintStudentsSetMinHoursDaily();
			nObject.AssigningObject(this);

			this.AssigningObject(oObject);
			return nObject;
		}
		#region Generate XML
		private string GenerateXML_ConstraintStudentsSetMinHoursDaily_Begin()
		{
			string XML = "";
            XML = "	<" + DEFINE.Tag_ConstraintStudentsSetMinHoursDaily + ">\n";
			return XML;
		}

		private string GenerateXML_ConstraintStudentsSetMinHoursDaily_End()
		{
			string XML = "";
            XML = "	</" + DEFINE.Tag_ConstraintStudentsSetMinHoursDaily + ">\n";
			return XML;
		}

		private string GenerateXML_ConstraintStudentsSetMinHoursDaily_Weight_Percentage()
		{
			string XML = "";
            XML = "		<" + DEFINE.Tag_ConstraintStudentsSetMinHoursDaily_Weight_Percentage + ">" + this.Weight_Percentage.ToString() + "</" + DEFINE.Tag_ConstraintStudentsSetMinHoursDaily_Weight_Percentage + ">\n";
			return XML;
		}

		private string GenerateXML_ConstraintStudentsSetMinHoursDaily_Students()
		{
			string XML = "";
            // Escape turns '<', '>', '&', quotes and apostrophes into entities, which InnerText
            // undoes on import.
            XML = "		<" + DEFINE.Tag_ConstraintStudentsSetMinHoursDaily_Students + ">" + SecurityElement.Escape(this.Students.ToString()) + "</" + DEFINE.Tag_ConstraintStudentsSetMinHoursDaily_Students + ">\n";
			return XML;
		}

		private string GenerateXML_ConstraintStudentsSetMinHoursDaily_Minimum_Hours_Daily()
		{
			string XML = "";
            XML = "		<" + DEFINE.Tag_ConstraintStudentsSetMinHoursDaily_Minimum_Hours_Daily + ">" + this.Minimum_Hours_Daily.ToString() + "</" + DEFINE.Tag_ConstraintStudentsSetMinHoursDaily_Minimum_Hours_Daily + ">\n";
			return XML;
		}

		private string GenerateXML_ConstraintStudentsSetMinHoursDaily_Allow_Empty_Days()
		{
			string XML = "";
            // Written as "true" or "false", which FET and Convert.ToBoolean both read.
            XML = "		<" + DEFINE.Tag_ConstraintStudentsSetMinHoursDaily_Allow_Empty_Days + ">" + (this.Allow_Empty_Days ? "true" : "false") + "</" + DEFINE.Tag_ConstraintStudentsSetMinHoursDaily_Allow_Empty_Days + ">\n";
			return XML;
		}
		#endregion
	}
}
