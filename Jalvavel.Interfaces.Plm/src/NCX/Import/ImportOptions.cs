/*
 * Serializable NCX import options wrapping an NcxImportOptions object, which Import passes to both
 * NcxFile.Read and ConvertToCam3D. The constructor creates a default instance, so a new
 * ImportOptions can be used right away.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Cad.NCX.Import;
using Jalvavel.Processes.Api.Model.Link;
using ElnoRa.Link;

namespace Jalvavel.Interfaces.Plm.NCX.Import
{
    [Serializable] 
    public class ImportOptions : LinkImportFilesOptions
    {
        #region Variables

        private NcxImportOptions import;

        #endregion

        #region Properties

        public override bool CanDeleteImportedFiles
        {
            get
            {
                return false;
            }
        }

        public NcxImportOptions Import

        {
            get
            {
                return import;
            }

            set
            {
                import = value;
            }
        }
        #endregion

        #region Constructeur

        public ImportOptions()
        {
            import = new NcxImportOptions();
        }
        #endregion
    }
}
