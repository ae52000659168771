// The week view of the workload scheduling screen (WorkloadSchedulingWeek, in no part), written from its caller the screen's form, which places it; the members its manager (out) reads are not written yet.
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public partial class WorkloadSchedulingWeek : UserControl
    {
    }
}
