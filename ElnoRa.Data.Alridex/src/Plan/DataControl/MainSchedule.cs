using DtoDLhSoft = DlhSoft.Windows.Data;

namespace ElnoRa.Data.Alridex.Plan.DataControl
{
    /// <summary>
    /// A main calendar schedule. 
    /// </summary>
    public class MainSchedule : ScheduleBase
    {
        /// <summary>
        /// The schedule manager reference.
        /// </summary>
        private ScheduleManager manager;

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="collection">The schedule manager reference.</param>
        /// <param name="scdId">The schedule ID.</param>
        public MainSchedule(ScheduleManager collection, int scdId) :
            base("Manufacturing", scdId)
        {
            // The manager is stored rather than any intervals so each day's working time is asked
            // for lazily when the chart requests it.
            this.manager = collection;
        }

        /// <inheritdoc />
        protected override DtoDLhSoft.TimeIntervalCollection DayScheduleProvider(DtoDLhSoft.Date day)
        {
            // All main schedules share the same manager; intervals differ only by ScdId.
            return manager.GetMainDayInterval(this.ScdId, day);
        }
    }
}
