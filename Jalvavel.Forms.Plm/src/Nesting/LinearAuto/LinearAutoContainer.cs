/*
 * Wraps one LinearAuto item created at construction. On Start it loads a FormAlgoManager over that
 * item, shows it as a dialog and re-raises each CutPart event from the dialog as this container's
 * own CutPart, with the container as sender.
 */
using NormeLin.Plm.LinearAuto;

namespace Jalvavel.Forms.Plm.Nesting.LinearAuto
{
    public class LinearAutoContainer
    {
        private NormeLin.Plm.LinearAuto.LinearAuto _linearAutoItem;
        public NormeLin.Plm.LinearAuto.LinearAuto LinearAuto
        {
            get { return _linearAutoItem; }
        }
        public LinearAutoContainer()
        {
            _linearAutoItem = new NormeLin.Plm.LinearAuto.LinearAuto();
        }

        public void Start()
        {
            using (FormAlgoManager algoManager = new FormAlgoManager(_linearAutoItem))
            {
                algoManager.Load();
                // Attached after Load, so any cut raised during Load is not relayed.
                algoManager.CutPart += algoManager_CutPart;
                algoManager.ShowDialog();
            }
        }

        void algoManager_CutPart(object sender, CutEventArgs e)
        {
            SendCutPart(e);
        }
        private void SendCutPart(CutEventArgs e)
        {
            if (CutPart != null)
                CutPart(this, e);
        }
        public event CutEventHandler CutPart;
    }
}
