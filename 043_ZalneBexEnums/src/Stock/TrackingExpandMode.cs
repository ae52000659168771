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
        StockArticleWithPlateOffcut = 0x21
    }
}
