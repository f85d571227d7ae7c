/*
 * Holds one preferred (day, hour) pair belonging to a preferred-time-slots constraint, and
 * converts it to and from its own XML element. The constraint class stores these in its SortedList
 * and calls GenerateXML on each one when writing. ImportFromXML fills this instance from a node's
 * day and hour children and returns the same object.
 */
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;

/*
1) List of Constructors
	(1) Subactivities_Preferred_TimeSlot()
		: none

2) List of Public Functions
	(1) void AssigningObject(AbstractObject aoObject)
	(2) AbstractObject ImportFromXML(XmlNode Node)
*/

namespace TimeTableLinking.Objects.Time_Constraints {
	//============================================== Class Subactivities_Preferred_TimeSlot =============================================
	public class Subactivities_Preferred_TimeSlot : AbstractObject {
		private Day _Day;
		private Hour _Hour;

		/********************
			1) Constructors
		********************/
		public Subactivities_Preferred_TimeSlot() {
			// Set to the slot element name, which is also used for the begin and end tags.
			this.Tag_Constraint = DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_Preferred_TimeSlot;
		}

		/********************
			2) Getter() and Setter()
		********************/
		public Day Day {
			get { return this._Day; }
			set { this._Day = value; }
		}

		public Hour Hour {
			get { return this._Hour; }
			set { this._Hour = value; }
		}

		/********************
			3) Public Method
		********************/
		public override void AssigningObject(AbstractObject aoObject) {
			// Copies the references, so both objects then share the same Day and Hour instances.
			Subactivities_Preferred_TimeSlot _sprefTS = (Subactivities_Preferred_TimeSlot)aoObject;

			this.Day = _sprefTS.Day;
			this.Hour = _sprefTS.Hour;
		}

		//--------------------
		// XML-related Method
		//--------------------
		public override string GenerateXML() {
			return string.Format("{0}{1}{2}{3}" 
				, this.GenerateXML_Subactivities_Preferred_TimeSlot_Begin()
				, this.GenerateXML_Subactivities_Preferred_TimeSlot_Day()
				, this.GenerateXML_Subactivities_Preferred_TimeSlot_Hour()
				, this.GenerateXML_Subactivities_Preferred_TimeSlot_End()
			);	
		}

		/// <summary>
		/// Unlike the constraint classes, this overwrites this instance and returns it rather than
		/// a new object. A missing child makes .InnerText throw on null.
		/// </summary>
		public override AbstractObject ImportFromXML(XmlNode Node) {
			Day _d = new Day();
			_d.Name = Node.SelectSingleNode(DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_FK_Preferred_DayID).InnerText;
			this.Day = _d;

			Hour _h = new Hour();
			_h.Name = Node.SelectSingleNode(DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_FK_Preferred_HourID).InnerText;
			this.Hour = _h;

			return this;
		}

		private string GenerateXML_Subactivities_Preferred_TimeSlot_Begin() {
			// Two tabs here; the owning constraint adds three more before the opening tag when it
			// writes the list.
			return string.Format("\t\t<{0}>\n", DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_Preferred_TimeSlot);
		}

		private string GenerateXML_Subactivities_Preferred_TimeSlot_End() {
			return string.Format("\t\t</{0}>\n", DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_Preferred_TimeSlot);
		}

		private string GenerateXML_Subactivities_Preferred_TimeSlot_Day() {
			// Writes whatever Day.ToString returns, while ImportFromXML reads the element's text
			// into Day.Name. A null Day throws here.
			return string.Format("\t\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_FK_Preferred_DayID, SecurityElement.Escape(this.Day.ToString()));
		}

		private string GenerateXML_Subactivities_Preferred_TimeSlot_Hour() {
			// Writes whatever Hour.ToString returns, while ImportFromXML reads the element's text
			// into Hour.Name. A null Hour throws here.
			return string.Format("\t\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintSubactivitiesPreferredTimeSlots_FK_Preferred_HourID, SecurityElement.Escape(this.Hour.ToString()));
		}
	}
}
