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
        /// <summary>Same as Shipment.</summary>
        Shipping = Shipment,
        /// <summary>Movement origin named by NormeLin.Base (another version); no part gives its value.</summary>
        Order = 7,
        /// <summary>Movement origin named by NormeLin.Base (another version); no part gives its value.</summary>
        Stock = 8,
        /// <summary>Movement origin named by NormeLin.Base (another version); no part gives its value.</summary>
        Transshipment = 9,
        /// <summary>Named by NormeLin.Base (another version); no part gives its value.</summary>
        OriginalInventory = 10,
        /// <summary>Named by NormeLin.Base (another version); no part gives its value.</summary>
        ExternalDocument = 11
    }
}
