/*
 * Holds the settings for a stock import link as a serializable options object built on
 * LinkOptions. Each setting is a property over a private field. Host name, port, both entry points
 * and the prefix start with fixed defaults, and the other fields take their type's default.
 * CommTypeInt is an integer view of CommType for code that works with ints, and the Vld group
 * holds the authentication, call type, bearer parsing, user, password and URL settings, typed with
 * WaEntryPointCaller's nested types.
 */
using System;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;

namespace Jalvavel.Interfaces.Solvivan.StockImport
{
    /// <summary>
    /// Implements the StockImport options.
    /// </summary>
    [Serializable]
    public class StockImportOptions : Processes.Api.Model.Link.LinkOptions
    {
        public Interfaces.Solvivan.StockCommon.CommunicationType CommType
        {
            get
            {
                return this.commType;
            }
            set
            {
                this.commType = value;
            }
        }

        /// <summary>
        /// Marked XmlIgnore so XML serialization writes the communication type only once, through
        /// CommType. Both accessors are plain casts: setting 2 stores (CommunicationType)2, and
        /// reading returns the same integer.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int CommTypeInt
        {
            get
            {
                return (int)CommType;
            }
            set
            {
                // The cast does not check the value, so an integer with no matching named
                // CommunicationType member is stored as it is.
                CommType = (StockCommon.CommunicationType)value;
            }
        }

        public string PcName
        {
            get { return this.pcName; }
            set { this.pcName = value; }
        }

        public int PcPort
        {
            get { return this.pcPort; }
            set { this.pcPort = value; }
        }

        public bool UseMaxLen
        {
            get
            {
                return this.useMaxLen;
            }
            set
            {
                this.useMaxLen = value;
            }
        }

        public bool UseMaxWdt
        {
            get
            {
                return this.useMaxWdt;
            }
            set
            {
                this.useMaxWdt = value;
            }
        }

        public bool UsePrjNameInFileName
        {
            get
            {
                return this.usePrjNameInFileName;
            }
            set
            {
                this.usePrjNameInFileName = value;
            }
        }

        public string PltPrx
        {
            get { return this.pltPrx; }
            set { this.pltPrx = value; }
        }

        /// <summary>
        /// Gets or sets the input entry point.
        /// </summary>
        public string EntryPointInp
        {
            get { return this.entryPointInp; }
            set { this.entryPointInp = value; }
        }

        /// <summary>
        /// Gets or sets the output entry point.
        /// </summary>
        public string EntryPointOut
        {
            get { return this.entryPointOut; }
            set { this.entryPointOut = value; }
        }

        public string FilePath
        {
            get
            {
                return this.filePath;
            }
            set
            {
                this.filePath = value;
            }
        }

        /// <summary>
        /// These six settings are separate from the host, port and entry point settings above.
        /// </summary>
        public WaEntryPointCaller.AuthMethod VldAuthMethod { get { return vldAuthMethod; } set { vldAuthMethod = value; } }
        public WaEntryPointCaller.CallType VldCallType { get { return vldCallType; } set { vldCallType = value; } }
        public WaEntryPointCaller.BearerParseMethod VldBearerType { get { return vldBearerType; } set { vldBearerType = value; } }
        public string VldUsr { get { return vldUsr; } set { vldUsr = value; } }
        public string VldPwd { get { return vldPwd; } set { vldPwd = value; } }
        public string VldUrl { get { return vldUrl; } set { vldUrl = value; } }

        /// <summary>
        /// With these defaults, a new instance addresses "localhost" on port 8001, uses
        /// "inputstock" as the input entry point and "outstock" as the output entry point, and uses
        /// "01" as the prefix.
        /// </summary>
        private string pcName = "localhost";
        private string entryPointInp = "inputstock";
        private string entryPointOut = "outstock";
        private int pcPort = 8001;
        private string pltPrx = "01";
        /// <summary>
        /// Has no initializer, so it starts at the default value of CommunicationType until
        /// CommType or CommTypeInt is set.
        /// </summary>
        private Interfaces.Solvivan.StockCommon.CommunicationType commType;
        private string filePath;
        private bool useMaxLen;
        private bool useMaxWdt;
        private bool usePrjNameInFileName;
        private WaEntryPointCaller.AuthMethod vldAuthMethod;
        private WaEntryPointCaller.CallType vldCallType;
        private WaEntryPointCaller.BearerParseMethod vldBearerType;
        /// <summary>
        /// The Vld strings start empty, while filePath stays null until it is assigned.
        /// </summary>
        private string vldUsr = string.Empty;
        private string vldPwd = string.Empty;
        private string vldUrl = string.Empty;
    }
}
