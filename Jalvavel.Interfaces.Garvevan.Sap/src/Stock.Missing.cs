namespace Jalvavel.Interfaces.Garvevan.Sap
{
    using System.Data.Services.Client;
    using System.Data.Services.Common;

    /// <summary>
    /// A stock entry of the ZIP_SRV service (service reference type), with the members its callers use. Nothing reads the
    /// shape navigation's items; it is typed as the service's characteristic.
    /// </summary>
    [EntitySet("StockSet")]
    public class Stock
    {
        /// <summary>Plant.</summary>
        public string Werks { get; set; }

        /// <summary>Material (the profile class).</summary>
        public string Matnr { get; set; }

        /// <summary>The stock's characteristic key (a key of its characteristics too); the mapper keeps its first 31 characters as a comment.</summary>
        public string Chart { get; set; }

        /// <summary>The stock item's key, kept as the import key of the mapped stock.</summary>
        public string StockItemCode { get; set; }

        /// <summary>Quantity on hand, quantity reserved and quantity on order.</summary>
        public decimal StockBase { get; set; }
        public decimal StockZimp { get; set; }
        public decimal StockOda { get; set; }

        /// <summary>The stock's characteristics (length, width, diameter, thickness, comment).</summary>
        public StockToStockCharNav StockToStockCharNav { get; set; } = new StockToStockCharNav();

        /// <summary>The PLM profile and material the stock import matched the stock to (set by the import, not by the service).</summary>
        public int PrfId { get; set; }
        public int MatId { get; set; }
        public string PrfName { get; set; }
        public string MatName { get; set; }

        /// <summary>The stock's shape characteristics.</summary>
        public DataServiceCollection<Char> StockToStockShapeNav { get; set; } = new DataServiceCollection<Char>(null, TrackingMode.None);
    }
}
