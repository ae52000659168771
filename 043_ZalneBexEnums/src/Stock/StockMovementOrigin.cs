using System.ComponentModel;

namespace ZalneBex.Enums.Stock
{
    /// <summary>
    /// The Description holds a three-letter code, so changing it alters the code shown or stored,
    /// not the member.
    /// </summary>
    public enum StockMovementOrigin
    {
        [Description("DLV")]
        Delivery,

        [Description("MAN")]
        Manual,

        [Description("NES")]
        Nesting,

        [Description("INT")]
        Internal,

        [Description("INV")]
        Inventory,

        [Description("SHP")]
        Shipment,

        [Description("PKG")]
        Package,
    }
}
