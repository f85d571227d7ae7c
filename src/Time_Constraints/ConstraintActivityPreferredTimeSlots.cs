using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using System.Security;

namespace TimeTableLinking.Objects.Time_Constraints
{
    /// <summary>
    /// Preferred time slots for one activity. The slots are held twice: as the "~"-joined text in
    /// Preferred_TimeSlot_List and as Activity_Preferred_TimeSlot objects in
    /// Preferred_TimeSlots_List.
    /// </summary>
    public class ConstraintActivityPreferredTimeSlots : Time_Constraint
    {

        #region Construction

        public ConstraintActivityPreferredTimeSlots()
            : base()
        {
            this.Tag_Constraint = Globals.DEFINE.Tag_ConstraintActivityPreferredTimeSlots;
        }

        #endregion

        #region Attributes

        private int _Weight_Percentage;
        public int Weight_Percentage
        {
            get { return _Weight_Percentage; }
            set { _Weight_Percentage = value; }
        }

        private int _Activity_Id;
        public int Activity_Id
        {
            get { return _Activity_Id; }
            set { _Activity_Id = value; }
        }

        private int _Number_of_Preferred_Time_Slots;
        public int Number_of_Preferred_Time_Slots
        {
            get { return _Number_of_Preferred_Time_Slots; }
            set { _Number_of_Preferred_Time_Slots = value; }
        }

        private string _Preferred_TimeSlot_List;
        public string Preferred_TimeSlot_List
        {
            get { return _Preferred_TimeSlot_List; }
            set { _Preferred_TimeSlot_List = value; }
        }

