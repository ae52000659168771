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
        ExternalDocument = 11,
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        Production = 12,
        Reception = 13,
        Packing = 14,
        Cancel = 15,
        Automatic = 16,
        StockInventory = 17,
        Move = 18,
        ProjectReturn = 19,
        Optimisation = 20,
        ComputationNoPlateOffcut = 21,
        // A movement made by the movement generator (Jalvavel.Logic's StockMovementRepository, another version); own value (chosen).
        MOVEMENT_GENERATOR = 40,
        // A movement made for a packaging list (Jalvavel.Logic's ShipmentService, another version); own value (chosen).
        PackagingList = 41,
        // Other-version members that Jalvavel.Logic's import/export data services name; own values (chosen).
        WebService = 42,
        // A set's movements and a recovery's (053's stock movement view model tells their origin; another version); own values (chosen).
        Set = 43,
        Recover = 44,
        // An input that created its tracking (053's stock movements screen prints the labels of these; another version); own value (chosen).
        TrackingCreation = 45
    }
}
