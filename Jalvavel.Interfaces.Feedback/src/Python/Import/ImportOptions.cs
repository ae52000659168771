/*
 * Holds the serializable settings of the Python import. These are the workstation name, an
 * optional database for raw records, the jobs folder, the unit, and the timestamp of the last raw
 * record imported. The import reads LastPartImported before a run and sets it afterwards.
 */
using ElnoRa.Link;
using System;

namespace Jalvavel.Interfaces.Feedback.Python.Import
{
    [Serializable]
    public class ImportOptions: LinkImportFilesOptions
    {
        public const string DefaultWorkstationName = "PYTHON";
        /// <summary>
        /// Nom de la base de données à utiliser pour écrire dans la table de feedback
        /// </summary>
        private string dataBaseName;
        public string DataBaseName {
            get => dataBaseName;
            set => dataBaseName = value; }

        /// <summary>
        /// Taken from Param.Unite each time an instance is built; the import may overwrite it again
        /// when Param.UniteDefaut is set.
        /// </summary>
        private ValvoNia.Base.Enums.Unite unit = ValvoNia.Base.Param.Unite;

        /// <summary>
        /// Stays at MinValue until a run stores a raw record's TimeStamp.
        /// </summary>
        private DateTime lastPartImported = DateTime.MinValue;
        private string jobsFolder;
        /// <summary>
        /// Nom de la CNC associé au profileur
        /// </summary>
        public string WorkstationName {
            get
            {
                return workstationName;
            }
            set
            {                
                workstationName = value;
            }
        }

        /// <summary>
        /// Defaults to "PYTHON", so a new options object passes the import's non-empty workstation
        /// check.
        /// </summary>
        private string workstationName = "PYTHON";
               
        public DateTime LastPartImported
        {
            get
            {
                return lastPartImported;
            }
            set
            {
                lastPartImported = value;
            }
        }

        /// <summary>
        /// Always false for this import, whatever the base class allows.
        /// </summary>
        public override bool CanDeleteImportedFiles
        {
            get
            {
                return false;
            }
        }

        public ValvoNia.Base.Enums.Unite Unit
        {
            get
            {
                return unit;
            }
            set
            {
                unit = value;
            }
        }

        public string JobsFolder {
            get => jobsFolder;
            set => jobsFolder = value;
        }
    }
}
