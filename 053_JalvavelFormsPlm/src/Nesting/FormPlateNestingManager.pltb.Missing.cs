// FormPlateNestingManager (pltb, s35): members of the plate nesting manager that its pieces .9 to .19 call and no piece declares.
// Written from their callers, with the types their uses show.
using System.ComponentModel;
using Jalvavel.Forms;
using Jalvavel.Solrozo.Base.Interfaces;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager
    {
        // The viewer run of OpenDocViewerForPlateMachiningAndWaitClosing (.13): the work .29's DocViewerScope.RunDocViewer does
        // with the same three values (progress -1, the viewer run with the quoted arguments, progress 100).
        private void OpenAndWaitCloseDocViewer(BackGroundWorkerForm bgwProcess, DocViewerApplicationProxy docViewer, string args)
        {
            new DocViewerScope { bgwProcess = bgwProcess, docViewer = docViewer, args = args }.RunDocViewer(null, null);
        }

        // The CNC player time of the nest bars, recomputed after the viewer's time emulation (.13); the second argument's
        // type no use shows (object, chosen). Its work is in no piece.
        private void UpdateCncPlayerTime(bool interactive, object materials, NormeLin.Plm.NestBar.NestBar_Table nestBars) => throw new System.NotImplementedException("the plate nesting manager's UpdateCncPlayerTime: its work is in no piece");
    }
}
