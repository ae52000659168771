// The processing status of a SCHEDULING row that 053's workload scheduling manager (FormWorkloadSchedulingManager, its item menu) compares with Suspended, written from that caller (Scheduling_Table made partial); the member's value is chosen.
namespace NormeLin.Plm
{
    public partial class Scheduling_Table
    {
        public enum ProcessingStatus
        {
            Suspended
        }
    }
}
