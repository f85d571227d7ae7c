/*
 * Holds a space constraint for a students set: a weight percentage, a free-text students name and
 * a minimum number of gaps between building changes. GenerateXML writes one element with three
 * children in that fixed order, and ImportFromXML reads the same three tags into a fresh instance.
 * ImportFromXML parses into this object, copies the result into the new instance with
 * AssigningObject, and then restores this object from a snapshot. Text is escaped on the way out
 * and decoded by InnerText on the way in, so names survive a round trip.
 */
using System.Security;
namespace TimeTableLinking.Objects.Space_Constraints
{
	using System;
	using TimeTableLinking.Globals;
	using System.Xml;

	public class ConstraintStudentsSetMinGapsBetweenBuildingChanges : Space_Constraint
	{
		private int iWeight_Percentage;
		/// <summary>
		/// The students name is stored exactly as given, with no trimming or checks; it must be
		/// non-null before GenerateXML runs.
		/// </summary>
		private string cStudents;
		private int iMin_Gaps_Between_Building_Changes;

		public ConstraintStudentsSetMinGapsBetweenBuildingChanges()
		{
			Tag_Constraint = DEFINE.Tag_ConstraintStudentsSetMinGapsBetweenBuildingChanges;
		}

		public int Weight_Percentage
		{
			get
			{
				return iWeight_Percentage;
			}

			set
			{
				iWeight_Percentage = value;
			}
		}

		public string Students
		{
			get
			{
				return cStudents;
			}

			set
			{
				cStudents = value;
			}
		}

		public int Min_Gaps_Between_Building_Changes
		{
			get
			{
				return iMin_Gaps_Between_Building_Changes;
			}

			set
			{
				iMin_Gaps_Between_Building_Changes = value;
			}
		}

		public override void AssigningObject(AbstractObject aoObject)
		{
			// The cast throws InvalidCastException for any other type. Strings are immutable, so
			// sharing the reference has the same effect as copying the text.
			var c = (ConstraintStudentsSetMinGapsBetweenBuildingChanges)aoObject;
			this.Weight_Percentage = c.Weight_Percentage;
			this.Students = c.Students;
			this.Min_Gaps_Between_Building_Changes = c.Min_Gaps_Between_Building_Changes;
		}

		public override string GenerateXML()
		{
			// The children are written as weight, students, gaps. ImportFromXML finds each tag by
			// name, so their order does not matter when the XML is read back.
			return string.Format("{0}{1}{2}{3}{4}",
				this.GenerateXML_ConstraintStudentsSetMinGapsBetweenBuildingChanges_Begin(),
				this.GenerateXML_ConstraintStudentsSetMinGapsBetweenBuildingChanges_Weight_Percentage(), 
				this.GenerateXML_ConstraintStudentsSetMinGapsBetweenBuildingChanges_Students(),
				this.GenerateXML_ConstraintStudentsSetMinGapsBetweenBuildingChanges_Min_Gaps_Between_Building_Changes(),
				this.GenerateXML_ConstraintStudentsSetMinGapsBetweenBuildingChanges_End());
		}

		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			// Shallow snapshot taken before the fields are overwritten, so that this object can be
			// restored after the parsed values have been copied out.
			ConstraintStudentsSetMinGapsBetweenBuildingChanges dRestore = (ConstraintStudentsSetMinGapsBetweenBuildingChanges)this.MemberwiseClone();

			this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMinGapsBetweenBuildingChanges_Weight_Percentage).InnerText);
			// InnerText returns decoded text, so an element holding A&amp;B reads back as A&B,
			// undoing the escape used in GenerateXML.
			this.Students = Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMinGapsBetweenBuildingChanges_Students).InnerText;
			// If any lookup or conversion here throws, the restore below is skipped and fields set
			// earlier keep their parsed values.
			this.Min_Gaps_Between_Building_Changes = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintStudentsSetMinGapsBetweenBuildingChanges_Min_Gaps_Between_Building_Changes).InnerText);

			ConstraintStudentsSetMinGapsBetweenBuildingChanges cReturn = new ConstraintStudentsSetMinGapsBetweenBuildingChanges();
			cReturn.AssigningObject(this);

			this.AssigningObject(dRestore);

			return cReturn;
		}

		private string GenerateXML_ConstraintStudentsSetMinGapsBetweenBuildingChanges_Begin()
		{
			return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintStudentsSetMinGapsBetweenBuildingChanges);
		}

		private string GenerateXML_ConstraintStudentsSetMinGapsBetweenBuildingChanges_End()
		{
			return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMinGapsBetweenBuildingChanges);
		}

		private string GenerateXML_ConstraintStudentsSetMinGapsBetweenBuildingChanges_Weight_Percentage()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMinGapsBetweenBuildingChanges_Weight_Percentage, this.Weight_Percentage.ToString());
		}

		private string GenerateXML_ConstraintStudentsSetMinGapsBetweenBuildingChanges_Students()
		{
			// SecurityElement.Escape turns &, <, >, quote and apostrophe into entities, so a name
			// such as 1<2 stays well-formed. ToString is called first, so a null Students throws
			// NullReferenceException here.
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMinGapsBetweenBuildingChanges_Students, SecurityElement.Escape(this.Students.ToString()));
		}

		private string GenerateXML_ConstraintStudentsSetMinGapsBetweenBuildingChanges_Min_Gaps_Between_Building_Changes()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintStudentsSetMinGapsBetweenBuildingChanges_Min_Gaps_Between_Building_Changes, this.Min_Gaps_Between_Building_Changes.ToString());
		}
	}
}
