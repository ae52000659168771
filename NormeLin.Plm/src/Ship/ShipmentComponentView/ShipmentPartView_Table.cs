/*
 * Part view of shipment components that adds no members, and each of its constructors forwards to
 * the shared base.
 */
using NormeLin.Plm.Ship.Commons;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

namespace NormeLin.Plm.Ship.ShipmentComponentView
{
    public class ShipmentPartView_Table : ShipmentComponentView_Table
    {
        public ShipmentPartView_Table(SP_DataTable dt) : base(dt) { }
        public ShipmentPartView_Table() { }
    }
}
