/*
 * Event data naming a Workstation, an integer tooling id and a subcontract flag. All three are
 * fixed by the constructor and exposed only through getters.
 */
using System;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    public class ProductionToolingRemovedEventArgs : EventArgs
    {
        private Workstation workstation;
        /// <summary>
        /// The constructor always overwrites the -1 initializer, so TolId reports whatever id the
        /// caller passed, including -1.
        /// </summary>
        private int tolId = -1;
        private bool subContract;

        public Workstation Workstation
        {
            get
            {
                return this.workstation;
            }
        }

        public int TolId
        {
            get
            {
                return this.tolId;
            }
        }

        public bool SubContract
        {
            get
            {
                return this.subContract;
            }
        }

        public ProductionToolingRemovedEventArgs(Workstation workstation, int tolId, bool subContract)
        {
            this.workstation = workstation;
            this.tolId = tolId;
            this.subContract = subContract;
        }
    }
}
