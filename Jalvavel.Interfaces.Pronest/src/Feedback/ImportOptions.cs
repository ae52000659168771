/*
 * Serializable import settings that extend the link import-file options with a file name,
 * workstation, backup directory, last-import time, unit and database name. Field initializers
 * supply the defaults.
 */
using Controls = ElnoRa;
using Core = ValvoNia;
using System;

namespace Jalvavel.Interfaces.Pronest.Feedback
{
    [Serializable]
    public class ImportOptions : Controls.Link.LinkImportFilesOptions
    {
        public const string DefaultWorkstationName = "PRONEST";

        public const string DefaultFileName = "LastPart.txt";

        /// <summary>
        /// Read from Core.Base.Param.Unite when the instance is constructed, so each new instance
        /// takes whatever unit is current then.
        /// </summary>
        private ValvoNia.Base.Enums.Unite unit = Core.Base.Param.Unite;
        /// <summary>
        /// DateTime.MinValue is earlier than any real file timestamp.
        /// </summary>
        private DateTime lastPartImported = DateTime.MinValue;
        private string fileName = DefaultFileName;
        private string workstationName = DefaultWorkstationName;
        /// <summary>
        /// Backs BackupDirectory and starts as an empty string rather than null.
        /// </summary>
        private string destinationDirectory = String.Empty;

        /// <summary>
        /// No initializer, so DataBaseName is null until assigned.
        /// </summary>
        private string dataBaseName;

        public ImportOptions() { }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public string WorkstationName
        {
            get { return workstationName; }
            set { workstationName = value; }
        }

        public string BackupDirectory
        {
            get { return destinationDirectory; }
            set { destinationDirectory = value; }
        }

        public DateTime LastPartImported
        {
            get { return lastPartImported; }
            set { lastPartImported = value; }
        }


        /// <summary>
        /// Always false, whatever the base class would otherwise allow.
        /// </summary>
        public override bool CanDeleteImportedFiles { get { return false; } }

        public Core.Base.Enums.Unite Unit { get => unit; set => unit = value; }

        public string DataBaseName { get => dataBaseName; set => dataBaseName = value; }


    }
}
