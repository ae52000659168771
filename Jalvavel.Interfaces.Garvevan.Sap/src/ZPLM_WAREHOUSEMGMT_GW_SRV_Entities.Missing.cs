namespace Jalvavel.Interfaces.Garvevan.Sap
{
    using System;
    using System.Data.Services.Client;

    /// <summary>
    /// The warehouse-management gateway's service context (ZPLM_WAREHOUSEMGMT_GW_SRV, the path SapHUConnectionOptions
    /// names), as the service reference generates it. Written from its caller (SapHUHelper), which reads the service's
    /// address from it.
    /// </summary>
    public partial class ZPLM_WAREHOUSEMGMT_GW_SRV_Entities : DataServiceContext
    {
        /// <summary>A context on the service at the given address.</summary>
        public ZPLM_WAREHOUSEMGMT_GW_SRV_Entities(Uri serviceRoot)
            : base(serviceRoot)
        {
        }
    }
}
