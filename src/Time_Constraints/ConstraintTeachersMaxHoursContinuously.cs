/*
 * Stores a weight percentage and a maximum count of continuous hours, and converts them to and
 * from an XML element. GenerateXML wraps two tab-indented child elements in the constraint's tag.
 * ImportFromXML parses into this object, copies the values into a new instance through
 * AssigningObject, then restores this object from a clone taken first. The caller receives a new
 * object and the receiver keeps its own values.
 */
using System;
using System.Xml;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintTeachersMaxHoursContinuously : Time_Constraint
    {
        int iWeight_Percentage = 0;
        int iMaximum_Hours_Continuously = 0;

        public ConstraintTeachersMaxHoursContinuously()
        {
            // The element tag is set per instance here. AssigningObject does not copy it, so the
            // object ImportFromXML returns gets its tag from this constructor.
            Tag_Constraint = DEFINE.Tag_ConstraintTeachersMaxHoursContinuously;
        }

        #region Get/Set
        public int Weight_Percentage
        {
            get { return iWeight_Percentage; }
            set { iWeight_Percentage = value; }
        }
        public int Maximum_Hours_Continuously
        {
            get { return iMaximum_Hours_Continuously; }
            set { iMaximum_Hours_Continuously = value; }
        }
        #endregion

        #region AssigningObject

        ///
        /// <summary>
        ///     Sets this objects values from passed object.
        /// </summary>
        /// <param name="aoObject">The Object to assign from.</param> 
        public override void AssigningObject(AbstractObject aoObject)
        {
            // Throws InvalidCastException for another type. Both fields are ints copied by value,
            // so a later change to one object's two fields does not affect the other.
            ConstraintTeachersMaxHoursContinuously cmhcMaxHoursContinuously = (ConstraintTeachersMaxHoursContinuously)aoObject;
            
            this.Weight_Percentage = cmhcMaxHoursContinuously.Weight_Percentage;
            this.Maximum_Hours_Continuously = cmhcMaxHoursContinuously.Maximum_Hours_Continuously;
        }

        #endregion AssigningObject

        #region Generate/Import XML

        /// 
        /// <summary>
        ///     Generates an XML based on the objects current values.
        /// </summary>
        public override string GenerateXML()
        {
            return string.Format("{0}{1}{2}{3}",
                                GenerateXML_ConstraintTeachersMaxHoursContinuously_Begin(),
                                GenerateXML_ConstraintTeachersMaxHoursContinuously_Weight_Percentage(),
                                GenerateXML_ConstraintTeachersMaxHoursContinuously_Maximum_Hours_Continuously(),
                                GenerateXML_ConstraintTeachersMaxHoursContinuously_End());
        }

        /// 
        /// <summary>
        ///     Generates this object from the passed xml.
        /// </summary>
        /// <param name="Node"> The xml node to generate the object from.</param>
        /// <returns> The object that was generated from passed xml is returned.</returns>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // A shallow copy of this object, kept so this
            // object's values can be restored after parsing.
            ConstraintTeachersMaxHoursContinuously ctmhc = (ConstraintTeachersMaxHoursContinuously)MemberwiseClone();

            // Both elements are required. A missing one makes InnerText throw on null, and
            // non-numeric text makes Convert.ToInt32 throw; either way this object keeps what was
            // already assigned.
            this.Weight_Percentage = (Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersMaxHoursContinuously_Weight_Percentage).InnerText));
            this.Maximum_Hours_Continuously = (Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersMaxHoursContinuously_Maximum_Hours_Continuously).InnerText));

            // Copying into a fresh instance before restoring is what keeps the result apart from
            // this object. For example, a receiver with maximum 4 that parses maximum 6 returns an
            // object holding 6 and ends with 4 again.
            ConstraintTeachersMaxHoursContinuously tmhc = new ConstraintTeachersMaxHoursContinuously();
            tmhc.AssigningObject(this);
            this.AssigningObject(ctmhc);
            return tmhc;
        }

        private string GenerateXML_ConstraintTeachersMaxHoursContinuously_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintTeachersMaxHoursContinuously);
        }
        private string GenerateXML_ConstraintTeachersMaxHoursContinuously_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintTeachersMaxHoursContinuously);
        }
        private string GenerateXML_ConstraintTeachersMaxHoursContinuously_Weight_Percentage()
        {
            // Integers are written with ToString and need no escaping, which matches the
            // Convert.ToInt32 reads in ImportFromXML.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeachersMaxHoursContinuously_Weight_Percentage, Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintTeachersMaxHoursContinuously_Maximum_Hours_Continuously()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeachersMaxHoursContinuously_Maximum_Hours_Continuously, Maximum_Hours_Continuously.ToString());
        }

        #endregion
    }

}
