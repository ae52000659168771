/*
 * Wraps FormExportOptions for the export's options dialog. The constructor passes the read-only
 * flag to the base manager and binds the form to the given ExportOptions, so edits go straight
 * into that object.
 */
using System.Windows.Forms;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.VelleTor.FabjobExport
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        #region Variables

        ExportOptions options;

        #endregion Variables

        #region Constructors

        public FormExportOptionsManager(ExportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            this.options = options;
            this.Form.bsOptions.DataSource = this.options;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Only calls the base implementation; this form adds no event handlers of its own.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }

        #endregion Methods
    }
}
