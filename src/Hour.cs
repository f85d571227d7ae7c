using System;
using System.Xml;
using System.Security;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects
{
    /// <summary> 
    /// This class defines a hour.
    /// </summary> 
    public class Hour : AbstractObject
    {
        /// <summary> 
        /// Field for the name of the hour.
        /// </summary> 
        private string name;

        /// <summary> 
        /// Accesor for the field Name. 
        /// </summary> 
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary> 
        /// This method assigns hour with parameter hour. 
        /// This method is useful when we want to copy data from another object. 
        /// </summary> 
        /// <param name="aoObject">The object that we want to copy.</param>
        public override void AssigningObject(AbstractObject aoObject)
        {
            // A non-Hour argument throws InvalidCastException; a null argument passes the cast and
            // then throws NullReferenceException when Name is read.
            Hour hour;
            hour = (Hour)aoObject;
            Name = hour.Name;
        }

        /// <summary> 
        /// This method generates a XML output of the hour. 
        /// </summary> 
        /// <returns>The XML output.</returns>
        public override string GenerateXML()
        {
            // SecurityElement.Escape turns markup characters in Name into entities. A null Name
            // escapes to null and is written as an empty element.
            return (string.Format("\t<{0}>{1}</{0}>\n",
                DEFINE.Tag_Name,
                SecurityElement.Escape(Name)));
        }

        /// <summary> 
        /// This method imports a XML node describing a hour.
        /// </summary>
        /// <param name="Node">The XML node.</param>
        /// <returns>The hour.</returns>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // Only a node with the name tag is accepted. Any other node returns null and leaves
            // Name unchanged. Unlike the constraint classes, this fills and returns this same
            // instance.
            if (Node.Name.Equals(DEFINE.Tag_Name))
            {
                Name = Node.InnerText;
                return this;
            }
            else
                return null;
        }

        /// <summary>
        /// This method returns a string representation of the hour.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
