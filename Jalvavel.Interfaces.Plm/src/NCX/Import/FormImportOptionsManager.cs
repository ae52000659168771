/*
 * Options manager for the NCX import dialog; it keeps the ImportOptions passed in by
 * Import.ShowDialogOptions and forwards the read-only flag to its base manager.
 */
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Interfaces.Plm.NCX.Import
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>, SOLVEVANReadOnly
    {
        private ImportOptions options;

        #region Constructeur

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            this.options = options;
        }

        #endregion

    }
}
