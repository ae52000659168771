/*
 * Supplies the options dialog for this import. The base link options manager provides loading,
 * read-only mode and display, while this subclass only creates the form.
 */
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Interfaces.Alnelix.ProjectImport;

namespace Jalvavel.Interfaces.Alnelix.ProjectImport
{
    public class FormImportOptionsManager : FormLinkImportOptionsManager
    {
        #region Contructors

        public FormImportOptionsManager(ImportOptions options, bool readOnly)
            : base(options, readOnly)
        {
        }

        #endregion

        #region Methods

        #region Override Methods

        public override FormImportOptions CreateForm()
        {
            // A new form instance is created on each call.
            return new FormImportOptions();
        }

        #endregion

        #endregion
    }
}
