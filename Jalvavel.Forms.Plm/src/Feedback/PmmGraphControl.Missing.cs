// PmmGraphControl: the manual-feedback graph that the mismatch screen docks beside its manual feedback grid; in no part,
// written from its callers (FormFixMissmatchManager): nothing shows how it loads or draws, so its routines throw.
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Feedback
{
    public class PmmGraphControl : UserControl
    {
        public void Initialize()
        {
            throw new System.NotImplementedException("PmmGraphControl.Initialize: no piece shows the graph's set-up");
        }

        public void StartLoad(object source, int? employeeId, int? wsId)
        {
            throw new System.NotImplementedException("PmmGraphControl.StartLoad: no piece shows the graph's loading");
        }

        public void SaveConfigFileInfo()
        {
            throw new System.NotImplementedException("PmmGraphControl.SaveConfigFileInfo: no piece shows the saved settings");
        }
    }
}
