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

        /// <summary>The stock's shape characteristics.</summary>
        public DataServiceCollection<Char> StockToStockShapeNav { get; set; } = new DataServiceCollection<Char>(null, TrackingMode.None);
    }
}
