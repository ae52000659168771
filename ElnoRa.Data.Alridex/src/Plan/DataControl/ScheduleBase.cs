/*
 * Wraps a DlhSoft Schedule whose working time for each day comes from a derived class. A positive
 * schedule id gives a named schedule that asks DayScheduleProvider at most once per date and keeps
 * the answer. Any other id uses the shared continuous schedule, so this code never calls the
 * provider.
 */
namespace ElnoRa.Data.Alridex.Plan.DataControl
{
       public abstract class ScheduleBase
    {
        private global::DlhSoft.Windows.Data.Schedule _schedule;
        private global::System.Collections.Generic.SortedDictionary<global::DlhSoft.Windows.Data.Date, global::DlhSoft.Windows.Data.TimeIntervalCollection> _scheduleCache;

        protected abstract global::DlhSoft.Windows.Data.TimeIntervalCollection DayScheduleProvider(global::DlhSoft.Windows.Data.Date day);

        public global::DlhSoft.Windows.Data.Schedule Schedule
        {
            get { return _schedule; }
        }

        public int ScdId
        {
            get { return _scdId; }
        }

        /// <summary>
        /// With no id given, -1 makes this a continuous schedule.
        /// </summary>
        public ScheduleBase(string name) : this(name, -1)
        {

        }
        private int _scdId = -1;
        public ScheduleBase(string name, int scdId)
        {
            _scdId = scdId;

            // For zero and negative ids _scheduleCache stays null, but the cache lookup is only
            // handed to a schedule when the cache exists.
            if (_scdId > 0)
            {
                _schedule = new global::DlhSoft.Windows.Data.Schedule(name, CacheDayScheduleProvider);
                _scheduleCache = new global::System.Collections.Generic.SortedDictionary<global::DlhSoft.Windows.Data.Date, global::DlhSoft.Windows.Data.TimeIntervalCollection>();
            }
            else
            {
                _schedule = global::DlhSoft.Windows.Data.Schedule.Continuous;
            }
        }

        /// <summary>
        /// The first request for a date calls DayScheduleProvider and stores the result, even a
        /// null one, so later requests for that date reuse it.
        /// </summary>
        private global::DlhSoft.Windows.Data.TimeIntervalCollection CacheDayScheduleProvider(global::DlhSoft.Windows.Data.Date day)
        {
            if (!_scheduleCache.ContainsKey(day))
            {
                global::DlhSoft.Windows.Data.TimeIntervalCollection daySchedule = DayScheduleProvider(day);
                _scheduleCache.Add(day, daySchedule);
                return daySchedule;
            }
            return _scheduleCache[day];
        }
    }
}
