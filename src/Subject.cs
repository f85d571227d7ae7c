/*
 * Holds one subject's name and converts it to and from an XML element whose single child carries
 * that name. GenerateXML joins an opening tag, the escaped name element and a closing tag.
 * ImportFromXML reads the name child's text into this object and returns the same instance, so
 * importing changes the receiver.
 */
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects
{
	public class Subject : AbstractObject
	{
		private string strName;
		public string Name
		{
			get {return strName;}
			set {strName = value;}
		}

		#region AbstractObject Members

		public override void AssigningObject(AbstractObject aoObject)
		{
			Subject sSubject = (Subject)aoObject;

			this.Name = sSubject.Name;
		}

		public override string GenerateXML()
		{
			string strXmlSubject = "";

			strXmlSubject = string.Format("{0}{1}{2}", GenerateXML_Subject_Begin(), GenerateXML_Name(), GenerateXML_Subject_End());

			return strXmlSubject;
		}		
		/// <summary>
		/// The node must have a name child element, because SelectSingleNode returns null when
		/// nothing matches and reading InnerText from that throws.
		/// </summary>
		public override AbstractObject ImportFromXML(XmlNode Node)
		{
			this.Name = Node.SelectSingleNode(DEFINE.Tag_Name).InnerText;
			return this;
		}					
		
		#endregion

		private string GenerateXML_Subject_Begin()
		{
			string strXmlSubject_Begin = "";
			
			strXmlSubject_Begin = string.Format("\t<{0}>\n", DEFINE.Tag_Subject);

			return strXmlSubject_Begin;
		}

		private string GenerateXML_Subject_End()
		{
			string strXmlSubject_End = "";
			
			strXmlSubject_End = string.Format("\t</{0}>\n", DEFINE.Tag_Subject);

			return strXmlSubject_End;
		}

		private string GenerateXML_Name()
		{
			string strXmlSubject_Name = "";
			
			// The name is escaped, so a name containing "<" or "&" reads back unchanged.
			strXmlSubject_Name = string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Name, SecurityElement.Escape(this.Name));

			return strXmlSubject_Name;
		}
		
	}
}
