// The row's id as a number, as the project scheduling manager's weight loader compares it; written from that caller.
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public partial class SchedulingBaseRow
    {
        public int Id => ID.ToInt32();
    }
}
