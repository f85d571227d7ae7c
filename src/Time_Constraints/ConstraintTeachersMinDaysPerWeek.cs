/*
 * Holds two integers for a teachers' time constraint, a weight percentage and a minimum of days
 * per week, and writes or reads them as XML. GenerateXML wraps one tab-indented element per value
 * in the constraint element. ImportFromXML parses a node into a new object while putting this
 * one's values back from a snapshot.
 */
using System;
using System.Xml;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
	/// <summary>
	/// Summary for ConstraintTeachersMinDaysPerWeek
	/// </summary>
	public class ConstraintTeachersMinDaysPerWeek : Time_Constraint
	{
		#region ConstraintTeachersMinDaysPerWeek Variables

		private int Weight_Percentage_;
		private int Minimum_Days_Per_Week_;

		#endregion ConstraintTeachersMinDaysPerWeek Variables

		public ConstraintTeachersMinDaysPerWeek()
		{
			// Uses the same constant that GenerateXML writes as the outer element name.
			Tag_Constraint = DEFINE.Tag_ConstraintTeachersMinDaysPerWeek;
		}

		#region ConstraintTeachersMinDaysPerWeek Properties

		public int Weight_Percentage
		{
			get {return Weight_Percentage_;}
			set	{Weight_Percentage_= value;}
		}
		public int Minimum_Days_Per_Week
		{
			get {return Minimum_Days_Per_Week_;}
			set	{Minimum_Days_Per_Week_= value;}
		}

		#endregion ConstraintTeachersMinDaysPerWeek Properties

		public override void AssigningObject(AbstractObject aoObject)
		{
			// Copies both values; throws InvalidCastException when aoObject is another constraint
			// type.
			ConstraintTeachersMinDaysPerWeek stcObject = (ConstraintTeachersMinDaysPerWeek) aoObject;

			this.Weight_Percentage = stcObject.Weight_Percentage;
			this.Minimum_Days_Per_Week = stcObject.Minimum_Days_Per_Week;
		}

		public override string GenerateXML()
		{
			// Weight comes before the minimum, each on its own line ending in \n.
			string XML = 	 GenerateXML_ConstraintTeachersMinDaysPerWeek_Begin()
							+GenerateXML_ConstraintTeachersMinDaysPerWeek_Weight_Percentage()
							+GenerateXML_ConstraintTeachersMinDaysPerWeek_Minimum_Days_Per_Week()
							+GenerateXML_ConstraintTeachersMinDaysPerWeek_End();

			return XML;
		}

		public override AbstractObject ImportFromXML(XmlNode Node)
		{
            // Shallow snapshot of both values, restored below after parsing.
            ConstraintTeachersMinDaysPerWeek oObject = (ConstraintTeachersMinDaysPerWeek) this.MemberwiseClone();

			// A missing element makes InnerText throw on a null node, and non-integer text makes
			// Convert.ToInt32 throw FormatException, before the restore runs.
			this.Weight_Percentage		 = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersMinDaysPerWeek_Weight_Percentage).InnerText);
			this.Minimum_Days_Per_Week   = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersMinDaysPerWeek_Minimum_Days_Per_Week).InnerText);
			
            // The parsed values are copied into a new object, which is returned while this one
            // reverts.
            ConstraintTeachersMinDaysPerWeek nObject = new ConstraintTeachersMinDaysPerWeek();
			nObject.AssigningObject(this);

			this.AssigningObject(oObject);
			return nObject;
		}
		#region Generate XML
		private string GenerateXML_ConstraintTeachersMinDaysPerWeek_Begin()
		{
			string XML = "";
            XML = "	<" + DEFINE.Tag_ConstraintTeachersMinDaysPerWeek + ">\n";
			return XML;
		}

		private string GenerateXML_ConstraintTeachersMinDaysPerWeek_End()
		{
			string XML = "";
            XML = "	</" + DEFINE.Tag_ConstraintTeachersMinDaysPerWeek + ">\n";
			return XML;
		}

		private string GenerateXML_ConstraintTeachersMinDaysPerWeek_Weight_Percentage()
		{
			string XML = "";
            XML = "		<" + DEFINE.Tag_ConstraintTeachersMinDaysPerWeek_Weight_Percentage + ">" + this.Weight_Percentage.ToString() + "</" + DEFINE.Tag_ConstraintTeachersMinDaysPerWeek_Weight_Percentage + ">\n";
			return XML;
		}

		private string GenerateXML_ConstraintTeachersMinDaysPerWeek_Minimum_Days_Per_Week()
		{
			string XML = "";
            XML = "		<" + DEFINE.Tag_ConstraintTeachersMinDaysPerWeek_Minimum_Days_Per_Week + ">" + this.Minimum_Days_Per_Week.ToString() + "</" + DEFINE.Tag_ConstraintTeachersMinDaysPerWeek_Minimum_Days_Per_Week + ">\n";
			return XML;
		}
		#endregion
	}
}
