// Written piece (no part holds it), from its caller (053's send-to-production screen tests whether a bar's current ways hold
// the destination workstation through way.WsId): another build's workstation of a way quantity.
namespace NormeLin.Plm.Production
{
    public partial class WayQuantity
    {
        /// <summary>Another build's workstation of the way; which of the way's workstations (BradavanInt, WsCutId) it is is shown nowhere.</summary>
        public int WsId
        {
            get { throw new System.NotImplementedException("WayQuantity.WsId: which workstation of the way it names is shown nowhere"); }
        }
    }
}
