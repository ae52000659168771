// The day view of the workload scheduling screen (WorkloadSchedulingDay, in no part), written from its callers: the form places it; the slot length and the processing kinds the resources and production items use. The members its manager (out) reads are not written yet.
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public partial class WorkloadSchedulingDay : UserControl
    {
        /// <summary>The length in minutes of a production item's slot in a day (chosen: 30, the slot length of the tree's calendar views).</summary>
        public const int TimeSlotDuration = 30;

        /// <summary>What a production item processes: a part, a bar or a bundle (None before the manager sorts it).</summary>
        public enum ProcessingTypeSchedule
        {
            None,
            Part,
            Bar,
            Bundle
        }
    }
}
