using System;
using System.Xml.Serialization;
using Jalvavel.Interfaces.Solvivan.JobImport;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Pni;

namespace Jalvavel.Interfaces.Solvivan.WebApi
{
    [Serializable]
    public class PniWebApiOptions : LinkOptions
    {
        private bool sendToProduction;
        private ImportOptions jobImportOptions;
        private PartExportFormat exportFormat;
        private bool exportTooling;

        /// <summary>
        /// Integer view of ExportFormat, excluded from XML so the enum property alone is persisted;
        /// any int is cast without range checking.
        /// </summary>
        [XmlIgnore]
        public int ExportFormatInt
        {
            get { return (int)ExportFormat; }
            set { ExportFormat = (PartExportFormat)value; }
        }

        /// <summary>
        /// The format of the exported part files. Only applicable if part files are exported.<br/>
        /// See PartExportFormat enumeration.<br/>
        /// </summary>
        public PartExportFormat ExportFormat
        {
            get { return exportFormat; }
            set { exportFormat = value; }
        }

        /// <summary>
        /// If true, tooling data will also be exported. Currently this is only for step files.
        /// </summary>
        public bool ExportTooling
        {
            get { return exportTooling; }
            set { exportTooling = value; }
        }

        /// <summary>
        /// If both, production and PMD dues are not the same it is up to the user to decide if its ok to go to production
        /// or to prod. preparation first.
        /// </summary>
        public bool SendToProduction
        {
            get { return sendToProduction; }
            set { sendToProduction = value; }
        }

        /// <summary>
        /// Several import options, if enabled more build parts will be found in the selected or not selected 'building status'.<br/>
        /// This can cause, that some part will be overwritten. If this happens, the part will automatically setup a non document controlled part, as this is the most safe way to handle it.
        /// </summary>
        public ImportOptions JobImportOptions
        {
            get { return jobImportOptions; }
            set { jobImportOptions = value; }
        }

        /// <summary>
        /// If enabled, an extra web log for import will be created. Include all kind of informations, especially important if mismatches are found.<br/>
        /// This occurs e.g. if a part is deleted in Pni, but not in PMD, so this have to be solved manually.
        /// </summary>
        public bool CreateWebLog
        {
            // CreateWebLog has no field of its own and reads and writes through JobImportOptions,
            // so assigning a null JobImportOptions makes this property throw.
            get { return jobImportOptions.CreateWebLog; }
            set { jobImportOptions.CreateWebLog = value; }
        }

        /// <summary>
        /// JobImportOptions is created here so CreateWebLog can be used on a freshly constructed
        /// instance before any import options are assigned.
        /// </summary>
        public PniWebApiOptions()
        {
            jobImportOptions = new ImportOptions();
            ExportTooling = false;
        }
    }
}
