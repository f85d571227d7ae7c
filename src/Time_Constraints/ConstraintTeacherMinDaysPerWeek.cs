using System;
using System.Xml;
using System.Security;

namespace TimeTableLinking.Objects.Time_Constraints
{
	/// <summary>
	/// Time Constraint 'ConstraintTeacherMinDaysPerWeek'.
	/// </summary>
	public class ConstraintTeacherMinDaysPerWeek : Time_Constraint
	{
		#region Private members
		/// <summary>
		/// Percentage weight of the rule. It is stored as a whole number.
		/// </summary>
		private int miWeight_Percentage;
		/// <summary>
		/// Teacher name, written as plain element text. It must be non-null when GenerateXML runs,
		/// because the writer calls ToString on it.
		/// </summary>
		private string miTeacher;
		private int miMinimum_Days_Per_Week;
		#endregion Private members

		#region Constructor
		/// <summary>
		/// Create a new ConstraintTeacherMinDaysPerWeek object.
		/// </summary>
		public ConstraintTeacherMinDaysPerWeek()
		{
			// The element name under which this rule is written and read in the XML file.
			Tag_Constraint = Globals.DEFINE.Tag_ConstraintTeacherMinDaysPerWeek;
		}
		#endregion Constructor

		#region Public properties
		/// <summary>
		/// The weight in percentage for the given ConstraintTeacherMinDaysPerWeek.
		/// </summary>
		public int Weight_Percentage
		{
			set
			{
				miWeight_Percentage = value;
			}
			get
			{
				return miWeight_Percentage;
			}
		}
		/// <summary>
		/// The teacher for the given ConstraintTeacherMinDaysPerWeek.
		/// </summary>
		public string Teacher
		{
			set
			{
				miTeacher = value;
			}
			get
			{
				return miTeacher;
			}
		}
		/// <summary>
		/// The minimum number of days per week for the given ConstraintTeacherMinDaysPerWeek.
		/// </summary>
		public int Minimum_Days_Per_Week
		{
			set
			{
				miMinimum_Days_Per_Week = value;
			}
			get
			{
				return miMinimum_Days_Per_Week;
			}
		}
		#endregion Public properties

		/// <summary>
		/// Assigns to the given ConstraintTeacherMinDaysPerWeek object values from internal one.
		/// </summary>
		/// <param name="aoObject">The AbstractObject object.</param>
		public override void AssigningObject(AbstractObject aoObject)
		{
			// Throws InvalidCastException if the argument is not a
			// ConstraintTeacherMinDaysPerWeek. Strings are immutable, so sharing the teacher
			// reference is harmless.
			ConstraintTeacherMinDaysPerWeek lcoConstraintTeacherMinDaysPerWeek = (ConstraintTeacherMinDaysPerWeek)aoObject;

			Weight_Percentage = lcoConstraintTeacherMinDaysPerWeek.Weight_Percentage;
			this.Teacher = lcoConstraintTeacherMinDaysPerWeek.Teacher;
			Minimum_Days_Per_Week = lcoConstraintTeacherMinDaysPerWeek.Minimum_Days_Per_Week;
		}

		#region Public functions
		/// <summary>
		/// Generates XML string from object.
		/// </summary>
		/// <returns>A XML string.</returns>
		public override string GenerateXML()
		{
			// The placeholders fix the element order: begin tag, weight, teacher, minimum days,
			// end tag.
			string lsReturn = "{0}" +
				"{1}" +
				"{2}" +
				"{3}" +
				"{4}";

			return string.Format(lsReturn,
				GenerateXML_ConstraintTeacherMinDaysPerWeek_Begin(),
				GenerateXML_ConstraintTeacherMinDaysPerWeek_Weight_Percentage(),
				GenerateXML_ConstraintTeacherMinDaysPerWeek_Teacher(),
				GenerateXML_ConstraintTeacherMinDaysPerWeek_Minimum_Days_Per_Week(),
				GenerateXML_ConstraintTeacherMinDaysPerWeek_End()
				);
		}

		/// <summary>
		/// Create object from a given XmlNode.
		/// </summary>
		/// <param name="Node">The XmlNode to be parsed.</param>
		/// <returns>An AbstractObject type.</returns>
		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			// The clone snapshots this instance's fields so
			// they can be put back after parsing.
			ConstraintTeacherMinDaysPerWeek acoConstraintTeacherMinDaysPerWeek = (ConstraintTeacherMinDaysPerWeek)this.MemberwiseClone();

			// A missing child element makes SelectSingleNode return null, and reading InnerText
			// then throws. Convert.ToInt32 throws FormatException on non-numeric text.
			Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintTeacherMinDaysPerWeek_Weight_Percentage).InnerText);
			// The teacher is read from the same element name that
			// GenerateXML_ConstraintTeacherMinDaysPerWeek_Teacher writes, so a written rule reads
			// back unchanged.
			this.Teacher = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintTeacherMinDaysPerWeek_Teacher_Name).InnerText;
			Minimum_Days_Per_Week = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintTeacherMinDaysPerWeek_Minimum_Days_Per_Week).InnerText);
			
			// Copies the parsed values into a new object, then restores this one from the
			// snapshot. The caller's instance is left unchanged.
			ConstraintTeacherMinDaysPerWeek lcoConstraintTeacherMinDaysPerWeek = new ConstraintTeacherMinDaysPerWeek();
			lcoConstraintTeacherMinDaysPerWeek.AssigningObject(this);
			this.AssigningObject(acoConstraintTeacherMinDaysPerWeek);
			return lcoConstraintTeacherMinDaysPerWeek;
		}
		#endregion Public functions

		#region Private functions
		private string GenerateXML_ConstraintTeacherMinDaysPerWeek_Begin()
		{
			return string.Format("\t<{0}>\n",Globals.DEFINE.Tag_ConstraintTeacherMinDaysPerWeek);
		}
		private string GenerateXML_ConstraintTeacherMinDaysPerWeek_End()
		{
			return string.Format("\t</{0}>\n", Globals.DEFINE.Tag_ConstraintTeacherMinDaysPerWeek);
		}
		private string GenerateXML_ConstraintTeacherMinDaysPerWeek_Weight_Percentage()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n",
				Globals.DEFINE.Tag_ConstraintTeacherMinDaysPerWeek_Weight_Percentage,
				Weight_Percentage.ToString());
		}
		private string GenerateXML_ConstraintTeacherMinDaysPerWeek_Teacher()
		{
			// The teacher text is escaped, so '<' or '&' in the name reads back unchanged.
			return string.Format("\t\t<{0}>{1}</{0}>\n",
				Globals.DEFINE.Tag_ConstraintTeacherMinDaysPerWeek_Teacher_Name,
				SecurityElement.Escape(this.Teacher.ToString()));
		}
		private string GenerateXML_ConstraintTeacherMinDaysPerWeek_Minimum_Days_Per_Week()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n",
				Globals.DEFINE.Tag_ConstraintTeacherMinDaysPerWeek_Minimum_Days_Per_Week,
				Minimum_Days_Per_Week.ToString());
		}
		#endregion Private functions
	}
}
