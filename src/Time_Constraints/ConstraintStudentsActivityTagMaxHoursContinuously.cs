/*
 * Holds a students constraint that pairs an activity tag and a weight with a maximum number of
 * continuous hours, and converts it to and from XML. GenerateXML writes the opening tag, weight,
 * escaped tag, maximum and closing tag in that fixed order. ImportFromXML reads the same three
 * children but returns them in a new object. It snapshots this, overwrites this, copies the values
 * into the result and then restores this from the snapshot.
 */
using System;
using System.Xml;
using System.Security;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
	public class ConstraintStudentsActivityTagMaxHoursContinuously : Time_Constraint
	{
		private int    _Weight_Percentage;
		private string _Activity_Tag;
		private int    _Maximum_Hours_Continuously;

		public ConstraintStudentsActivityTagMaxHoursContinuously()
			: base()
		{
			this.Tag_Constraint = DEFINE.Tag_ConstraintStudentsActivityTagMaxHoursContinuously;
		}

		public int    Weight_Percentage            { get { return _Weight_Percentage;            } set { _Weight_Percentage            = value; } }
		public string Activity_Tag                 { get { return _Activity_Tag;                 } set { _Activity_Tag                 = value; } }
		public int    Maximum_Hours_Continuously { get { return _Maximum_Hours_Continuously; } set { _Maximum_Hours_Continuously = value; } }

		#region Public Override Methods of AbstractObject

		/// <summary>
		/// Copies all three values; a non-matching AbstractObject makes the cast throw
		/// InvalidCastException.
		/// </summary>
		public override void AssigningObject(AbstractObject aoObject)
		{
			ConstraintStudentsActivityTagMaxHoursContinuously csatmhcObject = (ConstraintStudentsActivityTagMaxHoursContinuously) aoObject;

			this.Weight_Percentage            = csatmhcObject.Weight_Percentage;
			this.Activity_Tag                 = csatmhcObject.Activity_Tag;
			this.Maximum_Hours_Continuously = csatmhcObject.Maximum_Hours_Continuously;
		}

		public override string GenerateXML()
		{
			return string.Format("{0}{1}{2}{3}{4}",
				GenerateXML_ConstraintStudentsActivityTagMaxHoursContinuously_Begin(),
				GenerateXML_ConstraintStudentsActivityTagMaxHoursContinuously_Weight_Percentage(),
				GenerateXML_ConstraintStudentsActivityTagMaxHoursContinuously_Activity_Tag(),
				GenerateXML_ConstraintStudentsActivityTagMaxHoursContinuously_Maximum_Hours_Continuously(),
				GenerateXML_ConstraintStudentsActivityTagMaxHoursContinuously_End());
		}

		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			// Only the clone's field values matter.
			ConstraintStudentsActivityTagMaxHoursContinuously csatmhcObjectClone = (ConstraintStudentsActivityTagMaxHoursContinuously) this.MemberwiseClone();

				// A missing child gives NullReferenceException, and Convert.ToInt32 throws
				// FormatException for non-numeric text. Either way the restore below is skipped,
				// so this keeps whatever was already assigned.
				this.Weight_Percentage             = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsActivityTagMaxHoursContinuously_Weight_Percentage).InnerText);
				// The tag text is taken as it stands, with no trimming and no check for empty
				// text.
				this.Activity_Tag                  =                 Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsActivityTagMaxHoursContinuously_Activity_Tag).InnerText;
				this.Maximum_Hours_Continuously = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsActivityTagMaxHoursContinuously_Maximum_Hours_Continuously).InnerText);

			ConstraintStudentsActivityTagMaxHoursContinuously returnObject = new ConstraintStudentsActivityTagMaxHoursContinuously();
				// The result must be filled before the restore; restoring first would hand the old
				// values to the result.
				returnObject.AssigningObject(this);
				this.AssigningObject(csatmhcObjectClone);

			return returnObject;
		}

		#endregion

		#region Private Methods

		// <ConstraintStudentsActivityTagMaxHoursContinuously>
		private string GenerateXML_ConstraintStudentsActivityTagMaxHoursContinuously_Begin()
		{
			return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintStudentsActivityTagMaxHoursContinuously);
		}

		// </ConstraintStudentsActivityTagMaxHoursContinuously>
		private string GenerateXML_ConstraintStudentsActivityTagMaxHoursContinuously_End()
		{
			return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintStudentsActivityTagMaxHoursContinuously);
		}

		// <Weight_Percentage>
		private string GenerateXML_ConstraintStudentsActivityTagMaxHoursContinuously_Weight_Percentage()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsActivityTagMaxHoursContinuously_Weight_Percentage, this.Weight_Percentage.ToString());
		}

		// <Activity_Tag>
		private string GenerateXML_ConstraintStudentsActivityTagMaxHoursContinuously_Activity_Tag()
		{
			// Activity_Tag is escaped, so it may contain XML markup characters. A null
			// tag throws at ToString().
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsActivityTagMaxHoursContinuously_Activity_Tag, SecurityElement.Escape(this.Activity_Tag.ToString()));
		}

		// <Maximum_Hours_Continuously>
		private string GenerateXML_ConstraintStudentsActivityTagMaxHoursContinuously_Maximum_Hours_Continuously()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsActivityTagMaxHoursContinuously_Maximum_Hours_Continuously, this.Maximum_Hours_Continuously.ToString());
		}

		#endregion
	}
}
