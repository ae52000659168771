// FormImbrication (the form made partial): another version's save-refresh button, which the bar nesting manager's group-check
// handler (FormImbricationManager.RunMefUpdate, OnUpdateVerifGrp) shows with its marquee (IsMarq) restarted. Written from that caller. No piece
// of this form builds it, so reading it throws; its type holds only the two members read (name chosen).
namespace Jalvavel.Forms.Plm.Nesting;

public sealed partial class FormImbrication
{
    internal SaveRefreshItem btnSaveRefresh => throw new System.NotSupportedException("FormImbrication.btnSaveRefresh: no piece of the form builds it");

    internal sealed class SaveRefreshItem
    {
        public bool IsMarq { get; set; }
        public bool Visible { get; set; }
    }
}
