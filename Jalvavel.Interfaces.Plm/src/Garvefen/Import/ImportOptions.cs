/*
 * Import settings over LinkImportFilesOptions: DSTV options created at construction, a unit from
 * the global default, and imported files never deleted.
 */
using ElnoRa.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Dstv;

namespace Jalvavel.Interfaces.Plm.Garvefen.Import
{
    public class ImportOptions : LinkImportFilesOptions
    {
        private DstvOptions dstv;
        public DstvOptions Dstv { get => dstv; set => dstv = value; }
        public override bool CanDeleteImportedFiles => false;
        public Unite Unit { get => unit; set => unit = value; }
        /// <summary>
        /// Copied when each instance is constructed, so later changes to Param.Unite leave existing
        /// options unchanged.
        /// </summary>
        private Unite unit = ValvoNia.Base.Param.Unite;
        public ImportOptions()
        {
            dstv = new DstvOptions();
        }
    }
}
