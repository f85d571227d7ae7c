using System;
using System.Xml;
using System.Security;

namespace TimeTableLinking.Objects.Time_Constraints
{
	/// <summary>
	/// Time Constraint 'ConstraintTeacherActivityTagMaxHoursDaily'.
	/// The teacher must only have until Maximum_Hours_Daily hours activities with the given Activity Tag each day.
	/// </summary>
	public class ConstraintTeacherActivityTagMaxHoursDaily : Time_Constraint
	{
		#region Private members
		/// <summary>
		/// Percentage weight of the rule. It is stored as a whole number.
		/// </summary>
		private int miWeight_Percentage;
		private string miTeacher;
		/// <summary>
		/// Name of the activity tag whose daily hours are limited for this teacher. It must be
		/// non-null when GenerateXML runs.
		/// </summary>
		private string miActivity_Tag;
		private int miMaximum_Hours_Daily;
		#endregion Private members

		#region Constructor
		/// <summary>
		/// Create a new ConstraintTeacherActivityTagMaxHoursDaily object.
		/// </summary>
		public ConstraintTeacherActivityTagMaxHoursDaily()
		{
			// The element name under which this rule is written and read in the XML file.
			Tag_Constraint = Globals.DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursDaily;
		}
		#endregion Constructor

		#region Public properties
		/// <summary>
		/// The weight in percentage for the given ConstraintTeacherActivityTagMaxHoursDaily.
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
		/// The teacher for the given ConstraintTeacherActivityTagMaxHoursDaily.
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
		/// The Activity Tag for the given ConstraintTeacherActivityTagMaxHoursDaily.
		/// </summary>
		public string Activity_Tag
		{
			set
			{
				miActivity_Tag = value;
			}
			get
			{
				return miActivity_Tag;
			}
		}

		/// <summary>
		/// The maximum number of hours daily for the given ConstraintTeacherActivityTagMaxHoursDaily.
		/// </summary>
		public int Maximum_Hours_Daily
		{
			set
			{
				miMaximum_Hours_Daily = value;
			}
			get
			{
				return miMaximum_Hours_Daily;
			}
		}
		#endregion Public properties

		/// <summary>
		/// Assigns to the given ConstraintTeacherActivityTagMaxHoursDaily object values from internal one.
		/// </summary>
		/// <param name="aoObject">The AbstractObject object.</param>
		public override void AssigningObject(AbstractObject aoObject)
		{
			// Throws InvalidCastException if the argument is not a
			// ConstraintTeacherActivityTagMaxHoursDaily.
			ConstraintTeacherActivityTagMaxHoursDaily lcoConstraintTeacherActivityTagMaxHoursDaily = (ConstraintTeacherActivityTagMaxHoursDaily)aoObject;

			Weight_Percentage = lcoConstraintTeacherActivityTagMaxHoursDaily.Weight_Percentage;
			this.Teacher = lcoConstraintTeacherActivityTagMaxHoursDaily.Teacher;
			this.Activity_Tag = lcoConstraintTeacherActivityTagMaxHoursDaily.Activity_Tag;
			Maximum_Hours_Daily = lcoConstraintTeacherActivityTagMaxHoursDaily.Maximum_Hours_Daily;
        }

		#region Public functions
		/// <summary>
		/// Generates XML string from object.
		/// </summary>
		/// <returns>A XML string.</returns>
		public override string GenerateXML()
		{
			// The placeholders fix the element order: begin tag, weight, teacher, activity tag,
			// maximum hours, end tag. Each writer and its placeholder index must stay matched.
			string lsReturn = "{0}" +
				"{1}" +
				"{2}" +
				"{3}" +
				"{4}" +
				"{5}";

			return string.Format(lsReturn,
				GenerateXML_ConstraintTeacherActivityTagMaxHoursDaily_Begin(),
				GenerateXML_ConstraintTeacherActivityTagMaxHoursDaily_Weight_Percentage(),
				GenerateXML_ConstraintTeacherActivityTagMaxHoursDaily_Teacher(),
				GenerateXML_ConstraintTeacherActivityTagMaxHoursDaily_Activity_Tag(),
				GenerateXML_ConstraintTeacherActivityTagMaxHoursDaily_Maximum_Hours_Daily(),
				GenerateXML_ConstraintTeacherActivityTagMaxHoursDaily_End()
				);
		}

		/// <summary>
		/// Create object from a given XmlNode.
		/// </summary>
		/// <param name="Node">The XmlNode to be parsed.</param>
		/// <returns>An AbstractObject type.</returns>
		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			// The clone snapshots this instance so that
			// parsing into it can be undone afterwards.
			ConstraintTeacherActivityTagMaxHoursDaily acoConstraintTeacherActivityTagMaxHoursDaily = (ConstraintTeacherActivityTagMaxHoursDaily)this.MemberwiseClone();

			// Every element read here must be present. A missing one makes SelectSingleNode return
			// null, and InnerText then throws.
			Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursDaily_Weight_Percentage).InnerText);
			this.Teacher = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursDaily_Teacher).InnerText;
			this.Activity_Tag = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursDaily_Activity_Tag).InnerText;
			// Convert.ToInt32 throws FormatException for non-numeric text and OverflowException
			// for values outside the int range.
			Maximum_Hours_Daily = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursDaily_Maximum_Hours_Daily).InnerText);
			
			// Copies the parsed values into a new object, then restores this one from the
			// snapshot. Only the returned object carries the file's values.
			ConstraintTeacherActivityTagMaxHoursDaily lcoConstraintTeacherActivityTagMaxHoursDaily = new ConstraintTeacherActivityTagMaxHoursDaily();
			lcoConstraintTeacherActivityTagMaxHoursDaily.AssigningObject(this);
			this.AssigningObject(acoConstraintTeacherActivityTagMaxHoursDaily);

			return lcoConstraintTeacherActivityTagMaxHoursDaily;
		}
		#endregion Public functions

		#region Private functions
		private string GenerateXML_ConstraintTeacherActivityTagMaxHoursDaily_Begin()
		{
			return string.Format("\t<{0}>\n",Globals.DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursDaily);
		}
		private string GenerateXML_ConstraintTeacherActivityTagMaxHoursDaily_End()
		{
			return string.Format("\t</{0}>\n", Globals.DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursDaily);
		}
		private string GenerateXML_ConstraintTeacherActivityTagMaxHoursDaily_Weight_Percentage()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n",
				Globals.DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursDaily_Weight_Percentage,
				Weight_Percentage.ToString());
		}
		private string GenerateXML_ConstraintTeacherActivityTagMaxHoursDaily_Teacher()
		{
			// Teacher and tag text are escaped, so reserved XML characters in either name read
			// back unchanged.
			return string.Format("\t\t<{0}>{1}</{0}>\n",
				Globals.DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursDaily_Teacher,
				SecurityElement.Escape(this.Teacher.ToString()));
		}
		private string GenerateXML_ConstraintTeacherActivityTagMaxHoursDaily_Activity_Tag()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n",
				Globals.DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursDaily_Activity_Tag,
				SecurityElement.Escape(this.Activity_Tag.ToString()));
		}
		private string GenerateXML_ConstraintTeacherActivityTagMaxHoursDaily_Maximum_Hours_Daily()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n",
				Globals.DEFINE.Tag_ConstraintTeacherActivityTagMaxHoursDaily_Maximum_Hours_Daily,
				Maximum_Hours_Daily.ToString());
		}
		#endregion Private functions
	}
}
