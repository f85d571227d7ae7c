/*
 * Holds one constraint on the most hours a named teacher may work in a day: a weight, a teacher
 * name and a maximum. GenerateXML writes it as an element built from private begin, field and end
 * helpers. ImportFromXML reads the same element into this instance, copies the values into a new
 * object and restores this instance from a memberwise snapshot taken first.
 */
using System;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;

/*
1) List of Constructors
	(1) ConstraintTeacherMaxHoursDaily()
		: none

2) List of Public Functions
	(1) void AssigningObject(AbstractObject aoObject)
	(2) AbstractObject ImportFromXML(XmlNode Node)
*/

namespace TimeTableLinking.Objects.Time_Constraints {
	//============================================ Class ConstraintTeacherMaxHoursDaily ============================================
	public class ConstraintTeacherMaxHoursDaily : Time_Constraint {

		/********************
			1) Member Variables
		********************/
		private int _Weight_Percentage;
		private string _Teacher;
		/// <summary>
		/// Written and read as a whole number of hours, in decimal text.
		/// </summary>
		private int _Maximum_Hours_Daily;

		/********************
			2) Constructors
		********************/
		public ConstraintTeacherMaxHoursDaily() {
			// The begin and end helpers use this same constant as the element name.
			this.Tag_Constraint = DEFINE.Tag_ConstraintTeacherMaxHoursDaily;
		}

		/********************
			3) Getter() and Setter()
		********************/
		public int Weight_Percentage {
			get { return this._Weight_Percentage; }
			set { this._Weight_Percentage = value; }
		}

		public string Teacher {
			get { return this._Teacher; }
			set { this._Teacher = value; }
		}

		public int Maximum_Hours_Daily {
			get { return this._Maximum_Hours_Daily; }
			set { this._Maximum_Hours_Daily = value; }
		}

		/********************
			4) Public Method
		********************/
		public override void AssigningObject(AbstractObject aoObject) {
			// Throws InvalidCastException for any other type; only ints and strings are copied.
			ConstraintTeacherMaxHoursDaily _ctmhd = (ConstraintTeacherMaxHoursDaily)aoObject;

			this.Weight_Percentage = _ctmhd.Weight_Percentage;
			this.Teacher = _ctmhd.Teacher;
			this.Maximum_Hours_Daily = _ctmhd.Maximum_Hours_Daily;
		}

		//--------------------
		// XML-related Method
		//--------------------
		public override string GenerateXML() {
			return string.Format("{0}{1}{2}{3}{4}"
				, this.GenerateXML_ConstraintTeacherMaxHoursDaily_Begin()
				, this.GenerateXML_ConstraintTeacherMaxHoursDaily_Weight_Percentage()
				, this.GenerateXML_ConstraintTeacherMaxHoursDaily_Teacher()
				, this.GenerateXML_ConstraintTeacherMaxHoursDaily_Maximum_Hours_Daily()
				, this.GenerateXML_ConstraintTeacherMaxHoursDaily_End()
			);
		}

		/// <summary>
		/// The snapshot lets parsing reuse this instance's setters while leaving it unchanged when
		/// the call returns.
		/// </summary>
		public override AbstractObject ImportFromXML(XmlNode Node) {
			ConstraintTeacherMaxHoursDaily _ctmhd = (ConstraintTeacherMaxHoursDaily)this.MemberwiseClone();

			// A missing element makes .InnerText throw on null, and non-numeric text makes
			// Convert.ToInt32 throw FormatException.
			this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMaxHoursDaily_Weight_Percentage).InnerText);
			// Uses the Teacher_Name tag, the same one GenerateXML writes.
			this.Teacher = Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMaxHoursDaily_Teacher_Name).InnerText;
			this.Maximum_Hours_Daily = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMaxHoursDaily_Maximum_Hours_Daily).InnerText);

			AbstractObject _ctmhdRtn = new ConstraintTeacherMaxHoursDaily();
			_ctmhdRtn.AssigningObject(this);

			// Restores the pre-call values, so the parsed data lives only in the returned object.
			this.AssigningObject(_ctmhd);

			return _ctmhdRtn;
		}

		private string GenerateXML_ConstraintTeacherMaxHoursDaily_Begin() {
			return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintTeacherMaxHoursDaily);
		}

		private string GenerateXML_ConstraintTeacherMaxHoursDaily_End() {
			return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxHoursDaily);
		}

		private string GenerateXML_ConstraintTeacherMaxHoursDaily_Weight_Percentage() {
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxHoursDaily_Weight_Percentage, this.Weight_Percentage.ToString());
		}

		private string GenerateXML_ConstraintTeacherMaxHoursDaily_Teacher() {
			// Escape replaces XML special characters in the name; a null Teacher throws at
			// ToString.
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxHoursDaily_Teacher_Name, SecurityElement.Escape(this.Teacher.ToString()));
		}

		private string GenerateXML_ConstraintTeacherMaxHoursDaily_Maximum_Hours_Daily() {
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxHoursDaily_Maximum_Hours_Daily, this.Maximum_Hours_Daily.ToString());
		}
	}
}
