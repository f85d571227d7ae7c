/*
 * Keeps a weight and an activity ID as integers, writes them as two child elements inside the
 * constraint's element, and reads them back from XML. ImportFromXML parses into the receiver,
 * copies the result into a new instance that it returns, and then restores the receiver's earlier
 * values from a snapshot. The caller gets a new object and the receiver is left unchanged.
 */
using System;
using System.Xml;

namespace TimeTableLinking.Objects.Time_Constraints
{
	public class ConstraintActivityEndsStudentsDay : Time_Constraint
	{
		#region Declaration

		private int weight_Percentage;
		public int Weight_Percentage
		{
			get { return weight_Percentage; }
			set { weight_Percentage = value; }
		}

		private int activity_Id;
		public int Activity_Id
		{
			get { return activity_Id; }
			set { activity_Id = value; }
		}

		#endregion Declaration

		public ConstraintActivityEndsStudentsDay()
		{
			Tag_Constraint = Globals.DEFINE.Tag_ConstraintActivityEndsStudentsDay;
		}

		public override void AssigningObject(AbstractObject aoObject)
		{
			ConstraintActivityEndsStudentsDay temp = (ConstraintActivityEndsStudentsDay)aoObject;
			Weight_Percentage = temp.Weight_Percentage;
			Activity_Id = temp.Activity_Id;
		}

		/// <summary>
		/// Elements are written in this fixed order: begin tag, weight, activity ID, end tag.
		/// </summary>
		public override string GenerateXML()
		{
			const string NormalFormat = "{0}{1}{2}{3}";
			object[] Argv = new object[4];
			Argv[0] = GenerateXML_ConstraintActivityEndsStudentsDay_Begin();
			Argv[1] = GenerateXML_ConstraintActivityEndsStudentsDay_Weight_Percentage();
			Argv[2] = GenerateXML_ConstraintActivityEndsStudentsDay_Activity_Id();
			Argv[3] = GenerateXML_ConstraintActivityEndsStudentsDay_End();
			return string.Format(NormalFormat, Argv);
		}

		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			ConstraintActivityEndsStudentsDay CAESD = (ConstraintActivityEndsStudentsDay)this.MemberwiseClone();
            // MemberwiseClone snapshots the current field values before parsing overwrites them.


			Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivityEndsStudentsDay_Weight_Percentage).InnerText);
			// Both elements must be present and hold Int32 text. Otherwise a null from
			// SelectSingleNode causes NullReferenceException, or Convert throws FormatException.
			Activity_Id = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivityEndsStudentsDay_Activity_Id).InnerText);

            // AssigningObject copies both ints into the new object before the snapshot restores
            // this instance.
            ConstraintActivityEndsStudentsDay temp = new ConstraintActivityEndsStudentsDay();
            temp.AssigningObject(this);
            this.AssigningObject(CAESD);
			return temp;
		}

		#region Generate XML
		private string GenerateXML_ConstraintActivityEndsStudentsDay_Begin()
		{
			return string.Format("\t<{0}>\n", Globals.DEFINE.Tag_ConstraintActivityEndsStudentsDay);
		}

		private string GenerateXML_ConstraintActivityEndsStudentsDay_End()
		{
			return string.Format("\t</{0}>\n", Globals.DEFINE.Tag_ConstraintActivityEndsStudentsDay);
		}

		private string GenerateXML_ConstraintActivityEndsStudentsDay_Weight_Percentage()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivityEndsStudentsDay_Weight_Percentage, Weight_Percentage.ToString());
		}

		private string GenerateXML_ConstraintActivityEndsStudentsDay_Activity_Id()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivityEndsStudentsDay_Activity_Id, Activity_Id.ToString());
		}

		#endregion
	}
}
