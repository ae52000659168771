namespace NormeLin.Plm.Plan
{
    using System;
    using System.Diagnostics;
    using NormeLin.Plm.Enums;

    /// <summary>
    /// defines a date detail item
    /// </summary>
    [DebuggerDisplay("StartTime={this.StartTime}, EndTime={this.EndTime}")]
    public class DateDetail
    {
        /// <summary>
        /// The start time.
        /// </summary>
        private DateTime startTime;

        /// <summary>
        /// The end time.
        /// </summary>
        private DateTime endTime;

        /// <summary>
        /// Gets or sets StartTime.
        /// </summary>
        public DateTime StartTime
        {
            // A plain holder for one start/end pair; nothing here checks that StartTime comes
            // before EndTime.
            get
            {
                return this.startTime;
            }

            set
            {
                this.startTime = value;
            }
        }

        /// <summary>
        /// Gets or sets EndTime.
        /// </summary>
        public DateTime EndTime
        {
            get
            {
                return this.endTime;
            }

            set
            {
                this.endTime = value;
            }
        }
    }
}
