/*
 * Holds one constraint on how many hours a named teacher may work in a row. The record is a
 * weight, a teacher name and a maximum, and GenerateXML and ImportFromXML convert it to and from
 * XML. GenerateXML joins begin, field and end pieces from private helpers. ImportFromXML parses
 * into this instance, copies the values into a new object and then restores this instance from a
 * memberwise snapshot.
 */
using System;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;

/*
1) List of Constructors
	(1) ConstraintTeacherMaxHoursContinuously()
		: none

2) List of Public Functions
	(1) void AssigningObject(AbstractObject aoObject)
	(2) AbstractObject ImportFromXML(XmlNode Node)
*/

namespace TimeTableLinking.Objects.Time_Constraints {
	//====================================== Class ConstraintTeacherMaxHoursContinuously =====================================
	public class ConstraintTeacherMaxHoursContinuously : Time_Constraint {

		/********************
			1) Member Variables
		********************/
		private int _Weight_Percentage;
		private string _Teacher;
		/// <summary>
		/// Written and read as a whole number of hours, in decimal text.
		/// </summary>
		private int _Maximum_Hours_Continuously;

		/********************
			2) Constructors
		********************/
		public ConstraintTeacherMaxHoursContinuously() {
			// The same constant is written as the outer element name by the begin and end helpers.
			this.Tag_Constraint = DEFINE.Tag_ConstraintTeacherMaxHoursContinuously;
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

		public int Maximum_Hours_Continuously {
			get { return this._Maximum_Hours_Continuously; }
			set { this._Maximum_Hours_Continuously = value; }
		}

		/********************
			4) Public Method
		********************/
		public override void AssigningObject(AbstractObject aoObject) {
			// Throws InvalidCastException for any other type. All three fields are ints or
			// strings, so nothing mutable is shared.
			ConstraintTeacherMaxHoursContinuously _ctmhc = (ConstraintTeacherMaxHoursContinuously)aoObject;

			this.Weight_Percentage = _ctmhc.Weight_Percentage;
			this.Teacher = _ctmhc.Teacher;
			this.Maximum_Hours_Continuously = _ctmhc.Maximum_Hours_Continuously;
		}

		//--------------------
		// XML-related Method
		//--------------------
		public override string GenerateXML() {
			return string.Format("{0}{1}{2}{3}{4}"
				, this.GenerateXML_ConstraintTeacherMaxHoursContinuously_Begin()
				, this.GenerateXML_ConstraintTeacherMaxHoursContinuously_Weight_Percentage()
				, this.GenerateXML_ConstraintTeacherMaxHoursContinuously_Teacher()
				, this.GenerateXML_ConstraintTeacherMaxHoursContinuously_Maximum_Hours_Continuously()
				, this.GenerateXML_ConstraintTeacherMaxHoursContinuously_End()
			);
		}

		/// <summary>
		/// The returned object is new; this instance ends with the values it had before the call.
		/// </summary>
		public override AbstractObject ImportFromXML(XmlNode Node) {
			ConstraintTeacherMaxHoursContinuously _ctmhc = (ConstraintTeacherMaxHoursContinuously)this.MemberwiseClone();

			// A missing element makes .InnerText throw on null, and non-numeric text makes
			// Convert.ToInt32 throw FormatException.
			this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMaxHoursContinuously_Weight_Percentage).InnerText);
			// Reads the same Teacher_Name tag that the writer uses, so output written here can be
			// read back.
			this.Teacher = Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMaxHoursContinuously_Teacher_Name).InnerText;
			this.Maximum_Hours_Continuously = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeacherMaxHoursContinuously_Maximum_Hours_Continuously).InnerText);

			AbstractObject _ctmhcRtn = new ConstraintTeacherMaxHoursContinuously();
			_ctmhcRtn.AssigningObject(this);

			// Puts back the snapshot taken before parsing, undoing the three assignments above.
			this.AssigningObject(_ctmhc);

			return _ctmhcRtn;
		}

		private string GenerateXML_ConstraintTeacherMaxHoursContinuously_Begin() {
			return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintTeacherMaxHoursContinuously);
		}

		private string GenerateXML_ConstraintTeacherMaxHoursContinuously_End() {
			return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxHoursContinuously);
		}

		private string GenerateXML_ConstraintTeacherMaxHoursContinuously_Weight_Percentage() {
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxHoursContinuously_Weight_Percentage, this.Weight_Percentage.ToString());
		}

		private string GenerateXML_ConstraintTeacherMaxHoursContinuously_Teacher() {
			// Escape replaces XML special characters in the name; a null Teacher throws at
			// ToString.
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxHoursContinuously_Teacher_Name, SecurityElement.Escape(this.Teacher.ToString()));
		}

		private string GenerateXML_ConstraintTeacherMaxHoursContinuously_Maximum_Hours_Continuously() {
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeacherMaxHoursContinuously_Maximum_Hours_Continuously, this.Maximum_Hours_Continuously.ToString());
		}
	}
}
