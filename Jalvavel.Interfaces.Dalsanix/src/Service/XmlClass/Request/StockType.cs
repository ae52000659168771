#region Using Directives

using System;
using System.Xml.Serialization;

#endregion

namespace Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Request
{
    /// <remarks/>
    [Serializable]
    public enum StockType
    {
        /// <remarks/>
        [XmlEnum(Name = "STOCK-LIBRE")]
        FreeStock = 0,

        /// <remarks/>
        [XmlEnum(Name = "STOCK-AFFAIRE")]
        ProjectStock = 1,

        /// <remarks/>
        [XmlEnum(Name = "STOCK-CDE-LIBRE")]
        PurchaseStock = 2,

        /// <remarks/>
        [XmlEnum(Name = "STOCK-CDE-AFFAIRE")]
        ProjectPurchaseStock = 3,
    }
}
