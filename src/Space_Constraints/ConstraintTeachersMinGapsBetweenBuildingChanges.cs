/*
 * Holds a space constraint for teachers made of a weight percentage and a minimum number of gaps
 * between building changes, and converts it to and from an XML fragment. GenerateXML joins the
 * outer tags and the two numeric children into one string. ImportFromXML parses the same child
 * tags into a separate instance, using this object as scratch space and restoring it afterwards
 * from a shallow snapshot. AssigningObject does the copying in both directions.
 */
namespace TimeTableLinking.Objects.Space_Constraints
{
	using System;
	using TimeTableLinking.Globals;
	using System.Xml;

	public class ConstraintTeachersMinGapsBetweenBuildingChanges : Space_Constraint
	{
		private int iWeight_Percentage;
		private int iMin_Gaps_Between_Building_Changes;

		public ConstraintTeachersMinGapsBetweenBuildingChanges()
		{
			// The tag stored here names the outer element written by the begin and end helpers,
			// and it is set again for each new instance made during import.
			Tag_Constraint = DEFINE.Tag_ConstraintTeachersMinGapsBetweenBuildingChanges;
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
			// The cast throws InvalidCastException for any other type, before either field
			// changes.
			var c = (ConstraintTeachersMinGapsBetweenBuildingChanges)aoObject;
			this.Weight_Percentage = c.Weight_Percentage;
			this.Min_Gaps_Between_Building_Changes = c.Min_Gaps_Between_Building_Changes;
		}

		public override string GenerateXML()
		{
			// For weight 80 and minimum 2, the result is four lines: the open tag, a child holding
			// 80, a child holding 2, and the close tag.
			return string.Format("{0}{1}{2}{3}",
				this.GenerateXML_ConstraintTeachersMinGapsBetweenBuildingChanges_Begin(),
				this.GenerateXML_ConstraintTeachersMinGapsBetweenBuildingChanges_Weight_Percentage(),
				this.GenerateXML_ConstraintTeachersMinGapsBetweenBuildingChanges_Min_Gaps_Between_Building_Changes(),
				this.GenerateXML_ConstraintTeachersMinGapsBetweenBuildingChanges_End());
		}

		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			// Snapshot taken before the two parse steps overwrite the fields. Without the restore
			// below, reading XML would also change the object it was called on.
			ConstraintTeachersMinGapsBetweenBuildingChanges dRestore = (ConstraintTeachersMinGapsBetweenBuildingChanges)this.MemberwiseClone();

			// A child tag missing from Node leads to a null node and a NullReferenceException. Bad
			// numeric text throws FormatException. In either case the restore is skipped.
			this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersMinGapsBetweenBuildingChanges_Weight_Percentage).InnerText);
			this.Min_Gaps_Between_Building_Changes = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersMinGapsBetweenBuildingChanges_Min_Gaps_Between_Building_Changes).InnerText);

			ConstraintTeachersMinGapsBetweenBuildingChanges cReturn = new ConstraintTeachersMinGapsBetweenBuildingChanges();
			// A new instance receives the parsed values, so the returned object is never this one.
			cReturn.AssigningObject(this);

			this.AssigningObject(dRestore);

			return cReturn;
		}

		private string GenerateXML_ConstraintTeachersMinGapsBetweenBuildingChanges_Begin()
		{
			return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintTeachersMinGapsBetweenBuildingChanges);
		}

		private string GenerateXML_ConstraintTeachersMinGapsBetweenBuildingChanges_End()
		{
			return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintTeachersMinGapsBetweenBuildingChanges);
		}

		private string GenerateXML_ConstraintTeachersMinGapsBetweenBuildingChanges_Weight_Percentage()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeachersMinGapsBetweenBuildingChanges_Weight_Percentage, this.Weight_Percentage.ToString());
		}

		private string GenerateXML_ConstraintTeachersMinGapsBetweenBuildingChanges_Min_Gaps_Between_Building_Changes()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeachersMinGapsBetweenBuildingChanges_Min_Gaps_Between_Building_Changes, this.Min_Gaps_Between_Building_Changes.ToString());
		}
	}
}
