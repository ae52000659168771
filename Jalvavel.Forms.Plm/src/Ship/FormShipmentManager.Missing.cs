// The parameterless constructor of the shipment screen's manager, which its other constructor and the planning screen call, and that no piece holds.
using NormeLin.Base.Lock;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormShipmentManager
    {
        /// <summary>
        /// Written piece (no piece holds it): sets the lock on the shipment table (its table name, as Shipment_Table names it), as the part's other screen managers
        /// do in theirs. The stock flags that the build's constructor read from parameters (in no part) keep their
        /// default, false: no destock is offered on sending.
        /// </summary>
        public FormShipmentManager()
        {
            LockStandard = new LockStandard(Name, "shipment");
        }
    }
}
