/*
 * Base for objects that write themselves out as XML text and rebuild themselves from XML nodes.
 * ImportFromXmlToListObjects selects the child nodes that match the subclass's Tag_Constraint and
 * passes each one to that subclass's ImportFromXML, collecting the results in a list.
 */
using System.Xml;
using System.Collections.Generic;

namespace TimeTableLinking.Objects
{
    public abstract class AbstractObject
    {
        protected string Tag_Constraint;

        #region Abstract methods
        public abstract string GenerateXML();
        public abstract AbstractObject ImportFromXML(XmlNode Node);
        public abstract void AssigningObject(AbstractObject aoObject);
        #endregion

        #region Concrete methods
        public List<AbstractObject> ImportFromXmlToListObjects(XmlNode Node)
        {
            List<AbstractObject> aoList = new List<AbstractObject>();

            // A subclass that never sets the tag gets an empty list back, not an error.
            if (Tag_Constraint != null)
            {
                XmlNodeList xlNodeList = Node.SelectNodes(Tag_Constraint);

                foreach (XmlNode xNode in xlNodeList)
                {
                    AbstractObject aObj = this.ImportFromXML(xNode);
                    aoList.Add(aObj);
                }
            }

            return aoList;
        }
        #endregion
    }
}
