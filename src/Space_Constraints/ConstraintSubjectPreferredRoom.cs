/*
 * Holds a space constraint that links a subject name to a room name, with a weight percentage, and
 * converts it to and from XML. GenerateXML writes the weight, subject and room as children of one
 * element, escaping both names. ImportFromXML reads those three tags into a new instance and then
 * restores this object's earlier values, so the caller's object is left unchanged when parsing
 * succeeds.
 */
using System.Security;
namespace TimeTableLinking.Objects.Space_Constraints
{
	using System;
	using TimeTableLinking.Globals;
	using System.Xml;

	public class ConstraintSubjectPreferredRoom : Space_Constraint
	{
		private int iWeight_Percentage;
		private string cSubject;
		private string cRoom;

		public ConstraintSubjectPreferredRoom()
		{
			Tag_Constraint = DEFINE.Tag_ConstraintSubjectPreferredRoom;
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

		public string Subject
		{
			get
			{
				return cSubject;
			}

			set
			{
				cSubject = value;
			}
		}

		public string Room
		{
			get
			{
				return cRoom;
			}

			set
			{
				cRoom = value;
			}
		}

		public override void AssigningObject(AbstractObject aoObject)
		{
			// The cast throws InvalidCastException for any other type; the weight and both name
			// references are copied.
			var c = (ConstraintSubjectPreferredRoom)aoObject;
			this.Weight_Percentage = c.Weight_Percentage;
			this.Subject = c.Subject;
			this.Room = c.Room;
		}

		public override string GenerateXML()
		{
			return string.Format("{0}{1}{2}{3}{4}",
				this.GenerateXML_ConstraintSubjectPreferredRoom_Begin(),
				this.GenerateXML_ConstraintSubjectPreferredRoom_Weight_Percentage(), 
				this.GenerateXML_ConstraintSubjectPreferredRoom_Subject(), 
				this.GenerateXML_ConstraintSubjectPreferredRoom_Room(),
				this.GenerateXML_ConstraintSubjectPreferredRoom_End());
		}

		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			// Shallow snapshot of the three fields, which are put back after the parsed values
			// have been copied into the returned instance.
			ConstraintSubjectPreferredRoom dRestore = (ConstraintSubjectPreferredRoom)this.MemberwiseClone();

			// The weight is parsed with Convert.ToInt32. Empty or non-numeric text throws
			// FormatException, and values beyond the int range throw OverflowException.
			this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintSubjectPreferredRoom_Weight_Percentage).InnerText);
			this.Subject = Node.SelectSingleNode(DEFINE.Tag_ConstraintSubjectPreferredRoom_Subject).InnerText;
			// Subject and room keep the decoded text exactly, including surrounding whitespace. A
			// missing tag yields a null node, and reading its InnerText throws before the restore
			// runs.
			this.Room = Node.SelectSingleNode(DEFINE.Tag_ConstraintSubjectPreferredRoom_Room).InnerText;

			ConstraintSubjectPreferredRoom cReturn = new ConstraintSubjectPreferredRoom();
			cReturn.AssigningObject(this);

			this.AssigningObject(dRestore);

			return cReturn;
		}

		private string GenerateXML_ConstraintSubjectPreferredRoom_Begin()
		{
			return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintSubjectPreferredRoom);
		}

		private string GenerateXML_ConstraintSubjectPreferredRoom_End()
		{
			return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintSubjectPreferredRoom);
		}

		private string GenerateXML_ConstraintSubjectPreferredRoom_Weight_Percentage()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintSubjectPreferredRoom_Weight_Percentage, this.Weight_Percentage.ToString());
		}

		private string GenerateXML_ConstraintSubjectPreferredRoom_Subject()
		{
			// Subject must be non-null, because ToString is called on it before escaping. Escaping
			// lets names containing & or < round-trip through ImportFromXML unchanged.
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintSubjectPreferredRoom_Subject, SecurityElement.Escape(this.Subject.ToString()));

		}

		private string GenerateXML_ConstraintSubjectPreferredRoom_Room()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintSubjectPreferredRoom_Room, SecurityElement.Escape(this.Room.ToString()));

		}
	}
}
