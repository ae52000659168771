/*
 * Carries one operation's feedback record for XML serialization, with each property mapped to an
 * element of the same name. The constructor gives FeedbackId -1, an empty UserComment and a new
 * TimeManager. ShouldSerializeFeedbackId keeps the FeedbackId element out of the output until a
 * positive id is assigned. ToString builds a one-line summary from the operation, id, operator and
 * end fields.
 */
#region Using Directives

using ValvoNia.Base;
using System;
using System.Xml.Serialization;

#endregion

namespace Jalvavel.Psr
{
    [Serializable()]
    public class OperationInfo
    {
        #region Private Fields

        private int _feedbackId;
        private string _operation;
        private string _project;
        private string _operator;
        private string _endDate;
        private string _endTime;
        private string _userComment;
        private int _duration;
        private TimeManager _tmDuration;
        private string _machineName;
        private string _sectionName;

        #endregion Private Fields

        #region Public Properties

        [XmlElement("FeedbackId")]
        public int FeedbackId
        {
            get { return _feedbackId; }
            set { _feedbackId = value; }
        }

        [XmlElement("Operation")]
        public string Operation
        {
            // <Operation>Cutting Part</Operation>
            get { return _operation; }
            set { _operation = value; }
        }

        [XmlElement("Project")]
        public string Project
        {
            get { return _project; }
            set { _project = value; }
        }

        [XmlElement("Operator")]
        public string Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        /// <summary>
        /// Held as text rather than DateTime, so the serializer writes whatever string is set
        /// without reformatting it; the same holds for EndTime.
        /// </summary>
        [XmlElement("EndDate")]
        public string EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        [XmlElement("EndTime")]
        public string EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        [XmlElement("UserComment")]
        public string UserComment
        {
            get { return _userComment; }
            set { _userComment = value; }
        }

        /// <summary>
        /// Helper.UserMessage marks Duration as deprecated in favour of TmDuration. It has no
        /// ShouldSerialize method, so it is still written on every serialization, 0 included.
        /// </summary>
        [XmlElement("Duration")]
        public int Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        [XmlElement("TmDuration")]
        public TimeManager TmDuration
        {
            get { return _tmDuration; }
            set { _tmDuration = value; }
        }

        [XmlElement("MachineName")]
        public string MachineName
        {
            get { return _machineName; }
            set { _machineName = value; }
        }

        [XmlElement("SectionName")]
        public string SectionName
        {
            get { return _sectionName; }
            set { _sectionName = value; }
        }

        #endregion Public Properties

        #region Constructors

        public OperationInfo()
        {
            // Set to empty rather than null, so the serializer writes an empty UserComment element
            // instead of leaving it out.
            UserComment = string.Empty;
            FeedbackId = -1;
            TmDuration = new TimeManager();
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// XmlSerializer finds this method by its ShouldSerialize prefix. The default -1 and also 0
        /// leave the element out, while 7 writes it.
        /// </summary>
        public bool ShouldSerializeFeedbackId()
        {
            return (0 < FeedbackId);
        }

        public override string ToString()
        {
            // The FeedbackId label is followed by FeedbackId, and a null EndDate or
            // EndTime is written as empty text.
            return "(Operation: " + Operation + ", FeedbackId: " + FeedbackId + ", Operator: " + Operator + ", EndDate: " + EndDate + EndTime;
        }
        #endregion Public Methods
    }
}
