/*
 * Holds the settings for sending a fabrication job to Solvivan: the communication type with host,
 * port and entry point, a file path, the web-call authentication fields, and the part export
 * format with its DSTV sub-options. The whole instance is serialized to XML. The two integer views
 * of enum properties are excluded, so only the enum values are stored. The constructor sets the
 * export defaults. JobExport copies the format, unit, tooling, preview, Note2BarName and DSTV
 * values into its job arguments and uses CommType to decide whether a transfer follows.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Drawing.Design;
using System.Xml.Serialization;
using Jalvavel.Interfaces.Solvivan.StockCommon;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Api.Model.Link;
using ElnoRa.Link;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;
using ValvoNia.Cad.Dstv.Export;
using Jalvavel.Pni;

namespace Jalvavel.Interfaces.Solvivan.JobExport
{
    [Serializable]
    public class ExportOptions : LinkOptions
    {
        #region Members

        /// <summary>
        /// Left at the enum's zero value until set; any value other than File makes JobExport
        /// switch off saving the PNI file and then attempt a transfer.
        /// </summary>
        private CommunicationType commType;
        /// <summary>
        /// The default host name, entry point name and port are used as given unless a caller
        /// assigns other values.
        /// </summary>
        private string pcName = "SPSRV75";
        private string entryPointOut = "SendExternSolvivan";
        private int pcPort = 8001;
        private string filePath;
        private bool usePrjNameInFileName;

        /// <summary>
        /// The web-call user, password and URL start as empty strings rather than null, while the
        /// three WaEntryPointCaller enum settings below start at each enum's zero value.
        /// </summary>
        private string vldUsr = string.Empty;
        private string vldPwd = string.Empty;
        private string vldUrl = string.Empty;
        private WaEntryPointCaller.AuthMethod vldAuthMethod;
        private WaEntryPointCaller.CallType vldCallType;
        private WaEntryPointCaller.BearerParseMethod vldBearerType;

        #endregion
        #region Properties

        public CommunicationType CommType
        {
            get { return this.commType; }
            set { this.commType = value; }
        }

        /// <summary>
        /// Integer view of CommType, excluded from XML so the value is stored once, through the
        /// enum property; the cast accepts any integer, even one with no matching enum member.
        /// </summary>
        [XmlIgnore]
        public int CommTypeInt
        {
            get { return (int)CommType; }
            set { CommType = (CommunicationType)value; }
        }
        
        public string PcName
        {
            get { return pcName; }
            set { pcName = value; }
        }
        public int PcPort
        {
            get { return pcPort; }
            set { pcPort = value; }
        }
        public bool UsePrjNameInFileName
        {
            get { return usePrjNameInFileName; }
            set { usePrjNameInFileName = value; }
        }


        public string EntryPointOut
        {
            get { return entryPointOut; }
            set { entryPointOut = value; }
        }

        public string FilePath
        {
            get { return this.filePath; }
            set { this.filePath = value; }
        }

        /* plm authentification members */
        public WaEntryPointCaller.AuthMethod VldAuthMethod
        {
            get { return this.vldAuthMethod; }
            set { this.vldAuthMethod = value; }
        }
        public WaEntryPointCaller.CallType VldCallType
        {
            get { return this.vldCallType; }
            set { this.vldCallType = value; }
        }
        public WaEntryPointCaller.BearerParseMethod VldBearerType
        {
            get { return this.vldBearerType; }
            set { this.vldBearerType = value; }
        }
        public string VldUsr
        {
            get { return this.vldUsr; }
            set { this.vldUsr = value; }
        }
        public string VldPwd
        {
            get { return this.vldPwd; }
            set { this.vldPwd = value; }
        }
        public string VldUrl
        {
            get { return this.vldUrl; }
            set { this.vldUrl = value; }
        }
        /* plm authentification members */
        #endregion


        [XmlIgnore]
        public int ExportFormatInt
        {
            // Same integer view as CommTypeInt, for ExportFormat; it is not serialized, and the
            // cast accepts any integer.
            get { return (int)ExportFormat; }
            set { ExportFormat = (PartExportFormat)value; }
        }
        /// <summary>
        /// Dxf is set both here and again in the constructor.
        /// </summary>
        private PartExportFormat exportFormat = PartExportFormat.Dxf;
        public PartExportFormat ExportFormat
        {
            get { return this.exportFormat; }
            set { this.exportFormat = value; }
        }
        private bool withPreview;
        public bool WithPreview 
        {
            get { return withPreview; }
            set { withPreview = value; }
        }
        private bool exportTooling;
        public bool ExportTooling
        {
            get { return exportTooling; }
            set { exportTooling = value; }
        }
        private bool entityUnit;
        public bool EntityUnit
        {
            get { return entityUnit; }
            set { entityUnit = value; }
        }
        private bool note2BarName = true;
        public bool Note2BarName
        {
            get { return note2BarName; }
            set { note2BarName = value; }
        }
        private DstvExportOptions dstvOptions;
        public DstvExportOptions DstvOptions
        {
            get { return dstvOptions; }
            set { dstvOptions = value; }
        }
        /// <summary>
        /// XML serialization looks for a ShouldSerialize method named after a property; returning
        /// true makes DstvOptions be written on every save.
        /// </summary>
        public bool ShouldSerializeDstvOptions()
        {
            return true;
        }
        #region Ctor

        /// <summary>
        /// Sets the export defaults: Dxf format, a new DstvExportOptions so DstvOptions is not null
        /// right after construction, entity units on, tooling export off and Note2BarName on;
        /// WithPreview and UsePrjNameInFileName stay false.
        /// </summary>
        public ExportOptions()
        {
            this.ExportFormat = PartExportFormat.Dxf;
            this.DstvOptions = new DstvExportOptions();
            this.EntityUnit = true;
            this.ExportTooling = false;
            this.Note2BarName = true;
        }

        #endregion
    }
}
