/*
 * Event data pairing a Workstation with the Cancel flag inherited from CancelEventArgs. The flag
 * starts false, and a handler may set it.
 */
namespace ElnoRa.Data.Alridex.LayoutGamme
{
    public class WorkstationCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
        private Workstation workstation;
        public Workstation Workstation
        {
            get
            {
                return this.workstation;
            }
        }

        public WorkstationCancelEventArgs(Workstation workstation)
        {
            this.workstation = workstation;
        }

    }
}
