/*
 * Stores a weight percentage, an interval given as start and end hour ids, and a maximum day
 * count, and converts them to and from an XML element. GenerateXML joins six private builders into
 * one tab-indented element. ImportFromXML parses into this object, copies the result into a new
 * instance, then restores this object from a clone taken beforehand. The caller gets a new object
 * and the receiver keeps its values. AssigningObject copies exactly the four fields, and both copy
 * steps of the import go through it.
 */
using System;
using System.Xml;
using System.Security;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintTeachersIntervalMaxDaysPerWeek : Time_Constraint
    {
        int iWeight_Percentage = 0;
        /// <summary>
        /// The hour ids are kept as strings exactly as read, never parsed as numbers. GenerateXML
        /// needs both to be non-null.
        /// </summary>
        string sInterval_Start_HourID = null;
        string sInterval_End_HourID = null;
        int iMax_Days_Per_Week = 0;

        public ConstraintTeachersIntervalMaxDaysPerWeek()
        {
            // Each new instance, including the one ImportFromXML returns, gets its element tag
            // here, because AssigningObject does not copy it.
            Tag_Constraint = DEFINE.Tag_ConstraintTeachersIntervalMaxDaysPerWeek;
        }

        #region Get/Set
        public int Weight_Percentage
        {
            get { return iWeight_Percentage; }
            set { iWeight_Percentage = value; }
        }
        public string Interval_Start_HourID
        {
            get { return sInterval_Start_HourID; }
            set { sInterval_Start_HourID = value; }
        }
        public string Interval_End_HourID
        {
            get { return sInterval_End_HourID; }
            set { sInterval_End_HourID = value; }
        }
        public int Max_Days_Per_Week
        {
            get { return iMax_Days_Per_Week; }
            set { iMax_Days_Per_Week = value; }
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
            // Throws InvalidCastException for any other type. Only these four fields are copied,
            // so Tag_Constraint stays as the constructor set it.
            ConstraintTeachersIntervalMaxDaysPerWeek ctimdpwSource = (ConstraintTeachersIntervalMaxDaysPerWeek)aoObject;
            
            this.Weight_Percentage = ctimdpwSource.Weight_Percentage;
            this.Interval_Start_HourID = ctimdpwSource.Interval_Start_HourID;
            this.Interval_End_HourID = ctimdpwSource.Interval_End_HourID;
            this.Max_Days_Per_Week = ctimdpwSource.Max_Days_Per_Week;
        }

        #endregion AssigningObject

        #region Generate/Import XML

        /// 
        /// <summary>
        ///     Generates an XML based on the objects current values.
        /// </summary>
        public override string GenerateXML()
        {
            // The elements come in this order: weight, start hour, end hour, maximum days. Import
            // finds each one by name and does not rely on this order.
            return string.Format("{0}{1}{2}{3}{4}{5}",
                                GenerateXML_ConstraintTeachersIntervalMaxDaysPerWeek_Begin(),
                                GenerateXML_ConstraintTeachersIntervalMaxDaysPerWeek_Weight_Percentage(),
                                GenerateXML_ConstraintTeachersIntervalMaxDaysPerWeek_Interval_Start_HourID(),
                                GenerateXML_ConstraintTeachersIntervalMaxDaysPerWeek_Interval_End_HourID(),
                                GenerateXML_ConstraintTeachersIntervalMaxDaysPerWeek_Max_Days_Per_Week(),
                                GenerateXML_ConstraintTeachersIntervalMaxDaysPerWeek_End());
        }

        /// 
        /// <summary>
        ///     Generates this object from the passed xml.
        /// </summary>
        /// <param name="Node"> The xml node to generate the object from.</param>
        /// <returns> The object that was generated from passed xml is returned.</returns>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            // A shallow copy of this object, used to
            // restore its values after parsing.
            ConstraintTeachersIntervalMaxDaysPerWeek ctimdpw = (ConstraintTeachersIntervalMaxDaysPerWeek)MemberwiseClone();

            // Parsing writes straight into this object. If a lookup finds no node or a number
            // fails to convert, the exception leaves the fields set so far changed, because the
            // restore below is never reached.
            this.Weight_Percentage = (Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersIntervalMaxDaysPerWeek_Weight_Percentage).InnerText));
            this.Interval_Start_HourID = (Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersIntervalMaxDaysPerWeek_Interval_Start_Hour).InnerText);
            this.Interval_End_HourID = (Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersIntervalMaxDaysPerWeek_Interval_End_Hour).InnerText);
            this.Max_Days_Per_Week = (Convert.ToInt32(Node.SelectSingleNode(DEFINE.Tag_ConstraintTeachersIntervalMaxDaysPerWeek_Max_Days_Per_Week).InnerText));

            // The parsed values move into a fresh instance before the restore, so the returned
            // object is separate from this one. For example, a receiver holding weight 100 that
            // parses weight 95 returns an object with 95 and still holds 100.
            ConstraintTeachersIntervalMaxDaysPerWeek ctimdpwReturn = new ConstraintTeachersIntervalMaxDaysPerWeek();
            ctimdpwReturn.AssigningObject(this);
            this.AssigningObject(ctimdpw);
            return ctimdpwReturn;
        }

        private string GenerateXML_ConstraintTeachersIntervalMaxDaysPerWeek_Begin()
        {
            return string.Format("\t<{0}>\n", DEFINE.Tag_ConstraintTeachersIntervalMaxDaysPerWeek);
        }
        private string GenerateXML_ConstraintTeachersIntervalMaxDaysPerWeek_End()
        {
            return string.Format("\t</{0}>\n", DEFINE.Tag_ConstraintTeachersIntervalMaxDaysPerWeek);
        }
        private string GenerateXML_ConstraintTeachersIntervalMaxDaysPerWeek_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeachersIntervalMaxDaysPerWeek_Weight_Percentage, Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintTeachersIntervalMaxDaysPerWeek_Interval_Start_HourID()
        {
            // Escape is needed because the hour ids are free strings. ToString on a string returns
            // the same string, and a null id throws here.
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeachersIntervalMaxDaysPerWeek_Interval_Start_Hour, SecurityElement.Escape(Interval_Start_HourID.ToString()));
        }
        private string GenerateXML_ConstraintTeachersIntervalMaxDaysPerWeek_Interval_End_HourID()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeachersIntervalMaxDaysPerWeek_Interval_End_Hour, SecurityElement.Escape(Interval_End_HourID.ToString()));
        }
        private string GenerateXML_ConstraintTeachersIntervalMaxDaysPerWeek_Max_Days_Per_Week()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", DEFINE.Tag_ConstraintTeachersIntervalMaxDaysPerWeek_Max_Days_Per_Week, Max_Days_Per_Week.ToString());
        }

        #endregion
    }

}
