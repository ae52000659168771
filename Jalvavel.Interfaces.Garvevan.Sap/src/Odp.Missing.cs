namespace Jalvavel.Interfaces.Garvevan.Sap
{
    using System.Data.Services.Client;
    using System.Data.Services.Common;

    /// <summary>
    /// A production order of the ZIP_SRV service (service reference type), with the members its callers use; the
    /// 2018-06-15 reference (Sap20180615.Odp) gives the types.
    /// </summary>
    [EntitySet("OdpSet")]
    [DataServiceKey("Aufnr")]
    public class Odp
    {
        /// <summary>Order number.</summary>
        public string Aufnr { get; set; }

        /// <summary>Plant.</summary>
        public string Werks { get; set; }

        /// <summary>Order type.</summary>
        public string Auart { get; set; }

        /// <summary>Material the order makes.</summary>
        public string Plnbez { get; set; }

        /// <summary>Planned end date.</summary>
        public string Gltrp { get; set; }

        /// <summary>Sales order.</summary>
        public string Kdauf { get; set; }

        /// <summary>Sales order item.</summary>
        public string Kdpos { get; set; }

        /// <summary>Nesting id (order number and bar).</summary>
        public string ZzNestingId { get; set; }

        /// <summary>Order date.</summary>
        public string Audat { get; set; }

        /// <summary>Status text.</summary>
        public string Sttxt { get; set; }

        /// <summary>Order quantity.</summary>
        public decimal Gamng { get; set; }

        /// <summary>Sales quantity.</summary>
        public decimal Kwmeng { get; set; }

        /// <summary>Last change (SAP timestamp).</summary>
        public string ChangedTimestamp { get; set; }

        /// <summary>Order model (the mapper takes only orders without one).</summary>
        public string ZzOdpModel { get; set; }

        /// <summary>Customer number.</summary>
        public string Kunnr { get; set; }

        /// <summary>Customer name.</summary>
        public string Name1 { get; set; }

        /// <summary>Mark of the part the order makes.</summary>
        public string PartMark { get; set; }

        /// <summary>Description of the part the order makes.</summary>
        public string PartDescription { get; set; }

        /// <summary>Id of this order in the order tree.</summary>
        public string ObjectId { get; set; }

        /// <summary>Id of the parent order (an order's children carry its ObjectId here).</summary>
        public string ParentId { get; set; }

        /// <summary>The order's characteristics.</summary>
        public DataServiceCollection<Char> OdpToCharNav { get; set; } = new DataServiceCollection<Char>(null, TrackingMode.None);

        /// <summary>The order's operations.</summary>
        public DataServiceCollection<Ope> OdpToOpeNav { get; set; } = new DataServiceCollection<Ope>(null, TrackingMode.None);

        /// <summary>The order's components.</summary>
        public DataServiceCollection<Com> OdpToComNav { get; set; } = new DataServiceCollection<Com>(null, TrackingMode.None);

        /// <summary>The order's confirmations.</summary>
        public DataServiceCollection<OpeCnf> OdpToOpeCnfNav { get; set; } = new DataServiceCollection<OpeCnf>(null, TrackingMode.None);
    }
}
