/*
 * Holds a room's name, building and capacity, and converts them to and from an XML element.
 * GenerateXML joins the begin tag, one child element per field and the end tag. ImportFromXML
 * reads the same child tags back into this object.
 */
using System;
using System.Xml;
using System.Security;
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects
{
	public class Room: AbstractObject
	{
		public string Name { get; set; }
		public Building Building { get; set; }
		public int Capacity { get; set; }

		public override void AssigningObject (AbstractObject aoObject)
		{
			Room cRoom = (Room)aoObject;
			this.Name = cRoom.Name;
			this.Building = cRoom.Building;
			this.Capacity = cRoom.Capacity;

		}




		public override string GenerateXML()
		{
            return string.Format("{0}{1}{2}{3}{4}", GenerateXML_Room_Begin(), GenerateXML_Name(),
                GenerateXML_Room_Building(), GenerateXML_Room_Capacity(), GenerateXML_Room_End());
		}

		/// <summary>
		/// Unlike the constraint classes, this fills this instance and returns it. Building is a
		/// new object with only Name set. A missing child tag makes SelectSingleNode return null
		/// and throws, and non-numeric capacity text throws FormatException.
		/// </summary>
		public override AbstractObject ImportFromXML (XmlNode Node)
		{
			this.Name = (Node.SelectSingleNode(DEFINE.Tag_Name)).InnerText;
			Building tempBuilding = new Building();
			tempBuilding.Name = (Node.SelectSingleNode(DEFINE.Tag_Building)).InnerText;
			this.Building = tempBuilding;
			
			this.Capacity = Convert.ToInt32((Node.SelectSingleNode(DEFINE.Tag_Capacity)).InnerText);
						
			return this;
		}



		



		private string GenerateXML_Room_Begin ()
		{
			return string.Format("\t<{0}>\n",
				DEFINE.Tag_Room);
		}

		private string GenerateXML_Room_End ()
		{
			return string.Format("\t</{0}>\n",
				DEFINE.Tag_Room);
		}


		private string GenerateXML_Name()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Name, SecurityElement.Escape(Name));
		}
		private string GenerateXML_Room_Building()
		{
			// Building must be set, or reading its Name throws.
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Building, SecurityElement.Escape(Building.Name));
		}
		private string GenerateXML_Room_Capacity()
		{
			return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_Capacity, Capacity.ToString());
		}

        
	}
}
