/*
 * Holds a space constraint for teachers made of a weight percentage and a maximum number of
 * building changes per week, and converts it to and from an XML fragment. GenerateXML writes the
 * open tag, the two numeric children and the close tag in that order. ImportFromXML parses into
 * this object, copies the values into a new instance and then restores this object from a
 * snapshot. The whole flow depends on AssigningObject copying both fields.
 */
namespace TimeTableLinking.Objects.Space_Constraints
{
	using System;
	using TimeTableLinking.Globals;
	using System.Xml;

	public class ConstraintTeachersMaxBuildingChangesPerWeek : Space_Constraint
	{
		private int iWeight_Percentage;
		private int iMax_Building_Changes_Per_Week;

		public ConstraintTeachersMaxBuildingChangesPerWeek()
		{
			// Sets the element tag used by the begin and end helpers, so every instance, including
			// the ones created during import, writes the right outer element.
			Tag_Constraint = DEFINE.Tag_ConstraintTeachersMaxBuildingChangesPerWeek;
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

		public int Max_Building_Changes_Per_Week
		{
			get
			{
				return iMax_Building_Changes_Per_Week;
			}

			set
			{
				iMax_Building_Changes_Per_Week = value;
			}
		}

		public override void AssigningObject(AbstractObject aoObject)
		{
			// The cast throws InvalidCastException for any other type, so the object passed in
			// must be this same constraint type.
			var c = (ConstraintTeachersMaxBuildingChangesPerWeek)aoObject;
			this.Weight_Percentage = c.Weight_Percentage;
			this.Max_Building_Changes_Per_Week = c.Max_Building_Changes_Per_Week;
		}

		public override string GenerateXML()
		{
			return string.Format("{0}{1}{2}{3}",
				this.GenerateXML_ConstraintTeachersMaxBuildingChangesPerWeek_Begin(),
				this.GenerateXML_ConstraintTeachersMaxBuildingChangesPerWeek_Weight_Percentage(),
				this.GenerateXML_ConstraintTeachersMaxBuildingChangesPerWeek_Max_Building_Changes_Per_Week(),
				this.GenerateXML_ConstraintTeachersMaxBuildingChangesPerWeek_End());
		}

		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			// Shallow copy holding the values from before parsing. AssigningObject(dRestore) below
			// writes them back once the result has been built.
			ConstraintTeachersMaxBuildingChangesPerWeek dRestore = (ConstraintTeachersMaxBuildingChangesPerWeek)this.MemberwiseClone();

			// No range check is made on either number, so any int text is accepted, for example -5
			// or 250. Parse failures throw before the restore, leaving already-parsed fields
			// changed.
			this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersMaxBuildingChangesPerWeek_Weight_Percentage).InnerText);
			this.Max_Building_Changes_Per_Week = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersMaxBuildingChangesPerWeek_Max_Building_Changes_Per_Week).InnerText);

			ConstraintTeachersMaxBuildingChangesPerWeek cReturn = new ConstraintTeachersMaxBuildingChangesPerWeek();
			cReturn.AssigningObject(this);

			this.AssigningObject(dRestore);

			return cReturn;
		}

		private string GenerateXML_ConstraintTeachersMaxBuildingChangesPerWeek_Begin()
		{
			return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintTeachersMaxBuildingChangesPerWeek);
		}

		private string GenerateXML_ConstraintTeachersMaxBuildingChangesPerWeek_End()
		{
			return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintTeachersMaxBuildingChangesPerWeek);
		}

		private string GenerateXML_ConstraintTeachersMaxBuildingChangesPerWeek_Weight_Percentage()
		{
			// Integers are written with ToString, which is the form Convert.ToInt32 reads back in
			// ImportFromXML.
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeachersMaxBuildingChangesPerWeek_Weight_Percentage, this.Weight_Percentage.ToString());
		}

		private string GenerateXML_ConstraintTeachersMaxBuildingChangesPerWeek_Max_Building_Changes_Per_Week()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeachersMaxBuildingChangesPerWeek_Max_Building_Changes_Per_Week, this.Max_Building_Changes_Per_Week.ToString());
		}
	}
}
