/*
 * Abstract base for calendar appointments. It holds plain field-backed properties for identity,
 * text, optional start and end times and a display colour, and subclasses supply the resource type
 * and the duration.
 */
using System;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Plan
{
    public abstract class BaseAppointment
    {
        #region Fields
        private int id;
        private string label;
        private DateTime? startTime;
        private DateTime? endTime;
        private string subject;
        private string elements;
        private string comments;

        private CalendarEventColor.CalendarEventColorName color;
        #endregion

        #region Properties
        /// <summary>
        /// Each subclass names its resource type. The property is visible only to derived classes
        /// and to this assembly.
        /// </summary>
        protected internal abstract ResourceType ResType { get; }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public string Label
        {
            get { return label; }
            set { label = value; }
        }
        public DateTime? StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
        public DateTime? EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }
        public string Elements
        {
            get { return elements; }
            set { elements = value; }
        }
        public string Comments
        {
            get { return comments; }
            set { comments = value; }
        }
        public CalendarEventColor.CalendarEventColorName Color
        {
            get { return color; }
            set { this.color = value; }
        }
        #endregion

        #region Methodes
        /// <summary>
        /// Subclasses compute the duration. StartTime and EndTime are nullable, so each
        /// implementation has to decide what a missing bound means.
        /// </summary>
        public abstract TimeSpan GetDuration();
        /// <summary>
        /// Returns Label by default; subclasses can override it to build a different display text.
        /// </summary>
        public virtual string GetLabel()
        {
            return this.Label;
        }
        #endregion

    }
}
