/*
 * Holds the host, port, user name and password for an SAP OData service and builds the service URI
 * from them. Each value is resolved lazily: an unset field is filled from a shared metadata table
 * when UseCommon is true, or else from a built-in default. LoadIfCommon fills all four values in
 * one pass and switches UseCommon off if any entry is missing. SaveToCommon writes the current
 * values to a metadata table and switches UseCommon on.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap
{
    using System;
    using System.Linq;

    using GFE = global::ValvoNia.Base.Extensions;
    using NormeLin.Plm.MetaData;
    using NormeLin.Plm;
    public class SapConnectionOptions
    {
        /// <summary>
        /// When not null, this replaces oDataServicepath in SapODataServiceLocation; it is set only
        /// by SetAltServicePath or the copy constructors.
        /// </summary>
        protected string altODataServicepath;
        protected string oDataServicepath = "/sap/opu/odata/SAP/ZPLM_PRODUCTION_GW_SRV/";
        protected bool loadingCommons;

        protected string sapUserName;
        protected string sapPassword;
        protected string sapMachine;
        /// <summary>
        /// -1 marks the port as unset, and any negative value set later makes the getter resolve it
        /// again.
        /// </summary>
        protected int sapODataPort = -1;
        protected const string defaultSapUserName = "PLMUSER";
        protected const string defaultSapPassword = "<SAP_PASSWORD>";
        protected const string defaultSapMachine = "203.0.113.10";
        protected const int defaultSapODataPort = 8000;

        public bool UseCommon { get; set; }

        public string SapUserName
        {
            get
            {
                // If the load leaves this field null because its entry is missing, this call
                // returns null; UseCommon is then false, so the next read returns the default.
                if (sapUserName == null)
                {
                    if (UseCommon)
                        LoadIfCommon();
                    else
                        sapUserName = defaultSapUserName;
                }
                return sapUserName;
            }
            set
            {
                sapUserName = value;
            }
        }

        public string SapPassword
        {
            get
            {
                if (sapPassword == null)
                {
                    if (UseCommon)
                        LoadIfCommon();
                    else
                        sapPassword = defaultSapPassword;
                }
                return sapPassword;
            }
            set
            {
                sapPassword = value;
            }
        }

        public string SapMachine
        {
            get
            {
                if (sapMachine == null)
                {
                    if (UseCommon)
                        LoadIfCommon();
                    else
                        sapMachine = defaultSapMachine;
                }
                return sapMachine;
            }
            set
            {
                sapMachine = value;
            }
        }

        public int SapODataPort
        {
            get
            {
                // Follows the same lazy rule as the string properties, with a negative port as the
                // unset marker, so a missing entry leaves -1 for this call.
                if (sapODataPort < 0)
                {
                    if (UseCommon)
                        LoadIfCommon();
                    else
                        sapODataPort = defaultSapODataPort;
                }
                return sapODataPort;
            }
            set
            {
                sapODataPort = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public Uri SapODataServiceLocation
        {
            get
            {
                return new Uri(string.Format("http://{0}:{1}{2}", SapMachine, SapODataPort, altODataServicepath ?? oDataServicepath));
            }
        }

        public SapConnectionOptions() { }

        public SapConnectionOptions(SapConnectionOptions fromValue)
        {
            UseCommon = fromValue.UseCommon;
            // When the source uses shared values, nothing else is copied and this instance loads
            // them on first read; otherwise reading the source's getters also fills its unset
            // fields with defaults.
            if (!UseCommon)
            {
                SapUserName = fromValue.SapUserName;
                SapODataPort = fromValue.SapODataPort;
                SapPassword = fromValue.SapPassword;
                SapMachine = fromValue.SapMachine;
                altODataServicepath = fromValue.altODataServicepath;
            }
        }

        internal void LoadIfCommon()
        {
            if (this.UseCommon)
            {
                if (!loadingCommons)
                {
                    // Set before the reads so that any nested call during the load returns without
                    // doing anything.
                    loadingCommons = true;
                    var dt = MetaData_Factory.GetForTable("HOLDING_SET", new[] { Constants.SapMachineMetaName, Constants.SapODataPortMetaName, Constants.SapUserNameMetaName, Constants.SapPasswordMetaName });
                    MetaData_Row r = null;
                    // Each entry is found by its NAME column; a missing row switches UseCommon
                    // off, but the remaining entries are still read. Text values come from MDT_C
                    // and the port from MDT_N.
                    r = dt.Select(Constants.NAME + " = '" + Constants.SapMachineMetaName + "'").FirstOrDefault();
                    if (r != null)
                        this.SapMachine = r.MDT_C.ToString();
                    else
                        this.UseCommon = false;
                    r = dt.Select(Constants.NAME + " = '" + Constants.SapODataPortMetaName + "'").FirstOrDefault();
                    if (r != null)
                        this.SapODataPort = GFE.ObjectExtensions.ToInt32(r.MDT_N);
                    else
                        this.UseCommon = false;
                    r = dt.Select(Constants.NAME + " = '" + Constants.SapUserNameMetaName + "'").FirstOrDefault();
                    if (r != null)
                        this.SapUserName = r.MDT_C.ToString();
                    else
                        this.UseCommon = false;
                    r = dt.Select(Constants.NAME + " = '" + Constants.SapPasswordMetaName + "'").FirstOrDefault();
                    if (r != null)
                        this.SapPassword = r.MDT_C.ToString();
                    else
                        this.UseCommon = false;
                    loadingCommons = false;
                }
            }
        }

        internal void SaveToCommon()
        {
            var dt = MetaData_Factory.GetForTable("PPF_MACHINE", new[] { Constants.SapMachineMetaName, Constants.SapODataPortMetaName, Constants.SapUserNameMetaName, Constants.SapPasswordMetaName });
            // The getters used here may themselves load shared values or apply defaults before the
            // values are merged.
            dt.MergeMeta(Constants.SapMachineMetaName, SapMachine, "PPF_MACHINE");
            dt.MergeMeta(Constants.SapODataPortMetaName, SapODataPort, "PPF_MACHINE");
            dt.MergeMeta(Constants.SapUserNameMetaName, SapUserName, "PPF_MACHINE");
            dt.MergeMeta(Constants.SapPasswordMetaName, SapPassword, "PPF_MACHINE");
            dt.FactorySave(true);
            UseCommon = true;
        }

        internal void SetAltServicePath(string altServicePath)
        {
            // Null, empty or whitespace clears the override, so the class's own service path is
            // used again.
            if (!string.IsNullOrWhiteSpace(altServicePath))
                this.altODataServicepath = altServicePath;
            else
                this.altODataServicepath = null;
        }
    }
}
