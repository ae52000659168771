/*
 * Event data carrying one Workstation, set by the constructor and read through a getter, with no
 * Cancel flag.
 */
using System;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    public class WorsktationEventArgs : EventArgs
    {
        private Workstation workstation;
        public Workstation Workstation
        {
            get
            {
                return this.workstation;
            }
        }

        public WorsktationEventArgs(Workstation workstation)
        {
            this.workstation = workstation;
        }

    }
}
