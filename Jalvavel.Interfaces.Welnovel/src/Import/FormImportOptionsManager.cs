/*
 * Ties a FormImportOptions form to one ImportOptions instance by pointing the form's binding
 * source at it, so the form's inputs show and edit that object's properties. The event overrides
 * add nothing beyond the base class behaviour.
 */
using System.Windows.Forms;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Welnovel.Import
{
    public sealed class FormImportOptionsManager:FormBaseOptionsManager<FormImportOptions>
    {
        #region || Fields, Properties and Constructors ||
        private ImportOptions options;
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            this.options = options;
            this.Form.bsSource.DataSource = this.options;
        }
        #endregion

        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }
 
    }
}
