/*
 * Holds a teacher's name and writes it as an XML element with one escaped name child.
 * ImportFromXML sets the name on this same object and returns it, unlike the constraint types,
 * which return a separate instance.
 */
using System.Security;
namespace TimeTableLinking.Objects
{
	using TimeTableLinking.Globals;
	using System.Xml;

	public class Teacher : AbstractObject
	{
		private string cName;

		public string Name
		{
			get
			{
				return cName;
			}

			set
			{
				cName = value;
			}
		}

		public override void AssigningObject(AbstractObject aoObject)
		{
			var t = (Teacher)aoObject;
			this.Name = t.Name;
		}

		public override string GenerateXML()
		{
			return string.Format("{0}{1}{2}", this.GenerateXML_Teacher_Begin(), this.GenerateXML_Name(), this.GenerateXML_Teacher_End());
		}

		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			// A missing name tag gives a null node, and reading its InnerText throws.
			this.Name = Node.SelectSingleNode(DEFINE.Tag_Name).InnerText;

			return this;
		}

		private string GenerateXML_Teacher_Begin()
		{
			return string.Format("\t<{0}>\n", DEFINE.Tag_Teacher);
		}

		private string GenerateXML_Teacher_End()
		{
			return string.Format("\t</{0}>\n", DEFINE.Tag_Teacher);
		}

		private string GenerateXML_Name()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Name, SecurityElement.Escape(this.Name));
		}
	}
}
