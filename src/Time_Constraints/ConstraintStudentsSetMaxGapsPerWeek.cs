/*
 * Holds a weekly maximum-gaps constraint for a students value, with a weight, and converts it to
 * and from XML. GenerateXML writes the weight, the escaped Students text and Max_Gaps in that
 * order inside one element. ImportFromXML fills a new object from the node's three children and
 * then restores this, so a successful parse leaves the object it is called on unchanged.
 */
using System;
using System.Xml;
using System.Security;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
	public class ConstraintStudentsSetMaxGapsPerWeek : Time_Constraint
	{
		private int _Weight_Percentage;
		private string _Students;
		private int _Max_Gaps;

		public ConstraintStudentsSetMaxGapsPerWeek()
			: base()
		{
			this.Tag_Constraint = DEFINE.Tag_ConstraintStudentsSetMaxGapsPerWeek;
		}

		public int    Weight_Percentage { get { return _Weight_Percentage; } set { _Weight_Percentage = value; } }
		public string Students          { get { return _Students;          } set { _Students          = value; } }
		public int    Max_Gaps          { get { return _Max_Gaps;          } set { _Max_Gaps          = value; } }

		#region Public Override Methods of AbstractObject

		public override void AssigningObject(AbstractObject aoObject)
		{
			// A non-matching AbstractObject makes the cast throw InvalidCastException; the
			// Students string is shared by reference.
			ConstraintStudentsSetMaxGapsPerWeek cssmpwObject = (ConstraintStudentsSetMaxGapsPerWeek) aoObject;

			this.Weight_Percentage = cssmpwObject.Weight_Percentage;
			this.Students          = cssmpwObject.Students;
			this.Max_Gaps          = cssmpwObject.Max_Gaps;
		}

		public override string GenerateXML()
		{
			return string.Format("{0}{1}{2}{3}{4}",
				GenerateXML_ConstraintStudentsSetMaxGapsPerWeek_Begin(),
				GenerateXML_ConstraintStudentsSetMaxGapsPerWeek_Weight_Percentage(),
				GenerateXML_ConstraintStudentsSetMaxGapsPerWeek_Students(),
				GenerateXML_ConstraintStudentsSetMaxGapsPerWeek_Max_Gaps(),
				GenerateXML_ConstraintStudentsSetMaxGapsPerWeek_End());
		}

		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			// The clone is used to restore this.
			ConstraintStudentsSetMaxGapsPerWeek cssmpwObjectClone = (ConstraintStudentsSetMaxGapsPerWeek) this.MemberwiseClone();

				// A missing child gives NullReferenceException and non-numeric text gives
				// FormatException. Either way this keeps the values already assigned, since the
				// restore is not reached.
				this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMaxGapsPerWeek_Weight_Percentage).InnerText);
				// Students is taken as raw element text; InnerText returns it already unescaped,
				// matching the escaping done on output.
				this.Students          =                 Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMaxGapsPerWeek_Students         ).InnerText;
				this.Max_Gaps          = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMaxGapsPerWeek_Max_Gaps         ).InnerText);

			ConstraintStudentsSetMaxGapsPerWeek returnObject = new ConstraintStudentsSetMaxGapsPerWeek();
				// Copy into the result before restoring this; reversing the two calls would return
				// the old values.
				returnObject.AssigningObject(this);
				this.AssigningObject(cssmpwObjectClone);

			return returnObject;
		}

		#endregion

		#region Private Methods

		// <ConstraintStudentsSetMaxGapsPerWeek>
		private string GenerateXML_ConstraintStudentsSetMaxGapsPerWeek_Begin()
		{
			return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxGapsPerWeek);
		}

		// </ConstraintStudentsSetMaxGapsPerWeek>
		private string GenerateXML_ConstraintStudentsSetMaxGapsPerWeek_End()
		{
			return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxGapsPerWeek);
		}

		// <Weight_Percentage>
		private string GenerateXML_ConstraintStudentsSetMaxGapsPerWeek_Weight_Percentage()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxGapsPerWeek_Weight_Percentage, this.Weight_Percentage.ToString());
		}

		// <Students>
		private string GenerateXML_ConstraintStudentsSetMaxGapsPerWeek_Students()
		{
			// Students is escaped, so it may contain '<' or '&'.
			// ToString() throws if Students is null.
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxGapsPerWeek_Students, SecurityElement.Escape(this.Students.ToString()));
		}

		// <Max_Gaps>
		private string GenerateXML_ConstraintStudentsSetMaxGapsPerWeek_Max_Gaps()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMaxGapsPerWeek_Max_Gaps, this.Max_Gaps.ToString());
		}

		#endregion
	}
}
