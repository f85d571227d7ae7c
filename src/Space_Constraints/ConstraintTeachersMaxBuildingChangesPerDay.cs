/*
 * Holds two integers for a teachers' space constraint, a weight percentage and a daily maximum of
 * building changes, and writes or reads them as XML. GenerateXML nests one tab-indented element
 * per value inside the constraint's element. ImportFromXML parses a node into a new object, using
 * this one as scratch space and restoring it from a snapshot before returning.
 */
using System;
using System.Xml;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Space_Constraints
{
	/// <summary>
	/// Summary for ConstraintTeachersMaxBuildingChangesPerDay
	/// </summary>
	public class ConstraintTeachersMaxBuildingChangesPerDay : Space_Constraint
	{
		//public constraint ConstraintTeachersMaxBuildingChangesPerDay weight_percentage max_building_changes_per_day
		#region ConstraintTeachersMaxBuildingChangesPerDay Variables

		private int Weight_Percentage_;
		private int Max_Building_Changes_Per_Day_;

		#endregion ConstraintTeachersMaxBuildingChangesPerDay Variables

		public ConstraintTeachersMaxBuildingChangesPerDay()
		{
			// Tag_Constraint gets the same constant that GenerateXML writes as the outer element
			// name.
			Tag_Constraint = DEFINE.Tag_ConstraintTeachersMaxBuildingChangesPerDay;
		}

		#region ConstraintTeachersMaxBuildingChangesPerDay Properties

		public int Weight_Percentage
		{
			get {return Weight_Percentage_;}
			set	{Weight_Percentage_= value;}
		}
		public int Max_Building_Changes_Per_Day
		{
			get {return Max_Building_Changes_Per_Day_;}
			set	{Max_Building_Changes_Per_Day_= value;}
		}

		#endregion ConstraintTeachersMaxBuildingChangesPerDay Properties

		public override void AssigningObject(AbstractObject aoObject)
		{
			// Copies both values; throws InvalidCastException when aoObject is another constraint
			// type.
			ConstraintTeachersMaxBuildingChangesPerDay stcObject = (ConstraintTeachersMaxBuildingChangesPerDay) aoObject;

			this.Weight_Percentage = stcObject.Weight_Percentage;
			this.Max_Building_Changes_Per_Day = stcObject.Max_Building_Changes_Per_Day;
		}

		public override string GenerateXML()
		{
			// Outer tags take one tab and each value two, every line ends in \n, and ImportFromXML
			// reads the same child element names.
			string XML = 	 GenerateXML_ConstraintTeachersMaxBuildingChangesPerDay_Begin()
							+GenerateXML_ConstraintTeachersMaxBuildingChangesPerDay_Weight_Percentage()
							+GenerateXML_ConstraintTeachersMaxBuildingChangesPerDay_Max_Building_Changes_Per_Day()
							+GenerateXML_ConstraintTeachersMaxBuildingChangesPerDay_End();

			return XML;
		}

		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			// Shallow snapshot of both values, put back below so that parsing leaves this object
			// as it was.
			ConstraintTeachersMaxBuildingChangesPerDay oObject = (ConstraintTeachersMaxBuildingChangesPerDay) this.MemberwiseClone();

			// A missing element makes InnerText throw on a null node, and non-integer text makes
			// Convert.ToInt32 throw FormatException. Either throws before the restore below,
			// leaving any values already read in this object.
			this.Weight_Percentage		  = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersMaxBuildingChangesPerDay_Weight_Percentage).InnerText);
			this.Max_Building_Changes_Per_Day = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersMaxBuildingChangesPerDay_Max_Building_Changes_Per_Day).InnerText);
			
			// The parsed values are copied into a new object, which is returned while this one is
			// restored.
			ConstraintTeachersMaxBuildingChangesPerDay nObject = new ConstraintTeachersMaxBuildingChangesPerDay();
			nObject.AssigningObject(this);

			this.AssigningObject(oObject);
			return nObject;
		}
		#region Generate XML
		private string GenerateXML_ConstraintTeachersMaxBuildingChangesPerDay_Begin()
		{
			string XML = "";
			XML = "	<"+DEFINE.Tag_ConstraintTeachersMaxBuildingChangesPerDay+">\n";
			return XML;
		}

		private string GenerateXML_ConstraintTeachersMaxBuildingChangesPerDay_End()
		{
			string XML = "";
			XML = "	</"+DEFINE.Tag_ConstraintTeachersMaxBuildingChangesPerDay+">\n";
			return XML;
		}

		private string GenerateXML_ConstraintTeachersMaxBuildingChangesPerDay_Weight_Percentage()
		{
			string XML = "";
			XML = "		<"+DEFINE.Tag_ConstraintTeachersMaxBuildingChangesPerDay_Weight_Percentage+">"+this.Weight_Percentage.ToString()+"</"+DEFINE.Tag_ConstraintTeachersMaxBuildingChangesPerDay_Weight_Percentage+">\n";
			return XML;
		}

		private string GenerateXML_ConstraintTeachersMaxBuildingChangesPerDay_Max_Building_Changes_Per_Day()
		{
			string XML = "";
			XML = "		<"+DEFINE.Tag_ConstraintTeachersMaxBuildingChangesPerDay_Max_Building_Changes_Per_Day+">"+this.Max_Building_Changes_Per_Day.ToString()+"</"+DEFINE.Tag_ConstraintTeachersMaxBuildingChangesPerDay_Max_Building_Changes_Per_Day+">\n";
			return XML;
		}
		#endregion
	}
}
