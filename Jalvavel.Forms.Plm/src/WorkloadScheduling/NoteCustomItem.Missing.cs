// The note item of the workload calendar (NoteCustomItem, in no part), written from its caller ProdCustomItem: a calendar item whose text a copy of it follows.
using DevComponents.DotNetBar.Schedule;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public class NoteCustomItem : CustomCalendarItem
    {
    }
}
