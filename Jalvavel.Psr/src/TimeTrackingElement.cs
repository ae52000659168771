/*
 * Describes one tracked time span for XML output. It records start and end as separate date and
 * time strings, plus a user comment, operator details, a percentage of a total, and a duration
 * kept both as a plain number and as a TimeManager. Nothing in the class computes or cross-checks
 * these values; callers fill them in, and only GroupId has a ShouldSerialize rule.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Psr
{
    [Serializable]
    public class TimeTrackingElement
    {
        #region private Fields
        private int _groupId;
        private string _startDate;
        private string _startTime;
        private string _endDate;
        private string _endTime;
        private string _userComment;
        private double _duration;
        private TimeManager _tmDuration;
        private double _percentageOfTotal;
        private string _operator;
        private string _operatorId;
        #endregion private Fields

        #region public Properties
        [XmlElement("GroupId")]
        public int GroupId
        {
            get { return this._groupId; }
            set { this._groupId = value; }
        }

        /// <summary>
        /// Like the other string properties, a null value here writes no element, since
        /// XmlSerializer skips null strings by default.
        /// </summary>
        [XmlElement("StartDate")]
        public string StartDate
        {
            get { return this._startDate; }
            set { this._startDate = value; }
        }
        [XmlElement("StartTime")]
        public string StartTime
        {
            get { return this._startTime; }
            set { this._startTime = value; }
        }
        [XmlElement("EndDate")]
        public string EndDate
        {
            get { return this._endDate; }
            set { this._endDate = value; }
        }
        [XmlElement("EndTime")]
        public string EndTime
        {
            get { return this._endTime; }
            set { this._endTime = value; }
        }
        [XmlElement("UserComment")]
        public string UserComment
        {
            get { return this._userComment; }
            set { this._userComment = value; }
        }
        /// <summary>
        /// Duration and TmDuration are independent properties; setting one does not update the
        /// other.
        /// </summary>
        [XmlElement("Duration")]
        public double Duration
        {
            get { return this._duration; }
            set { this._duration = value; }
        }
        [XmlElement("TmDuration")]
        public TimeManager TmDuration
        {
            get { return this._tmDuration; }
            set { this._tmDuration = value; }
        }
        [XmlElement("PercentageOfTotal")]
        public double PercentageOfTotal
        {
            get { return this._percentageOfTotal; }
            set { this._percentageOfTotal = value; }
        }

        [XmlElement("Operator")]
        public string Operator
        {
            get { return this._operator; }
            set { this._operator = value; }
        }

        [XmlElement("OperatorId")]
        public string OperatorId
        {
            get { return this._operatorId; }
            set { this._operatorId = value; }
        }
        #endregion public Properties

        #region ctor

        public TimeTrackingElement()
        {
            // XmlSerializer escapes the angle brackets, so this default appears in the XML as
            // &lt;n/a&gt; unless a caller replaces it.
            UserComment = "<n/a>";
            // Starts as a new TimeManager, so a TmDuration element with TimeAsSeconds 0 and no
            // TimeAsString is written even when no duration is set.
            TmDuration = new TimeManager();
        }
        #endregion ctor

        #region public Methods
        /// <summary>
        /// A GroupId of zero or less, including the default 0, is left out of the XML.
        /// </summary>
        public bool ShouldSerializeGroupId()
        {
            return GroupId > 0;
        }
        #endregion public Methods
    }
}
