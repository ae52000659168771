// The line type of another version whose reason column the project scheduling manager's cell click names (through nameof
// only), written from that caller; the column's value shows in no piece.
namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public class ProjectSchedulingRow
    {
        public object Reason => throw new System.NotImplementedException("ProjectSchedulingRow.Reason: in no piece of the commit");
    }
}
