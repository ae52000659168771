/*
 * Wraps one ResourceEvent row and keeps an attached calendar Appointment in step with it. The name
 * and date setters write the column, then copy the value to the appointment, and changes to the
 * dates or the frequency refresh its recurrence. REV_REC drives REV_FRQ. REV_BOO_CPLT is derived
 * from the dates, and its setter reshapes them into whole days or an 08:00–18:00 span.
 */
using DevComponents.Schedule.Model;

using ValvoNia.Base.Extensions;

using System;
using System.Data;

namespace NormeLin.Plm.WorkResource.ResourceEvent
{
    public class ResourceEvent_Row : Row
    {
        /// <summary>
        /// The syncing setters check this for null, except the REV_BOO_CPLT setter, which reads its
        /// Calendar and needs it set.
        /// </summary>
        Appointment calendarEvent;
        public Appointment CalendarEvent { get => calendarEvent; set => calendarEvent = value; }
        public object REV_ID
        {
            get { return this["REV_ID"]; }
            set { this["REV_ID"] = value; }
        }
        public object REV_NAM
        {
            get { return this["REV_NAM"]; }
            set
            {
                this["REV_NAM"] = value;
                if(calendarEvent is Appointment)
                    calendarEvent.Subject = value.ToString();
            }
        }
        public object REV_BOO_CPLT
        {
            // When both dates parse, reading the flag rewrites it: 1 if they fall on different
            // days, else 0. For example, 10 March 08:00–18:00 gives 0.
            get
            {
                if (DateTime.TryParse(REV_DTE_DEB.ToString(), out DateTime debut))
                {
                    if (DateTime.TryParse(REV_DTE_FIN.ToString(), out DateTime fin))
                    {
                        this["REV_BOO_CPLT"] = debut.Date != fin.Date ? 1 : 0;
                    }
                }
                return this["REV_BOO_CPLT"];
            }
            set
            {
                 // The change is judged against the stored flag, and the new value itself is never
                 // written; the getter derives it afterwards. Any change away from 0 takes the
                 // whole-day branch.
                 var oldValue = this["REV_BOO_CPLT"].ToInt32();
                var newValue = value.ToInt32();
                if(oldValue != newValue)
                {
                    DateTime dtDeb, dtFin;
                    if (oldValue == 0)
                    {
                        /// Passage de "journalier" à "complet"
                        dtDeb = this.REV_DTE_DEB.ToDateTime(true);
                        var date = dtDeb.Date;
                        dtFin = REV_DTE_FIN.ToDateTime(true).Date;

                        // Runs from midnight of the start day to midnight after the end day. For
                        // example, 10 March 09:00–12 March 17:00 becomes 10–13 March 00:00. An end
                        // on or before the start day gives 10–11 March.
                        if (dtFin <= date)
                            dtFin = date.AddDays(1);
                        else
                            dtFin = dtFin.AddDays(1);

                        calendarEvent.Calendar.BeginUpdate();
                        // Setting these properties also moves the appointment and refreshes its
                        // recurrence.
                        REV_DTE_DEB = date;
                        REV_DTE_FIN = dtFin;
                        calendarEvent.Visible = false;
                        calendarEvent.Calendar.EndUpdate();
                        calendarEvent.Calendar.BeginUpdate();
                        calendarEvent.Visible = true;
                        calendarEvent.Calendar.EndUpdate();
                    }
                    else
                    {
                        /// Passage de "complet" à "journalier"
                        if(DateTime.TryParse(REV_DTE_DEB.ToString(), out DateTime dtTmp))
                        {
                            // Only the start day is kept, so 10–13 March becomes 10 March
                            // 08:00–18:00. If the start does not parse, nothing changes.
                            dtDeb = dtTmp.Date;
                            dtFin = dtTmp.Date;
                            calendarEvent.Calendar.BeginUpdate();
                            REV_DTE_DEB = dtDeb.AddHours(8);
                            REV_DTE_FIN = dtFin.AddHours(18);
                            calendarEvent.Calendar.EndUpdate();
                        }
                    }
                }
            }
        }
        
       public object RSC_ID
       {
            get { return this["RSC_ID"]; }
            set { this["RSC_ID"] = value; }
        }
        public object REV_REC
        {
            get { return this["REV_REC"]; }
            set {
                this["REV_REC"] = value;
                // Through the REV_FRQ setter, this also refreshes the appointment's recurrence.
                if(value.ToInt32() == 0)
                    REV_FRQ = DBNull.Value;
                else
                    REV_FRQ = 1;
            }
        }
        public object REV_FRQ
        {
            get { return this["REV_FRQ"]; }
            set {
                this["REV_FRQ"] = value;
                if (calendarEvent is Appointment)
                    BehaviorSubject_EventRecurDate();
            }
        }
        public object REV_DTE_DEB
        {
            get { return this["REV_DTE_DEB"]; }
            set {
                this["REV_DTE_DEB"] = value;
                if(calendarEvent is Appointment)
                {
                    calendarEvent.StartTime = Convert.ToDateTime(value);
                    BehaviorSubject_EventRecurDate();
                }
            }
        }
        public object REV_DTE_FIN
        {
            get { return this["REV_DTE_FIN"]; }
            set {
                this["REV_DTE_FIN"] = value;
                if (calendarEvent is Appointment)
                {
                    calendarEvent.EndTime = Convert.ToDateTime(value);
                    BehaviorSubject_EventRecurDate();
                }
            }
        }
        public ResourceEvent_Row(DataRow dtRow) :base(dtRow)
        {
        }
        public ResourceEvent_Row(DataTable dt) : base(dt)
        {
        }

        public override void SetDefaultValue()
        {
            this["RSC_ID"] = 0;//nous Défaut RSC_ID a 0 pour signifée que il n'existe pas ..Ce champs ne peut etre vide
        }
        /// <summary>
        /// Permet la mise a jour du fréquency
        /// </summary>
        private void BehaviorSubject_EventRecurDate()
        {
            if (calendarEvent is Appointment)
            {
                // Falls back to DateTime.MinValue when the start does not parse.
                if (!DateTime.TryParse(REV_DTE_DEB.ToString(), out DateTime dateDebutRecurence))
                    dateDebutRecurence = DateTime.MinValue;
                
                // The as cast yields null if the appointment is not an SpAppointment.
                ScheduleModelFactory.UpdateEventRecur(calendarEvent as SpAppointment, REV_REC.ToInt32(), REV_FRQ.ToInt32(), dateDebutRecurence);
            }
        }

    }
} //End of namespace NormeLin.Plm.WorkResource.ResourceEvent
