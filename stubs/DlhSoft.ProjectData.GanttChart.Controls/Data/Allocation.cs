// Stand-in for DlhSoft.Windows.Data.Allocation of the DlhSoft Gantt chart library (not served by any registry): the
// share of a resource (Units, 1 = full time) that one assigned task takes over a time interval.
namespace DlhSoft.Windows.Data
{
    public class Allocation
    {
        public Allocation(TimeInterval timeInterval, double units, Task task)
        {
            TimeInterval = timeInterval;
            Units = units;
            Task = task;
        }

        public TimeInterval TimeInterval { get; private set; }

        public double Units { get; private set; }

        public Task Task { get; private set; }

        /// <summary>The share above full time (Units over 1), 0 when the resource is not over-allocated.</summary>
        public double ExcessUnits { get { return Units > 1 ? Units - 1 : 0; } }

        /// <summary>True when the interval holds no work of the resource (no task, or a zero share).</summary>
        public bool IsEmptyAllocation { get { return Task == null || Units <= 0 || TimeInterval.Duration.Ticks <= 0; } }
    }
}
