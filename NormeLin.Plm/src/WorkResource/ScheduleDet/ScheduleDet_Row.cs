/*
 * Wraps one data row of a schedule detail and exposes each column as an untyped property. A day's
 * start and end are stored as separate hour and minute columns. StartHour/EndHour (TimeSpan) and
 * StartTime/EndTime (WorkTime) combine them into single values. Setters raise property-change
 * notifications so that views bound to either the raw columns or the combined times stay in step.
 */
using DevComponents.Schedule.Model;
using Object = System.Object;

#region Using Directives

using System;
using System.Data;
using System.Diagnostics;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;

#endregion

namespace NormeLin.Plm.WorkResource.ScheduleDet
{
    /// <summary>
    /// The debugger shows the day together with the computed start and end times, not the four raw
    /// hour and minute columns.
    /// </summary>
    [DebuggerDisplay("SCDD_DAY={this.SCDD_DAY}, StartHour={this.StartHour}, EndHour={this.EndHour}")]
    public class ScheduleDet_Row : Row
    {
        #region Constructors and Destructors

        public ScheduleDet_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public ScheduleDet_Row(DataTable dt) : base(dt)
        {
        }

        #endregion

        #region Public Properties

        public object SCD_ID
        {
            get { return this["SCD_ID"]; }

            set { this["SCD_ID"] = value; }
        }

        public object SCDD_DAY
        {
            get { return this["SCDD_DAY"]; }

            set { this["SCDD_DAY"] = value; }
        }

        public object SCDD_DTE_DEB
        {
            get { return this["SCDD_DTE_DEB"]; }

            set { this["SCDD_DTE_DEB"] = value; }
        }

        public object SCDD_DTE_FIN
        {
            get { return this["SCDD_DTE_FIN"]; }

            set { this["SCDD_DTE_FIN"] = value; }
        }


        public object SCDD_HUR_DEB
        {
            get { return this["SCDD_HUR_DEB"]; }

            set
            {
                this["SCDD_HUR_DEB"] = value;
                // Changing the start hour changes the derived StartHour, so that name is notified
                // along with the write.
                this.NotifyPropertyChanged("StartHour");
            }
        }

        public object SCDD_MIN_DEB
        {
            get { return this["SCDD_MIN_DEB"]; }

            set
            {
                this["SCDD_MIN_DEB"] = value;
                this.NotifyPropertyChanged("StartHour");
            }
        }

        public object SCDD_HUR_FIN
        {
            get { return this["SCDD_HUR_FIN"]; }

            set
            {
                this["SCDD_HUR_FIN"] = value;
                this.NotifyPropertyChanged("EndHour");
            }
        }


        public object SCDD_MIN_FIN
        {
            get { return this["SCDD_MIN_FIN"]; }

            set
            {
                this["SCDD_MIN_FIN"] = value;
                this.NotifyPropertyChanged("EndHour");
            }
        }

        public TimeSpan StartHour
        {
            get
            {
                // Seconds are always 0, so hour 8 and minute 30 give 08:30:00.
                return new TimeSpan(this["SCDD_HUR_DEB"].ToInt32(0),
                    this["SCDD_MIN_DEB"].ToInt32(0), 0);
            }
        }

        public TimeSpan EndHour
        {
            get
            {
                return new TimeSpan(this["SCDD_HUR_FIN"].ToInt32(0),
                    this["SCDD_MIN_FIN"].ToInt32(0), 0);
            }
        }

        public WorkTime StartTime
        {
            get
            {
                // Reads the same two columns as StartHour, so the WorkTime and TimeSpan views of
                // the start always agree.
                return new WorkTime(this["SCDD_HUR_DEB"].ToInt32(0),
                    this["SCDD_MIN_DEB"].ToInt32(0));
            }
            set
            {
                // Assigning an equal time does nothing, so repeated assignments raise no
                // notifications.
                if (!value.Equals(this.StartTime))
                {
                    // Hour and minute are written straight to the row, bypassing the column
                    // setters. The column names and derived values are then notified here.
                    this["SCDD_HUR_DEB"] = value.Hour;
                    this["SCDD_MIN_DEB"] = value.Minute;
                    // Both the column names and the derived names are raised, so listeners on any
                    // of the four start properties refresh.
                    this.NotifyPropertyChanged("SCDD_HUR_DEB");
                    this.NotifyPropertyChanged("SCDD_MIN_DEB");
                    this.NotifyPropertyChanged("StartHour");
                    this.NotifyPropertyChanged("StartTime");
                }
            }
        }

        public WorkTime EndTime
        {
            get
            {
                return new WorkTime(this["SCDD_HUR_FIN"].ToInt32(0),
                    this["SCDD_MIN_FIN"].ToInt32(0));
            }
            set
            {
                if (!value.Equals(this.EndTime))
                {
                    // Mirrors the StartTime setter: the values go straight into the row, then the
                    // column names and both end-time views are notified.
                    this["SCDD_HUR_FIN"] = value.Hour;
                    this["SCDD_MIN_FIN"] = value.Minute;
                    this.NotifyPropertyChanged("SCDD_HUR_FIN");
                    this.NotifyPropertyChanged("SCDD_MIN_FIN");
                    this.NotifyPropertyChanged("EndHour");
                    this.NotifyPropertyChanged("EndTime");
                }
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The override assigns nothing, so this class puts no defaults on a new row.
        /// </summary>
        public override void SetDefaultValue()
        {
        }

        #endregion
    }
}
