/*
 * Ties one ExportOptions instance to the export options form. The constructor stores the options,
 * sets the three text boxes to the smallest font mode and keeps the path box disabled. It then
 * points the binding source at the options, so the Bloc and Cast boxes read and write that
 * instance directly.
 */
using ValvoNia.UI;
using NormeLin;
using Jalvavel.Forms;
using Jalvavel.Processes.Api.Model.Link;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.WA.Handling.Export
{
    public class FormExportOptionsManager : Jalvavel.Forms.Data.Link.FormBaseOptionsManager<FormExportOptions>
    {
        #region FIELDS
        private ExportOptions currentOptions;
        #endregion

        #region CONSTRUCTORS
        public FormExportOptionsManager(ExportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            this.currentOptions = options;

            this.Form.tbBloc.FontManager.Mode = FontSizeMode.Smallest;
            this.Form.tbCast.FontManager.Mode = FontSizeMode.Smallest;
            this.Form.tbExportPath2.FontManager.Mode = FontSizeMode.Smallest;
            // The designer already disables and hides this box, so the path cannot be edited
            // through this form.
            this.Form.tbExportPath2.Enabled = false;
            

            // This is done last, replacing the designer's type-only data source with the actual
            // options object.
            this.Form.bsOptions.DataSource = this.currentOptions;

        }
        #endregion

        #region OVERLOADING METHODS
        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }
        #endregion
    }
}
