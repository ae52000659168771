/*
 * Options for ProNest job import: the unit is taken from the global parameter when the object is
 * created, and imported files are never deleted.
 */
using Core = ValvoNia;
using ElnoRa.Link;
using ValvoNia.Base.Enums;
using System;

namespace Jalvavel.Interfaces.Pronest.JobImport
{
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        private Unite unit = Core.Base.Param.Unite;
        public Unite Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        /// <summary>
        /// The override always returns false, so no setting can enable deleting imported files.
        /// </summary>
        public override bool CanDeleteImportedFiles
        {
            get
            {
                return false;
            }
        }
    }
}
