// FormPlateNesting: two items of another version's plate nesting form that the manager's material list reads
// (FormPlateNestingManager.OnBeforeDeleteOptimizeCutting: the "not updated" marker, shown with the AGI sync button's image for a material whose bar
// file is out of date). Written from that caller; no piece shows where they stand on the form's bars, so neither is placed.
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm.Nesting;

public partial class FormPlateNesting
{
    internal LabelItem labelNotUpdated = new LabelItem();

    internal ButtonItem buttonSyncAgi = new ButtonItem();
}
