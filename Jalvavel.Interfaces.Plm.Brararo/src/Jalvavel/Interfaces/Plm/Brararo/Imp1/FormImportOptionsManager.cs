/*
 * Opens the import options form over an ImportOptions instance: the form's binding source edits
 * that object directly, and the unit control is disabled whenever Param.UniteDefaut is set.
 */
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Plm.Brararo.Imp1
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        private ImportOptions importOptions;

        #region Construction

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            importOptions = options;
            Form.bsOptions.DataSource = importOptions;
            Form.upImportUnit.Enabled = !ValvoNia.Base.Param.UniteDefaut;
        }

        #endregion
    }
}
