// Members of the main packaging screen's manager (FormMainPackagingManager) that no piece holds, written from their
// callers in the pieces.
namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainPackagingManager
    {
        /// <summary>The screen's interface state the main piece keeps (_uiState); no piece reads it or shows a member.</summary>
        private sealed class uq
        {
        }

        /// <summary>The closure of addComponentsToPackage (.13): the manager and the net/gross weight deltas its rows add up.</summary>
        private sealed class va
        {
            internal FormMainPackagingManager sal;
            internal double netWgtDelta;
            internal double grossWgtDelta;
        }

        /// <summary>The per-row closure of addComponentsToPackage (.13): its outer closure and the row.</summary>
        private sealed class vb
        {
            internal va sam;
            internal NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Row pcvRow;

            /// <summary>The row's work run on the form's thread when solving; no piece shows its body, so it throws.</summary>
            internal void san()
            {
                throw new System.NotImplementedException("FormMainPackagingManager.vb.san: the closure's body is in no piece");
            }
        }
    }
}
