// Other-version columns of the SCHEDULING rows that 053's workload scheduling manager (FormWorkloadSchedulingManager, its item menu) reads, written from that caller (Scheduling_Row made partial): no table or query here gives them, so each throws.
using System;

namespace NormeLin.Plm
{
    public partial class Scheduling_Row
    {
        public object PR_ID => throw new NotImplementedException("Scheduling_Row.PR_ID: another version's SCHEDULING column, in no table here");
        public object PR_TASK_ID => throw new NotImplementedException("Scheduling_Row.PR_TASK_ID: another version's SCHEDULING column, in no table here");
        public object PROC_ID => throw new NotImplementedException("Scheduling_Row.PROC_ID: another version's SCHEDULING column, in no table here");
        public object PR_WORKLOAD => throw new NotImplementedException("Scheduling_Row.PR_WORKLOAD: another version's SCHEDULING column, in no table here");
        public object STATUS => throw new NotImplementedException("Scheduling_Row.STATUS: another version's SCHEDULING column, in no table here");
    }
}
