/*
 * Holds a building's name and turns it to and from XML: GenerateXML writes the name as the single
 * child of a building element, indented one tab for the element and two for the child.
 * ImportFromXML reads that child back into the same object.
 */
using System;
using System.Xml;
using System.Security;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects
{
	public class Building : AbstractObject
	{

		#region *** GETTER && SETTER ***
		private string sName;
		public string Name
		{
			get
			{
				return sName;
			}
			set
			{
				sName = value;
			}
		}
		#endregion

		#region *** PUBLIC METHOD ***
		/// <summary>
		/// The argument is cast to Building, so passing any other AbstractObject type throws
		/// InvalidCastException.
		/// </summary>
		public override void AssigningObject ( AbstractObject aoObject )
		{
			Building bNew = (Building) aoObject;
			this.Name = bNew.Name;
		}

		#region * GENERATE XML FILE *
		public override String GenerateXML () 
		{
			return String.Format ( "{0}{1}{2}" , 
				this.GenerateXML_Building_Begin () , 
				this.GenerateXML_Name () , 
				this.GenerateXML_Building_End () );
		}
		#endregion

		#region * IMPORT FROM XML FILE *
		/// <summary>
		/// Unlike the constraint imports, this fills the object it is called on and returns it. A
		/// missing name child makes SelectSingleNode return null, and InnerText then throws.
		/// </summary>
		public override AbstractObject ImportFromXML (XmlNode Node)
		{
			this.Name = Node.SelectSingleNode ( DEFINE.Tag_Name ).InnerText ;
			return this;
		}
		#endregion

		#region * GENERATE XML FUNCTION *
		private 	String 	GenerateXML_Building_Begin () 
		{
			return String.Format		 ( "\t<{0}>\n"		, DEFINE.Tag_Building ) ;
		}

		private 	String 	GenerateXML_Building_End () 
		{
			return String.Format		 ( "\t</{0}>\n"	, DEFINE.Tag_Building ) ;
		}

		private 	String 	GenerateXML_Name ()
		{
			// Name is escaped. A null Name writes an empty element.
			return String.Format		 ( "\t\t<{0}>{1}</{0}>\n"	, DEFINE.Tag_Name , SecurityElement.Escape(this.Name) ) ;
		}
		#endregion
		#endregion
	}
}
