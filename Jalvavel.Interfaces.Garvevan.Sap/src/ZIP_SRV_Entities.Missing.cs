namespace Jalvavel.Interfaces.Garvevan.Sap
{
    using System;
    using System.Data.Services.Client;

    /// <summary>
    /// The production gateway's service context (ZIP_SRV), as the service reference generates it: the entity sets the SAP
    /// helper reads. Written from its callers (SapHelper); the entity types are those of this folder.
    /// </summary>
    public partial class ZIP_SRV_Entities : DataServiceContext
    {
        /// <summary>A context on the service at the given address.</summary>
        public ZIP_SRV_Entities(Uri serviceRoot)
            : base(serviceRoot)
        {
            // The service names its types in the ZIP_SRV schema.
            this.ResolveName = type => "ZIP_SRV." + type.Name;
        }

        /// <summary>Production orders.</summary>
        public DataServiceQuery<Odp> OdpSet => this.CreateQuery<Odp>("OdpSet");

        /// <summary>Order components.</summary>
        public DataServiceQuery<Com> ComSet => this.CreateQuery<Com>("ComSet");

        /// <summary>Nestings.</summary>
        public DataServiceQuery<Nest> NestSet => this.CreateQuery<Nest>("NestSet");

        /// <summary>Stock.</summary>
        public DataServiceQuery<Stock> StockSet => this.CreateQuery<Stock>("StockSet");
    }
}
