// Members of the stock explorer DorrevikExplorer that its pieces use and no piece declares; written from its
// callers: the backing delegates of the three events .ExplodeButtonClick declares with add/remove (explodeButtonClick/explodeButtonEnabledValueRequired/rotationChute90Click, as .ExplodeButtonClick and .ContextMenu_PopupOpen name
// them), the context menu's handlers the designer (.InitializeComponent) hooks, the restore of the previous display the
// constructor calls, and the release Dispose (.OnBsStockAddingNew) calls first.
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class DorrevikExplorer
    {
        private EventHandler explodeButtonClick;
        private ExplodeButtonEnabledValueRequiredEventHandler explodeButtonEnabledValueRequired;
        private EventHandler rotationChute90Click;

        // No piece shows which display is restored, so the explorer stops here when it is created.
        private void SetToPrevDisp()
        {
            throw new NotImplementedException("DorrevikExplorer.SetToPrevDisp: no piece shows the display it restores.");
        }

        // The raboutage item opens the stock-item editor on the selected bars to join (as the other
        // version's Raboutage_Click does: ManageAdd(State.NewRaboutage)).
        private void BtnBuildRaboutage_Click(object sender, EventArgs e)
        {
            OpenNestDorrevikManager(ContextMenu.NewRaboutage);
        }

        private void BtnUnGroup_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("DorrevikExplorer.BtnUnGroup_Click: no piece shows the ungrouping.");
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("DorrevikExplorer.BtnDelete_Click: no piece shows the deletion.");
        }

        private void btnLock_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("DorrevikExplorer.btnLock_Click: no piece shows the lock value written.");
        }

        private void btnUnLock_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("DorrevikExplorer.btnUnLock_Click: no piece shows the lock value written.");
        }

        // Detaches the handlers the NestDorrevikViewTable setter (.ExplodeButtonClick) attaches to the binding source, which the
        // nesting screen keeps (BsStock) after the explorer is gone.
        private void CustomDispose()
        {
            if (_bsNestdet != null)
            {
                _bsNestdet.ListChanged -= OnBsStockListChanged;
                _bsNestdet.CurrentChanged -= RaiseBsStockCurrentChanged;
            }
        }
    }
}