        /// <summary>
        /// Keyed by the "(day,hour)" text. A SortedList rejects a duplicate key, so the same slot
        /// listed twice throws on Add.
        /// </summary>
        private SortedList _Preferred_TimeSlots_List;
        public SortedList Preferred_TimeSlots_List
        {
            get { return _Preferred_TimeSlots_List; }
            set { _Preferred_TimeSlots_List = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies field by field; the slot list is copied too, so the two objects do not edit one
        /// list.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            ConstraintActivityPreferredTimeSlots ObjectAssign = (ConstraintActivityPreferredTimeSlots)aoObject;
            this.Weight_Percentage = ObjectAssign.Weight_Percentage;
            this.Activity_Id = ObjectAssign.Activity_Id;
            this.Number_of_Preferred_Time_Slots = ObjectAssign.Number_of_Preferred_Time_Slots;
            this.Preferred_TimeSlot_List = ObjectAssign.Preferred_TimeSlot_List;
            this.Preferred_TimeSlots_List = ObjectAssign.Preferred_TimeSlots_List == null ? null : new SortedList(ObjectAssign.Preferred_TimeSlots_List);
        }

        /// <summary>
        /// Parses text such as "(d1,h1)~(d2,h2)" into slot objects. Day and hour ids are mapped to
        /// names through EntityID2Entity. If Number_of_Preferred_Time_Slots is zero, only an empty
        /// list is ensured and the text is left as is.
        /// </summary>
        public void String2List_InternalConversion()
        {
            string stmp, stmptmp, sday_tmp, shour_tmp, stmpdayhour;
            int icpt_first, icpt_second;
            string s_second;
            Activity_Preferred_TimeSlot preferred_timeslot;
            Activity_Preferred_TimeSlot preferred_timeslot_last;
            if (this.Preferred_TimeSlots_List == null) this.Preferred_TimeSlots_List = new SortedList();
            if (this.Number_of_Preferred_Time_Slots == 0) return;
            else
            {
                stmp = this.Preferred_TimeSlot_List;
                stmptmp = "";
                shour_tmp = "";
                sday_tmp = "";
                // Every slot but the last ends at a "~". The loop handles those, and the trailing
                // slot is parsed after it.
                icpt_first = stmp.IndexOf('~');
                icpt_second = 0;
                while (icpt_first != -1)
                {
                    stmpdayhour = stmp.Substring(0, icpt_first);
                    s_second = stmpdayhour;
                    icpt_second = s_second.IndexOf('(');
                    // The day id runs from just after "(" up to the first ","; the hour id runs
                    // from there to ")". If either delimiter is missing, Substring throws.
                    s_second = s_second.Substring(icpt_second + 1);
                    icpt_second = s_second.IndexOf(',');
                    sday_tmp = s_second.Substring(0, icpt_second);
                    s_second = s_second.Substring(icpt_second + 1);
                    icpt_second = s_second.IndexOf(')');
                    shour_tmp = s_second.Substring(0, icpt_second);

                    preferred_timeslot = new Activity_Preferred_TimeSlot();
                    
                    preferred_timeslot.Day = new Day();
                    preferred_timeslot.Day.Name = Globals.GMETHOD.EntityID2Entity(sday_tmp, Globals.GMETHOD.EntityType.Day);

                    preferred_timeslot.Hour = new Hour();
                    preferred_timeslot.Hour.Name = Globals.GMETHOD.EntityID2Entity(shour_tmp, Globals.GMETHOD.EntityType.Hour);

                    // The key is the raw id text, so it keeps the ids rather than the names.
                    this.Preferred_TimeSlots_List.Add(stmpdayhour, preferred_timeslot);
                    
                    // The day and hour ids in stmpdayhour are replaced by their names.
                    stmpdayhour = stmpdayhour.Replace("(" + sday_tmp + ",", "(" + preferred_timeslot.Day.Name + ",");
                    stmpdayhour = stmpdayhour.Replace("," + shour_tmp + ")", "," + preferred_timeslot.Hour.Name + ")");
                    // Segments are joined with "~", as in the input.
                    stmptmp += stmpdayhour + "~";
                   
                    stmp = stmp.Substring(icpt_first + 1);
                    icpt_first = stmp.IndexOf('~');
                }

                // The last segment has no trailing "~", so it is parsed separately. An empty or
                // "~"-terminated input fails at the "," lookup.
                stmpdayhour = stmp;
                s_second = stmpdayhour;
                icpt_second = s_second.IndexOf('(');
                s_second = s_second.Substring(icpt_second + 1);
                icpt_second = s_second.IndexOf(',');
                sday_tmp = s_second.Substring(0, icpt_second);
                s_second = s_second.Substring(icpt_second + 1);
                icpt_second = s_second.IndexOf(')');
                shour_tmp = s_second.Substring(0, icpt_second);

                preferred_timeslot_last = new Activity_Preferred_TimeSlot();
                    
                preferred_timeslot_last.Day = new Day();
                preferred_timeslot_last.Day.Name = Globals.GMETHOD.EntityID2Entity(sday_tmp, Globals.GMETHOD.EntityType.Day);

                preferred_timeslot_last.Hour = new Hour();
                preferred_timeslot_last.Hour.Name = Globals.GMETHOD.EntityID2Entity(shour_tmp, Globals.GMETHOD.EntityType.Hour);

                this.Preferred_TimeSlots_List.Add(stmpdayhour, preferred_timeslot_last);
                
                stmpdayhour = stmpdayhour.Replace("(" + sday_tmp + ",", "(" + preferred_timeslot_last.Day.Name + ",");
                stmpdayhour = stmpdayhour.Replace("," + shour_tmp + ")", "," + preferred_timeslot_last.Hour.Name + ")");
                stmptmp += stmpdayhour;

                this.Preferred_TimeSlot_List = stmptmp;
            }
        }

        /// <summary>
        /// Rebuilds "(dayId,hourId)~..." from the slot names, in SortedList key order, with no
        /// leading "~". An empty list gives "".
        /// </summary>
        public string GetStringIDs()
        {
            string stmp, stmptmp, sid;
            int icpt;
            stmp = "";
            icpt = 0;
            while (icpt < this.Preferred_TimeSlots_List.Count)
            {
                Activity_Preferred_TimeSlot rpreferred_timeslot = (Activity_Preferred_TimeSlot)(this.Preferred_TimeSlots_List.GetByIndex(icpt));
                stmptmp = rpreferred_timeslot.Day.Name;
                sid = Globals.GMETHOD.Entity2EntityID(stmptmp, Globals.GMETHOD.EntityType.Day);
                stmptmp = rpreferred_timeslot.Hour.Name;
                string shid = Globals.GMETHOD.Entity2EntityID(stmptmp, Globals.GMETHOD.EntityType.Hour);
                if (icpt > 0) stmp += '~';
                stmp += '(';
                stmp += sid;
                stmp += ',';
                stmp += shid;
                stmp += ')';

                icpt++;
            }
            return stmp;
        }
        #endregion

        #region XML

        public override string GenerateXML()
        {
            return String.Format("{0}{1}{2}{3}{4}{5}",
                this.GenerateXML_ConstraintActivityPreferredTimeSlots_Begin(),
                this.GenerateXML_ConstraintActivityPreferredTimeSlots_Weight_Percentage(),
                this.GenerateXML_ConstraintActivityPreferredTimeSlots_Activity_Id(),
                this.GenerateXML_ConstraintActivityPreferredTimeSlots_Number_of_Preferred_Time_Slots(),
                this.GenerateXML_ConstraintActivityPreferredTimeSlots_Preferred_TimeSlot_List(),
                this.GenerateXML_ConstraintActivityPreferredTimeSlots_End());
        }

        /// <summary>
        /// Reads a constraint without changing this instance. The current state is saved by a
        /// shallow clone, fields are parsed into this, the result is copied out, and then the saved
        /// state is put back. A missing child tag throws on InnerText.
        /// </summary>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            ConstraintActivityPreferredTimeSlots ObjectFirstState = (ConstraintActivityPreferredTimeSlots)this.MemberwiseClone();
            this.Weight_Percentage = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivityPreferredTimeSlots_Weight_Percentage).InnerText);
            this.Activity_Id = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivityPreferredTimeSlots_Activity_Id).InnerText);
            this.Number_of_Preferred_Time_Slots = Convert.ToInt32(Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivityPreferredTimeSlots_Number_of_Preferred_Time_Slots).InnerText);
            XmlNodeList eList_Constraint_Activity_Preferred_TimeSlots_Preferred_TimeSlot = Node.SelectNodes(Globals.DEFINE.Tag_ConstraintActivityPreferredTimeSlots_Preferred_TimeSlot);
            // Keys are "(day,hour)" built from the stored text, so a repeated slot in the XML
            // throws on Add.
            this.Preferred_TimeSlots_List = new SortedList();
            string sday, stmpdayhour;
            foreach (XmlNode eConstraint_Activity_Preferred_TimeSlots_Preferred_TimeSlot in eList_Constraint_Activity_Preferred_TimeSlots_Preferred_TimeSlot)
            {
                Activity_Preferred_TimeSlot rpreferred_timeslot = new Activity_Preferred_TimeSlot();
                rpreferred_timeslot.Day = new Day();
                rpreferred_timeslot.Day.Name = eConstraint_Activity_Preferred_TimeSlots_Preferred_TimeSlot.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivityPreferredTimeSlots_FK_Preferred_DayID).InnerText;

                rpreferred_timeslot.Hour = new Hour();
                rpreferred_timeslot.Hour.Name = eConstraint_Activity_Preferred_TimeSlots_Preferred_TimeSlot.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivityPreferredTimeSlots_FK_Preferred_HourID).InnerText;
                
                stmpdayhour = "(" + rpreferred_timeslot.Day.Name + "," + rpreferred_timeslot.Hour.Name + ")";
                
                this.Preferred_TimeSlots_List.Add(stmpdayhour, rpreferred_timeslot);
            }
            // Rebuilds the joined text in sorted-key order, which can differ from the document
            // order.
            sday = stmpdayhour = "";
            int icpt = 0;
            while (icpt < this.Preferred_TimeSlots_List.Count)
            {
                Activity_Preferred_TimeSlot rpreferred_timeslot = (Activity_Preferred_TimeSlot)(this.Preferred_TimeSlots_List.GetByIndex(icpt));
                sday = "(";
                sday += rpreferred_timeslot.Day.Name.ToString();
                sday += ",";
                sday += rpreferred_timeslot.Hour.Name.ToString();
                sday += ")";
                if (stmpdayhour != "")
                {
                    stmpdayhour += '~';
                }
                stmpdayhour += sday;
                icpt++;
            }
            this.Preferred_TimeSlot_List = stmpdayhour;

            // The text is capped at 500 characters and cut back to the last whole slot. For
            // example, 600 characters become the part before the last "~" within the first 500. If
            // no "~" lies in that range, LastIndexOf gives -1 and Substring throws.
            if (this.Preferred_TimeSlot_List.Length >= 500) 
            { 
                this.Preferred_TimeSlot_List = this.Preferred_TimeSlot_List.Substring(0, 500);
                int iend = this.Preferred_TimeSlot_List.LastIndexOf('~');
                this.Preferred_TimeSlot_List = this.Preferred_TimeSlot_List.Substring(0, iend);
            }
            ConstraintActivityPreferredTimeSlots ObjectNewState = new ConstraintActivityPreferredTimeSlots();
            ObjectNewState.AssigningObject(this);
            // Restores the saved state. The cloned object shares reference fields with the
            // pre-import instance.
            this.AssigningObject(ObjectFirstState);
            return ObjectNewState;
        }

        #region local

        private string GenerateXML_ConstraintActivityPreferredTimeSlots_Begin()
        {
            return String.Format("\t<{0}>\n", Globals.DEFINE.Tag_ConstraintActivityPreferredTimeSlots);
        }

        private string GenerateXML_ConstraintActivityPreferredTimeSlots_End()
        {
            return String.Format("\t</{0}>\n", Globals.DEFINE.Tag_ConstraintActivityPreferredTimeSlots);
        }

        private string GenerateXML_ConstraintActivityPreferredTimeSlots_Weight_Percentage()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivityPreferredTimeSlots_Weight_Percentage, this.Weight_Percentage.ToString());
        }

        private string GenerateXML_ConstraintActivityPreferredTimeSlots_Activity_Id()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivityPreferredTimeSlots_Activity_Id, this.Activity_Id.ToString());
        }

        private string GenerateXML_ConstraintActivityPreferredTimeSlots_Number_of_Preferred_Time_Slots()
        {
            return String.Format("\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivityPreferredTimeSlots_Number_of_Preferred_Time_Slots, this.Number_of_Preferred_Time_Slots.ToString());
        }

        private string GenerateXML_ConstraintActivityPreferredTimeSlots_Preferred_TimeSlot_List()
        {
            // The list starts from Globals.DEFINE.NULL, and each slot's XML is appended.
            string stmp = Globals.DEFINE.NULL;
            int sz = this.Preferred_TimeSlots_List.Count;

            for (int i = 0; i < sz; i++)
            {
                Activity_Preferred_TimeSlot r_Activity_Preferred_TimeSlot = (Activity_Preferred_TimeSlot)this.Preferred_TimeSlots_List.GetByIndex(i);
                stmp += string.Format("\t\t\t{0}\n", r_Activity_Preferred_TimeSlot.GenerateXML());
            }
            return stmp;
        }

        #endregion local

        #endregion XML
    }

    /// <summary>
    /// A single day/hour pair. Day and Hour hold names or ids, depending on which path filled them.
    /// </summary>
    public class Activity_Preferred_TimeSlot : AbstractObject
    {
        public Activity_Preferred_TimeSlot()
            : base()
        {
            this.Tag_Constraint = Globals.DEFINE.Tag_ConstraintActivityPreferredTimeSlots_Preferred_TimeSlot;
        }

        #region Attributes
        private Day _Day;
        public Day Day
        {
            get { return this._Day; }
            set { this._Day = value; }
        }

        private Hour _Hour;
        public Hour Hour
        {
            get { return this._Hour; }
            set { this._Hour = value; }
        }

        #endregion Attributes

        #region Methods

        /// <summary>
        /// Shallow copy: the same Day and Hour objects are shared.
        /// </summary>
        public override void AssigningObject(AbstractObject aoObject)
        {
            Activity_Preferred_TimeSlot ObjectAssign = (Activity_Preferred_TimeSlot)aoObject;
            this.Day = ObjectAssign.Day;
            this.Hour = ObjectAssign.Hour;
        }

        #endregion Methods

        #region XML

        public override string GenerateXML()
        {
            return String.Format("{0}{1}{2}{3}",
                this.GenerateXML_Activity_Preferred_TimeSlot_Begin(),
                this.GenerateXML_Activity_Preferred_TimeSlot_Day(),
                this.GenerateXML_Activity_Preferred_TimeSlot_Hour(),
                this.GenerateXML_Activity_Preferred_TimeSlot_End());
        }

        /// <summary>
        /// Unlike the container types, this fills and returns this instance itself.
        /// </summary>
        public override AbstractObject ImportFromXML(XmlNode Node)
        {
            Day rday = new Day();
            rday.Name = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivityPreferredTimeSlots_FK_Preferred_DayID).InnerText;
            this.Day = rday;

            Hour rhour = new Hour();
            rhour.Name = Node.SelectSingleNode(Globals.DEFINE.Tag_ConstraintActivityPreferredTimeSlots_FK_Preferred_HourID).InnerText;
            this.Hour = rhour;
            return this;
        }

        #region local

        private string GenerateXML_Activity_Preferred_TimeSlot_Begin()
        {
            return String.Format("\t\t<{0}>\n", Globals.DEFINE.Tag_ConstraintActivityPreferredTimeSlots_Preferred_TimeSlot);
        }

        private string GenerateXML_Activity_Preferred_TimeSlot_End()
        {
            return String.Format("\t\t</{0}>\n", Globals.DEFINE.Tag_ConstraintActivityPreferredTimeSlots_Preferred_TimeSlot);
        }

        private string GenerateXML_Activity_Preferred_TimeSlot_Day()
        {
            return String.Format("\t\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivityPreferredTimeSlots_FK_Preferred_DayID, SecurityElement.Escape(this.Day.ToString()));
        }

        private string GenerateXML_Activity_Preferred_TimeSlot_Hour()
        {
            return String.Format("\t\t\t<{0}>{1}</{0}>\n", Globals.DEFINE.Tag_ConstraintActivityPreferredTimeSlots_FK_Preferred_HourID, SecurityElement.Escape(this.Hour.ToString()));
        }

        #endregion local

        #endregion xml

    }
}
