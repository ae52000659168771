using System;

namespace ZalneBex.Enums.Stock
{
    /// <summary>
    /// All is 0x3F, the OR of the six single bits; adding a bit requires updating All.
    /// StockArticleWithPlateOffcut is 0x1 | 0x20.
    /// </summary>
    [Flags]
    public enum TrackingExpandMode
    {
        None = 0x0,

        StockArticle = 0x1,

        Certificate = 0x2,

        Heats = 0x4,

        Delivery = 0x8,

        IsLinkedToNST = 0x10,

        PlateOffcut = 0x20,

        All = 0x3F,
        StockArticleWithPlateOffcut = 0x21,
        /// <summary>Same as None (the spelling Jalvavel.Logic's stock services use).</summary>
        NONE = None,
        /// <summary>Same as Certificate (the spelling Jalvavel.Logic's stock services use).</summary>
        CERTIFICATE = Certificate,
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        Basic = 64,
        Product = 128,
        /// <summary>Same as Heats.</summary>
        Heat = Heats,
        LinkToNST = 512,
        /// <summary>Same as StockArticle.</summary>
        STOCK_ARTICLE = StockArticle,
        SUPPLIER = 2048,
        OrdersAndFilePathsAndSupplierDelId = 4096,
        BasicInfo = 8192,
        Location = 16384
    }
}
