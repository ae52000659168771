/*
 * Serializable settings for an import run: workstation name, database name, unit, DSTV options, a
 * DSTV folders string, a time-file flag and the record of the last imported part.
 */
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Dstv;
using System;

namespace Jalvavel.Interfaces.Feedback.Ixnolio.Import
{
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        public const string DefaultWorkstationName = "IXNOLIO";

        public ImportOptions() { }

        /// <summary>
        /// Read from Param.Unite once, when the instance is constructed.
        /// </summary>
        private Unite unit = Param.Unite;
        /// <summary>
        /// Null until a caller records the last import.
        /// </summary>
        private LastImportData lastPartImported = null;
        private string workstationName = DefaultWorkstationName;
        private string dataBaseName;
        private DstvOptions dstvOptions = new DstvOptions();
        private bool useTimeFile;
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        private string dstvFolders = "";

        /// <summary>
        /// Get-only, so the DstvOptions object created with these options is adjusted in place
        /// rather than replaced.
        /// </summary>
        public DstvOptions DstvOptions
        {
            get
            {
                return dstvOptions;
            }
        }

        public string DataBaseName
        {
            get { return dataBaseName; }
            set { dataBaseName = value; }
        }

        public string WorkstationName
        {
            get { return workstationName; }
            set { workstationName = value; }
        }

        public LastImportData LastPartImported
        {
            get { return lastPartImported; }
            set { lastPartImported = value; }
        }

        /// <summary>
        /// Always false for these options, whatever the base class would report.
        /// </summary>
        public override bool CanDeleteImportedFiles
        {
            get
            {
                return false;
            }
        }

        public Unite Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public bool UseTimeFile
        {
            get { return useTimeFile; }
            set { useTimeFile = value; }
        }

        public string DstvFolders
        {
            get { return dstvFolders; }
            set { dstvFolders = value; }
        }
    }
}
