/*
 * Defines the stock indicators. Json.NET reads and writes them through a string converter, and
 * most of them carry French display labels in Description attributes. Several later members are
 * aliases that reuse the value of an earlier member, so a value alone does not show which of its
 * names was used.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;

namespace ZalneBex.Enums.Stock
{
    /// <summary>
    /// With this converter Json.NET writes a value as its member name, such as "Orders", instead of
    /// its number, 2.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum StockIndicator
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no member.
        /// </summary>
        [Description("DA en attente")]
        PurchaseRequests = 1,

        [Description("Commandes en cours")]
        Orders = 2,

        [Description("Produits manquant")]
        MissingProducts = 3,

        [Description("Qtes disponibles")]
        InventoryQuantity = 4,

        [Description("Poids disponible")]
        InventoryWeight = 5,

        [Description("Longueur disponible")]
        InventoryLength = 6,

        [Description("Surface disponible")]
        InventorySurface = 7,

        /// <summary>
        /// Members 8 to 10 carry no Description attribute, so code that looks up a label finds none
        /// for them.
        /// </summary>
        PurchaseRequestsChangedByProduction = 8,

        PriceEnquiriesChangedByProduction = 9,

        OrdersChangedByProduction = 10,

        [Description("Sortie automatique")]
        FeedbackBarStocksInError = 11,

        [Description("Seuils")]
        StockArticlesBelowThreshold = 12,
        /// <summary>Same as PurchaseRequests.</summary>
        PurchaseRequest = PurchaseRequests,
        /// <summary>Same as Orders.</summary>
        ORDERS = Orders,
        /// <summary>Same as OrdersChangedByProduction.</summary>
        ORDERS_CHANGED_BY_PROD = OrdersChangedByProduction,
        /// <summary>Same as PriceEnquiriesChangedByProduction.</summary>
        PriceEnquiryChangedByProduction = PriceEnquiriesChangedByProduction,
        // Other-version names that Jalvavel.Logic's stock services (Services/Stock) use.
        /// <summary>Same as Orders.</summary>
        Order = Orders,
        /// <summary>Same as MissingProducts.</summary>
        MissingProduct = MissingProducts,
        /// <summary>Same as PurchaseRequestsChangedByProduction.</summary>
        PurchaseRequestChangedByProduction = PurchaseRequestsChangedByProduction,
        /// <summary>Same as OrdersChangedByProduction.</summary>
        OrderChangedByProduction = OrdersChangedByProduction
    }
}
