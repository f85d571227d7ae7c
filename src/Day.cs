/*
 * A day that holds only a name, written as one element tagged DEFINE.Tag_Name and read back from a
 * node with that name.
 */
#region namespace inclusion
using System;
using TimeTableLinking.Globals;
using TimeTableLinking.Objects;
using System.Xml;
using System.Security;
#endregion

namespace TimeTableLinking.Objects
{
    public class Day
		: AbstractObject
    {
        #region Properties
        private string name;
        public string Name
        {
            get { return name; }
            set { this.name = value; }
        }
        #endregion

        #region Override methods
        public override void AssigningObject(AbstractObject aoObject)
        {
            // The cast throws InvalidCastException if the argument is not a Day.
            Day dayTemp = (Day)aoObject;
            this.Name = dayTemp.Name;
        }

        public override string GenerateXML()
        {
            // Escape turns characters such as & and < into entities, so the name A&B is written as
            // A&amp;B.
            return String.Format("\t<{0}>{1}</{0}>\n",DEFINE.Tag_Name, SecurityElement.Escape(this.Name));
        }

        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // A node with any other name gives null. A matching node fills in and returns this
            // same instance, not a new one.
            if (Node.Name.Equals(DEFINE.Tag_Name))
            {
                this.Name = Node.InnerText;
                return this;
            }
            else
                return null;

        }
        #endregion

        public override string ToString()
        {
            return this.Name;
        }
    }
}
