/*
 * Holds a weight, a students set, start and end hour IDs and a day count for one time constraint,
 * and converts them to and from XML. GenerateXML writes an opening tag, one child element per
 * field in a fixed order, and a closing tag. ImportFromXML parses a node into this instance and
 * copies the result into a new object. It then restores this instance from a snapshot, so the
 * instance it was called on ends unchanged and serves only as a factory.
 */
using System;
using System.Xml;
using System.Security;

namespace TimeTableLinking.Objects.Time_Constraints
{
	/// <summary>
	/// Time Constraint 'ConstraintStudentsSetIntervalMaxDaysPerWeek'.
	/// </summary>
	public class ConstraintStudentsSetIntervalMaxDaysPerWeek : Time_Constraint
	{
		#region Private members
		private int miWeight_Percentage;
		private string miStudents;
		/// <summary>
		/// Hour IDs are kept as text and are never parsed or compared. Nothing here checks how the
		/// start relates to the end.
		/// </summary>
		private string miInterval_Start_HourID;
		private string miInterval_End_HourID;
		/// <summary>
		/// Read back with Convert.ToInt32, so text that is not a whole number within Int32 range
		/// throws FormatException or OverflowException.
		/// </summary>
		private int miMax_Days_Per_Week;
		#endregion Private members

		#region Constructor
		/// <summary>
		/// Create a new ConstraintStudentsSetIntervalMaxDaysPerWeek object.
		/// </summary>
		public ConstraintStudentsSetIntervalMaxDaysPerWeek()
		{
			Tag_Constraint = Globals.DEFINE.Tag_ConstraintStudentsSetIntervalMaxDaysPerWeek;
		}
		#endregion Constructor

		#region Public properties
		/// <summary>
		/// The weight in percentage for the given ConstraintStudentsSetIntervalMaxDaysPerWeek.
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
		/// Students set to which the ConstraintStudentsSetIntervalMaxDaysPerWeek applyes.
		/// </summary>
		public string Students
		{
			set
			{
				miStudents = value;
			}
			get
			{
				return miStudents;
			}
		}
		/// <summary>
		/// Interval_Start_HourID to which the ConstraintStudentsSetIntervalMaxDaysPerWeek applyes.
		/// </summary>
		public string Interval_Start_HourID
		{
			set
			{
				miInterval_Start_HourID = value;
			}
			get
			{
				return miInterval_Start_HourID;
			}
		}
		/// <summary>
		/// Interval_End_HourID to which the ConstraintStudentsSetIntervalMaxDaysPerWeek applyes.
		/// </summary>
		public string Interval_End_HourID
		{
			set
			{
				miInterval_End_HourID = value;
			}
			get
			{
				return miInterval_End_HourID;
			}
		}
		/// <summary>
		/// Maximum number of days per week for the given ConstraintStudentsSetIntervalMaxDaysPerWeek.
		/// </summary>
		public int Max_Days_Per_Week
		{
			set
			{
				miMax_Days_Per_Week = value;
			}
			get
			{
				return miMax_Days_Per_Week;
			}
		}
		#endregion Public properties

		/// <summary>
		/// Assigns to the given ConstraintStudentsSetIntervalMaxDaysPerWeek object values from internal one.
		/// </summary>
		/// <param name="aoObject">The AbstractObject object.</param>
		public override void AssigningObject(AbstractObject aoObject)
		{
			// The cast throws InvalidCastException when the argument is a different constraint
			// type.
			ConstraintStudentsSetIntervalMaxDaysPerWeek lcoConstraintStudentsSetIntervalMaxDaysPerWeek = (ConstraintStudentsSetIntervalMaxDaysPerWeek)aoObject;

			Weight_Percentage = lcoConstraintStudentsSetIntervalMaxDaysPerWeek.Weight_Percentage;
			Students = lcoConstraintStudentsSetIntervalMaxDaysPerWeek.Students;
			Interval_Start_HourID = lcoConstraintStudentsSetIntervalMaxDaysPerWeek.Interval_Start_HourID;
			Interval_End_HourID = lcoConstraintStudentsSetIntervalMaxDaysPerWeek.Interval_End_HourID;
			Max_Days_Per_Week = lcoConstraintStudentsSetIntervalMaxDaysPerWeek.Max_Days_Per_Week;
		}

