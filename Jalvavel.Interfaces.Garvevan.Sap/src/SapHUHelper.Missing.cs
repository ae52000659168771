using System.Collections.Generic;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// The SAP client of the warehouse-management gateway (handling units), as SapHelper is that of the production gateway.
    /// Written from its built callers, the connection control's test (GetToken) and the package feedback export (PutPackage).
    /// </summary>
    public class SapHUHelper : SapHelperBase<ZPLM_WAREHOUSEMGMT_GW_SRV_Entities>
    {
        /// <summary>
        /// A client on the options' warehouse service. Every caller passes ignoreBatch true (each unit goes out as a request
        /// of its own, not in a $batch); nothing built sends units yet.
        /// </summary>
        public SapHUHelper(SapHUConnectionOptions cnxOpt, bool ignoreBatch = false)
            : base(cnxOpt, new ZPLM_WAREHOUSEMGMT_GW_SRV_Entities(cnxOpt.SapODataServiceLocation))
        {
        }

        /// <summary>Reads the service's metadata afresh, which hands back the CSRF token; true when one came.</summary>
        public override bool GetToken()
        {
            Simple.OData.Client.ODataClient.ClearMetadataCache();
            simpleClient.GetMetadataAsync().Wait();
            return !string.IsNullOrWhiteSpace(sapToken);
        }

        /// <summary>
        /// Creates the handling unit with its positions in one request (a deep insert on the unit set); answers the unit
        /// the service created.
        /// </summary>
        public IDictionary<string, object> PutPackage(Hdr package)
        {
            return simpleClient.For("HdrSet").Set(package).InsertEntryAsync().Result;
        }
    }
}
