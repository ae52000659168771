/*
 * Assembly view of shipment components that adds no members, and each of its constructors forwards
 * to the shared base.
 */
using NormeLin.Plm.Ship.Commons;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Ship.ShipmentComponentView
{
    public class ShipmentAssemblyView_Table : ShipmentComponentView_Table
    {
        public ShipmentAssemblyView_Table(SP_DataTable dt) : base(dt) { }
        public ShipmentAssemblyView_Table() { }
    }
}
