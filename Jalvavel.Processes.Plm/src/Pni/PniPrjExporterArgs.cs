using System.Collections.Generic;
using ElnoRa;
using ValvoNia.Cad.Dstv.Export;
using Jalvavel.Pni;

namespace Jalvavel.Processes.Plm.Pni
{
    /// <summary>
    /// Encapsulates various properties (in prj.prj record) to export
    /// - for the whole selection or a single project
    /// </summary>
    public partial class PniPrjExporterArgs
    {
        /// <summary>
        /// Project ids to export one by one; starts empty, never null after construction. The list
        /// is shared, not copied, so callers may fill it in place.
        /// </summary>
        public List<int> BradavanPrjId;

        /// <summary>
        /// Target selection id
        /// </summary>
        public int SelectionId
        {
            get; set;
        }

        public string ExportFolderPath
        {
            get; set;
        }

        public string ExportFilename
        {
            get; set;
        }

        /// <summary>
        /// Output export format
        /// </summary>
        public PartExportFormat PartExportFormat
        {
            get; set;
        }

        /// <summary>
        /// Defines whether the export creates a DTSV bundle for the selection
        /// </summary>
        public bool DstvExport => PartExportFormat == PartExportFormat.DSTV;

        /// <summary>
        /// Defines what method controls to be invoked for reporting in the calling class
        /// -- in some cases the caller runs in a separate thread...
        /// </summary>
        public IMethodInvoker MethodInvoker
        {
            // Set by the caller; reporting goes through this invoker so a caller on another thread
            // can route progress to its own controls.
            get; set;
        }

        /// <summary>
        /// Gets and sets additional options if the target format is DSTV
        /// </summary>
        public DstvExportOptions DstvOptions
        {
            // Only read when the export format is DSTV; defaults to fresh options so it is never
            // null.
            get; set;
        }

        public PniPrjExporterArgs()
        {
            BradavanPrjId = new List<int>();
            // Zero means no selection is chosen.
            SelectionId = 0;
            DstvOptions = new DstvExportOptions();
        }

    }
}
