// The workstations feedback form's panels that its manager's Load shows and that its designer (in the commit) does not create; written from the manager.
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
    public partial class FormWorkstationsFeedback
    {
        // The manager's Load makes the parts, bars, workstation-filter and operation-info panels visible.
        internal Panel panelParts = new Panel();
        internal Panel panelBars = new Panel();
        internal Panel panelWorkstationFilter = new Panel();
        internal Panel panelInfoOp = new Panel();
    }
}
