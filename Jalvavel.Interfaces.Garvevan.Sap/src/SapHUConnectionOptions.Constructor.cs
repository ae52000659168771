/*
 * Reuses the base SAP connection options with a different OData service path, which the
 * constructor sets.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap
{
    using GFE = global::ValvoNia.Base.Extensions;
    public class SapHUConnectionOptions : SapConnectionOptions
    {
        public SapHUConnectionOptions()
        {
            oDataServicepath = "/sap/opu/odata/sap/ZPLM_WAREHOUSEMGMT_GW_SRV/";
        }

        public SapHUConnectionOptions(SapHUConnectionOptions fromValue)
            : this()
        {
            // Unlike the base copy constructor, this copies every value even when UseCommon is
            // true, so the source's getters may load or default them first.
            this.UseCommon = fromValue.UseCommon;
            this.SapMachine = fromValue.SapMachine;
            this.SapODataPort = fromValue.SapODataPort;
            this.SapUserName = fromValue.SapUserName;
            this.SapPassword = fromValue.SapPassword;
            this.altODataServicepath = fromValue.altODataServicepath;
        }
    }
}
