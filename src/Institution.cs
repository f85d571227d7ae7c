/*
 * Pairs a school's id with its name and joins them into one text form in ToString.
 */
using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects
{
    public class Institution
    {
        #region *** GETTER && SETTER ***
        private string sIdSchool;
        public string IdSchool
        {
            get
            {
                return sIdSchool;
            }
            set
            {
                sIdSchool = value;
            }
        }
        private string sNameSchool;
        public string NameSchool
        {
            get
            {
                return sNameSchool;
            }
            set
            {
                sNameSchool = value;
            }
        }
        #endregion

        /// <summary>
        /// The name comes first, then the id in parentheses: NameSchool "North" with IdSchool "12"
        /// gives "North_(12)". A null part formats as empty text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}_({1})", NameSchool, IdSchool);
        }
    }
}
