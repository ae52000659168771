// The scheduling row of a production item's arguments under its other-version name Scheduling, which the workload scheduling manager (FormWorkloadSchedulingManager) reads; written from that caller (the class made partial): the row SetScheduling keeps.
using NormeLin.Plm;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public partial class WorkloadSchedulingResourceArgs
    {
        public Scheduling_Row Scheduling => scheduling;
    }
}
