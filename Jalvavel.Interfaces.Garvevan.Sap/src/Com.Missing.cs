namespace Jalvavel.Interfaces.Garvevan.Sap
{
    using System.Data.Services.Client;
    using System.Data.Services.Common;

    /// <summary>A component of a production order (ZIP_SRV service reference type), with the members its callers use.</summary>
    [EntitySet("ComSet")]
    public class Com
    {
        /// <summary>Order number.</summary>
        public string Aufnr { get; set; }

        /// <summary>Material.</summary>
        public string Matnr { get; set; }

        /// <summary>Required quantity.</summary>
        public decimal Bdmng { get; set; }

        /// <summary>Unit.</summary>
        public string Meins { get; set; }

        /// <summary>Plant.</summary>
        public string Werks { get; set; }

        /// <summary>The component's characteristics.</summary>
        public DataServiceCollection<Char> ComToComCharNav { get; set; } = new DataServiceCollection<Char>(null, TrackingMode.None);
    }
}