		#region Public functions
		/// <summary>
		/// Generates XML string from object.
		/// </summary>
		/// <returns>A XML string.</returns>
		public override string GenerateXML()
		{
			// The seven placeholders take the seven parts below in order. A new field needs both a
			// placeholder and an argument, and an index past the last argument makes string.Format
			// throw FormatException.
			string lsReturn = "{0}" +
				"{1}" +
				"{2}" +
				"{3}" +
				"{4}" +
				"{5}" +
				"{6}";

			return string.Format(lsReturn,
				GenerateXML_ConstraintStudentsSetIntervalMaxDaysPerWeek_Begin(),
				GenerateXML_ConstraintStudentsSetIntervalMaxDaysPerWeek_Weight_Percentage(),
				GenerateXML_ConstraintStudentsSetIntervalMaxDaysPerWeek_Students(),
				GenerateXML_ConstraintStudentsSetIntervalMaxDaysPerWeek_Interval_Start_HourID(),
				GenerateXML_ConstraintStudentsSetIntervalMaxDaysPerWeek_Interval_End_HourID(),
				GenerateXML_ConstraintStudentsSetIntervalMaxDaysPerWeek_Max_Days_Per_Week(),
				GenerateXML_ConstraintStudentsSetIntervalMaxDaysPerWeek_End()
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
			// they can be restored once parsing is done.
			ConstraintStudentsSetIntervalMaxDaysPerWeek acoConstraintStudentsSetIntervalMaxDaysPerWeek = (ConstraintStudentsSetIntervalMaxDaysPerWeek)this.MemberwiseClone();

			// SelectSingleNode returns null when the child element is missing, and reading
			// InnerText then throws NullReferenceException. So all five child elements must be
			// present.
			Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintStudentsSetIntervalMaxDaysPerWeek_Weight_Percentage).InnerText);
			this.Students = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintStudentsSetIntervalMaxDaysPerWeek_Students).InnerText;
			this.Interval_Start_HourID = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintStudentsSetIntervalMaxDaysPerWeek_Interval_Start_HourID).InnerText;
			this.Interval_End_HourID = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintStudentsSetIntervalMaxDaysPerWeek_Interval_End_HourID).InnerText;
			Max_Days_Per_Week = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintStudentsSetIntervalMaxDaysPerWeek_Max_Days_Per_Week).InnerText);

			// The new object is filled from the parsed values before this instance is restored.
			// Swapping the two calls would return the snapshot's old values.
			ConstraintStudentsSetIntervalMaxDaysPerWeek lcoConstraintStudentsSetIntervalMaxDaysPerWeek = new ConstraintStudentsSetIntervalMaxDaysPerWeek();
			lcoConstraintStudentsSetIntervalMaxDaysPerWeek.AssigningObject(this);
			this.AssigningObject(acoConstraintStudentsSetIntervalMaxDaysPerWeek);

			return lcoConstraintStudentsSetIntervalMaxDaysPerWeek;
		}
		#endregion Public functions

		#region Private functions
		private string GenerateXML_ConstraintStudentsSetIntervalMaxDaysPerWeek_Begin()
		{
			// One tab before the element tags and two before each child line nest the children one
			// level deeper.
			return string.Format("\t<{0}>\n", Globals.DEFINE.Tag_ConstraintStudentsSetIntervalMaxDaysPerWeek);
		}
		private string GenerateXML_ConstraintStudentsSetIntervalMaxDaysPerWeek_End()
		{
			return string.Format("\t</{0}>\n", Globals.DEFINE.Tag_ConstraintStudentsSetIntervalMaxDaysPerWeek);
		}
		private string GenerateXML_ConstraintStudentsSetIntervalMaxDaysPerWeek_Weight_Percentage()
		{
			// The weight is written unescaped because an integer's text holds only digits and
			// perhaps a minus sign. For example, 95 gives two tabs, the weight tag, 95, the
			// closing tag and a newline.
			return string.Format("\t\t<{0}>{1}</{0}>\n",
				Globals.DEFINE.Tag_ConstraintStudentsSetIntervalMaxDaysPerWeek_Weight_Percentage,
				Weight_Percentage.ToString());
		}
		private string GenerateXML_ConstraintStudentsSetIntervalMaxDaysPerWeek_Students()
		{
			// Students must be non-null here because ToString is called on it.
			// SecurityElement.Escape turns <, >, &, " and ' into entities, so "A&B" is written as
			// "A&amp;B" and InnerText reads it back as "A&B".
			return string.Format("\t\t<{0}>{1}</{0}>\n",
				Globals.DEFINE.Tag_ConstraintStudentsSetIntervalMaxDaysPerWeek_Students,
				SecurityElement.Escape(Students.ToString()));
		}
		private string GenerateXML_ConstraintStudentsSetIntervalMaxDaysPerWeek_Interval_Start_HourID()
		{
			// Escaped like the students name, so an ID containing '<' or '&' still gives
			// well-formed XML.
			return string.Format("\t\t<{0}>{1}</{0}>\n",
				Globals.DEFINE.Tag_ConstraintStudentsSetIntervalMaxDaysPerWeek_Interval_Start_HourID,
				SecurityElement.Escape(Interval_Start_HourID.ToString()));
		}
		private string GenerateXML_ConstraintStudentsSetIntervalMaxDaysPerWeek_Interval_End_HourID()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n",
				Globals.DEFINE.Tag_ConstraintStudentsSetIntervalMaxDaysPerWeek_Interval_End_HourID,
				SecurityElement.Escape(Interval_End_HourID.ToString()));
		}
		private string GenerateXML_ConstraintStudentsSetIntervalMaxDaysPerWeek_Max_Days_Per_Week()
		{
			// Written as plain integer text, the form ImportFromXML parses with Convert.ToInt32.
			return string.Format("\t\t<{0}>{1}</{0}>\n",
				Globals.DEFINE.Tag_ConstraintStudentsSetIntervalMaxDaysPerWeek_Max_Days_Per_Week,
				Max_Days_Per_Week.ToString());
		}
		#endregion Private functions
	}
}
