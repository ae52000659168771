// The column names of the shipment view (plm.VUE_Shipment_ALL) that the shipping explorer's nodes read, which no part holds.
namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Written piece (no part holds it): the columns of the rows Shipment_Factory.GetShipmentForTreeView gives.
    /// </summary>
    internal static class ShippingColumns
    {
        /// <summary>The shipment id.</summary>
        internal const string SHIPID = "SHP_ID";

        /// <summary>The shipment reference shown on its node: the shipment's name (the key FormShipment shows).</summary>
        internal const string SHIPREF = "SHP_NAM";
    }
}
