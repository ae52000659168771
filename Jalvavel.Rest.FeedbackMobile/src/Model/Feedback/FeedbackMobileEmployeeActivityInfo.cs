/*
 * Carries an employee's attendance and operation durations, plus the last activity text and its
 * start and end stamps, as a FeedbackMobile data contract. All six members are plain get/set
 * pairs, and only the constructor gives some of them non-default starting values.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    [DataContract(Namespace = "FeedbackMobile", Name = "FeedbackMobileEmployeeActivityInfo")]
    [Description("FeedbackMobileEmployeeActivityInfo")]
    public class FeedbackMobileEmployeeActivityInfo
    {
        private int _lastAttendanceDuration;
        [DataMember]
        [Description("Last Attendance Duration")]
        public int LastAttendanceDuration
        {
            get { return _lastAttendanceDuration; }
            set { _lastAttendanceDuration = value; }
        }

        private int _todayAttendanceDuration;
        [DataMember]
        [Description("Today Attendance Duration")]
        public int TodayAttendanceDuration
        {
            get { return _todayAttendanceDuration; }
            set { _todayAttendanceDuration = value; }
        }

        private int _todayOperationDuration;
        [DataMember]
        [Description("Today Operation Duration")]
        public int TodayOperationDuration
        {
            get { return _todayOperationDuration; }
            set { _todayOperationDuration = value; }
        }


        /// <summary>
        /// The activity text has no starting value, so it stays null until it is set.
        /// </summary>
        private string _lastEmployeeActivity;
        [DataMember]
        [Description("Last Employee Activity")]
        public string LastEmployeeActivity
        {
            get { return _lastEmployeeActivity; }
            set { _lastEmployeeActivity = value; }
        }

        /// <summary>
        /// Start and end are stored as long values rather than DateTime, and their unit comes from
        /// whoever fills them in. Both start at 0.
        /// </summary>
        private long _lastEmployeeDateStart;
        [DataMember]
        [Description("Last Entry DateTime")]
        public long LastEmployeeDateStart
        {
            get { return _lastEmployeeDateStart; }
            set { _lastEmployeeDateStart = value; }
        }

        private long _lastEmployeeDateEnd;
        [DataMember]
        [Description("Last Departure DateTime")]
        public long LastEmployeeDateEnd
        {
            get { return _lastEmployeeDateEnd; }
            set { _lastEmployeeDateEnd = value; }
        }

        /// <summary>
        /// Attendance durations start at -1 while operation duration and both stamps start at 0, so
        /// a -1 attendance value marks one that was not assigned after construction. The
        /// data-contract serializer does not run this constructor, so a deserialized object that
        /// lacks a member holds 0 there, not -1.
        /// </summary>
        public FeedbackMobileEmployeeActivityInfo()
        {
            LastAttendanceDuration = -1;
            TodayAttendanceDuration = -1;
            TodayOperationDuration = 0;
            LastEmployeeDateStart = 0;
            LastEmployeeDateEnd = 0;
        }
    }
}
