namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// The SAP client of the warehouse-management gateway (handling units), as SapHelper is that of the production gateway.
    /// Written from its built caller, the connection control's test (GetToken).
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
    }
}
