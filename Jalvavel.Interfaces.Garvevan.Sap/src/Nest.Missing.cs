namespace Jalvavel.Interfaces.Garvevan.Sap
{
    using System.Data.Services.Client;
    using System.Data.Services.Common;

    /// <summary>A nesting of the ZIP_SRV service (service reference type), with the members its callers use.</summary>
    [EntitySet("NestSet")]
    public class Nest
    {
        /// <summary>Order number.</summary>
        public string Aufnr { get; set; }

        /// <summary>Nesting id.</summary>
        public string ZzNestingId { get; set; }

        /// <summary>The orders of the nesting.</summary>
        public DataServiceCollection<NestOdp> NestToNestOdpNav { get; set; } = new DataServiceCollection<NestOdp>(null, TrackingMode.None);
    }
}
