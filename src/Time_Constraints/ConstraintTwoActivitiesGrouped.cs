/*
 * Holds a constraint that groups two activities by id, with a weight, and converts it to and from
 * XML. GenerateXML writes the opening element, child lines for the weight and the two ids, and the
 * closing element, each through a private helper. ImportFromXML parses those children into a new
 * instance. It then restores this instance from a MemberwiseClone snapshot, so only the returned
 * object carries the parsed values.
 */
using System;
using System.Xml;
namespace TimeTableLinking.Objects.Time_Constraints
{
    public class ConstraintTwoActivitiesGrouped : Time_Constraint
    {
        public ConstraintTwoActivitiesGrouped()
            : base()
        {
            // The base tag is the same constant the Begin and End helpers write as the element
            // name.
            this.Tag_Constraint = Globals.DEFINE.Tag_ConstraintTwoActivitiesGrouped;
        }
        int weight_Percentage;
        int first_Activity_Id;
        /// <summary>
        /// Nothing here checks that the two ids differ or that they name existing activities; both
        /// are stored and written as plain ints.
        /// </summary>
        int second_Activity_Id;
        public int Weight_Percentage
        {
            get
            {
                return weight_Percentage;
            }
            set
            {
                weight_Percentage = value;
            }
        }
        public int First_Activity_Id
        {
            get
            {
                return first_Activity_Id;
            }
            set
            {
                first_Activity_Id = value;
            }
        }
        public int Second_Activity_Id
        {
            get
            {
                return second_Activity_Id;
            }
            set
            {
                second_Activity_Id = value;
            }
        }

        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintTwoActivitiesGrouped TwoActivitiesGrouped;
            // The cast throws InvalidCastException if aoObject is a different constraint type.
            TwoActivitiesGrouped = (ConstraintTwoActivitiesGrouped)aoObject;
            this.Weight_Percentage = TwoActivitiesGrouped.Weight_Percentage;
            this.First_Activity_Id = TwoActivitiesGrouped.First_Activity_Id;
            this.Second_Activity_Id = TwoActivitiesGrouped.Second_Activity_Id;
        }
        public override string GenerateXML()
        {
            string Template;
            // There are five slots, filled in order: opening tag, weight, first id, second id,
            // closing tag. All three values are ints, so unlike the string fields in the other
            // constraints, none of them is escaped.
            Template = "{0}";
            Template += "{1}";
            Template += "{2}";
            Template += "{3}";
            Template += "{4}";
            return (string.Format(Template, GenerateXML_ConstraintTwoActivitiesGrouped_Begin(), GenerateXML_ConstraintTwoActivitiesGrouped_Weight_Percentage(), GenerateXML_ConstraintTwoActivitiesGrouped_First_Activity_Id(), GenerateXML_ConstraintTwoActivitiesGrouped_Second_Activity_Id(), GenerateXML_ConstraintTwoActivitiesGrouped_End()));
        }
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            ConstraintTwoActivitiesGrouped xAux;
            // The snapshot keeps the current values so the restore below can put them back.
            xAux = (ConstraintTwoActivitiesGrouped)this.MemberwiseClone();

            // A missing element makes SelectSingleNode return null, and reading InnerText then
            // throws. Non-numeric text makes Convert.ToInt32 throw FormatException.
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintTwoActivitiesGrouped_Weight_Percentage).InnerText);
            this.First_Activity_Id = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintTwoActivitiesGrouped_First_Activity_Id).InnerText);
            this.Second_Activity_Id = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintTwoActivitiesGrouped_Second_Activity_Id).InnerText);

            ConstraintTwoActivitiesGrouped TwoActivitiesGroupedNew;
            TwoActivitiesGroupedNew = new ConstraintTwoActivitiesGrouped();
            // The parsed values must be copied into the new instance before the restore; swapping
            // these two steps would give the result the old values.
            TwoActivitiesGroupedNew.AssigningObject(this);

            this.AssigningObject(xAux);
            return TwoActivitiesGroupedNew;
        }
        // XML Helper
        private string GenerateXML_ConstraintTwoActivitiesGrouped_Begin()
        {
            return (string.Format("\t<{0}>\n", Globals.DEFINE.Tag_ConstraintTwoActivitiesGrouped));
        }
        private string GenerateXML_ConstraintTwoActivitiesGrouped_End()
        {
            return (string.Format("\t</{0}>\n", Globals.DEFINE.Tag_ConstraintTwoActivitiesGrouped));
        }
        private string GenerateXML_ConstraintTwoActivitiesGrouped_Weight_Percentage()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintTwoActivitiesGrouped_Weight_Percentage, this.Weight_Percentage.ToString());
        }
        private string GenerateXML_ConstraintTwoActivitiesGrouped_First_Activity_Id()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintTwoActivitiesGrouped_First_Activity_Id, this.First_Activity_Id.ToString());
        }
        private string GenerateXML_ConstraintTwoActivitiesGrouped_Second_Activity_Id()
        {
            return string.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintTwoActivitiesGrouped_Second_Activity_Id, this.Second_Activity_Id.ToString());
        }
    }
}
