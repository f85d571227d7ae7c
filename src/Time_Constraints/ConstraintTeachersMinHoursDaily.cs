using System;
using System.Xml;

namespace TimeTableLinking.Objects.Time_Constraints
{
	/// <summary>
	/// Time Constraint 'ConstraintTeachersMinHoursDaily'.
	/// </summary>
	public class ConstraintTeachersMinHoursDaily : Time_Constraint
	{
		#region Private members
		/// <summary>
		/// Percentage weight of the rule. It is stored as a whole number.
		/// </summary>
		private int miWeight_Percentage;
		private int miMinimum_Hours_Daily;
		/// <summary>
		/// Written out as "true" or "false". Convert.ToBoolean accepts these back
		/// case-insensitively.
		/// </summary>
		private bool miAllow_Empty_Days;
		#endregion Private members

		#region Constructor
		/// <summary>
		/// Create a new ConstraintTeachersMinHoursDaily object.
		/// </summary>
		public ConstraintTeachersMinHoursDaily()
		{
			// The element name under which this rule is written and read in the XML file.
			Tag_Constraint = Globals.DEFINE.Tag_ConstraintTeachersMinHoursDaily;
		}
		#endregion Constructor

		#region Public properties
		/// <summary>
		/// The weight in percentage for the given ConstraintTeachersMinHoursDaily.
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
		/// Daily hour target for teachers.
		/// </summary>
		public int Minimum_Hours_Daily
		{
			set
			{
				miMinimum_Hours_Daily = value;
			}
			get
			{
				return miMinimum_Hours_Daily;
			}
		}

		/// <summary>
		/// Allow empty days.
		/// </summary>
		public bool Allow_Empty_Days
		{
			set
			{
				miAllow_Empty_Days = value;
			}
			get
			{
				return miAllow_Empty_Days;
			}
		}
		#endregion Public properties

		/// <summary>
		/// Assigns to the given ConstraintTeachersMinHoursDaily object values from internal one.
		/// </summary>
		/// <param name="aoObject">The AbstractObject object.</param>
		public override void AssigningObject(AbstractObject aoObject)
		{
			// Throws InvalidCastException if the argument is not a
			// ConstraintTeachersMinHoursDaily. All three fields are value types, so the copy
			// shares no state.
			ConstraintTeachersMinHoursDaily lcoConstraintTeachersMinHoursDaily = (ConstraintTeachersMinHoursDaily)aoObject;

			Weight_Percentage = lcoConstraintTeachersMinHoursDaily.Weight_Percentage;
			Minimum_Hours_Daily = lcoConstraintTeachersMinHoursDaily.Minimum_Hours_Daily;
			Allow_Empty_Days = lcoConstraintTeachersMinHoursDaily.Allow_Empty_Days;
		}

		#region Public functions
		/// <summary>
		/// Generates XML string from object.
		/// </summary>
		/// <returns>A XML string.</returns>
		public override string GenerateXML()
		{
			// The placeholders fix the element order: begin tag, weight, minimum hours,
			// allow-empty-days flag, end tag.
			string lsReturn = "{0}" +
				"{1}" +
				"{2}" +
				"{3}" +
				"{4}";

			return string.Format(lsReturn,
				GenerateXML_ConstraintTeachersMinHoursDaily_Begin(),
				GenerateXML_ConstraintTeachersMinHoursDaily_Weight_Percentage(),
				GenerateXML_ConstraintTeachersMinHoursDaily_Minimum_Hours_Daily(),
				GenerateXML_ConstraintTeachersMinHoursDaily_Allow_Empty_Days(),
				GenerateXML_ConstraintTeachersMinHoursDaily_End()
				);
		}

		/// <summary>
		/// Create object from a given XmlNode.
		/// </summary>
		/// <param name="Node">The XmlNode to be parsed.</param>
		/// <returns>An AbstractObject type.</returns>
		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			// The clone on the next line snapshots this
			// instance so its fields can be restored after parsing.
			ConstraintTeachersMinHoursDaily acoConstraintTeachersMinHoursDaily = (ConstraintTeachersMinHoursDaily)this.MemberwiseClone();

			// A missing child element makes SelectSingleNode return null, and reading InnerText
			// then throws. Convert.ToInt32 throws FormatException on non-numeric text.
			this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintTeachersMinHoursDaily_Weight_Percentage).InnerText);
			this.Minimum_Hours_Daily = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintTeachersMinHoursDaily_Minimum_Hours_Daily).InnerText);
			// Convert.ToBoolean throws FormatException for any text other than true or false in
			// any letter case, such as "1" or "yes".
			this.Allow_Empty_Days  = Convert.ToBoolean(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintTeachersMinHoursDaily_Allow_Empty_Days).InnerText);
			
			// Copies the parsed values into a new object, then restores this one from the
			// snapshot. Only the returned object holds the file's values.
			ConstraintTeachersMinHoursDaily lcoConstraintTeachersMinHoursDaily = new ConstraintTeachersMinHoursDaily();
			lcoConstraintTeachersMinHoursDaily.AssigningObject(this);
			this.AssigningObject(acoConstraintTeachersMinHoursDaily);
			return lcoConstraintTeachersMinHoursDaily;
		}
		#endregion Public functions

		#region Private functions
		private string GenerateXML_ConstraintTeachersMinHoursDaily_Begin()
		{
			return string.Format("\t<{0}>\n",Globals.DEFINE.Tag_ConstraintTeachersMinHoursDaily);
		}
		private string GenerateXML_ConstraintTeachersMinHoursDaily_End()
		{
			return string.Format("\t</{0}>\n", Globals.DEFINE.Tag_ConstraintTeachersMinHoursDaily);
		}
		private string GenerateXML_ConstraintTeachersMinHoursDaily_Weight_Percentage()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n",
				Globals.DEFINE.Tag_ConstraintTeachersMinHoursDaily_Weight_Percentage,
				Weight_Percentage.ToString());
		}
		private string GenerateXML_ConstraintTeachersMinHoursDaily_Minimum_Hours_Daily()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n",
				Globals.DEFINE.Tag_ConstraintTeachersMinHoursDaily_Minimum_Hours_Daily,
				Minimum_Hours_Daily.ToString());
		}
		private string GenerateXML_ConstraintTeachersMinHoursDaily_Allow_Empty_Days()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n",
				Globals.DEFINE.Tag_ConstraintTeachersMinHoursDaily_Allow_Empty_Days,
				(Allow_Empty_Days ? "true" : "false"));
		}
		#endregion Private functions
	}
}
