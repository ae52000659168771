/*
 * Binds an ImportOptions instance to the import options form. The constructor passes the options'
 * ConnectionOptions to the SAP connection control and makes the options the binding source, so the
 * bound controls edit that object. Load then opens the form on the main options tab.
 */
using System.Windows.Forms;
using NormeLin;
using NormeLin.Base;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes;

namespace Jalvavel.Interfaces.Garvevan.Sap.OdPImport
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        private ImportOptions importOptions;

        #region " Protected Methods Overriden"

        public override void Load()
        {
            base.Load();

            // The designer sets SelectedTabIndex to 1, the SAP connection tab, so this switches
            // the form to the main options panel once the base load has run.
            this.Form.superTabControl1.SelectedPanel = Form.stcpMain;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.rbpMode.PropertyChanged += this.RbpModePropertyChanged;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.rbpMode.PropertyChanged -= this.RbpModePropertyChanged;
        }

        #endregion

        #region " Private Methods"

        void RbpModePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
            }
        }

        #endregion

        #region " Constructors"

        public FormImportOptionsManager(ImportOptions importOptions, bool isReadOnly) :
            base(isReadOnly)
        {
            this.importOptions = importOptions;
            this.Form.sapConnectionOptionsControl.Options = this.importOptions.ConnectionOptions;
            // This replaces the designer's typeof(ImportOptions) schema, so tbDivision's Division
            // binding and rbpMode's IsMaster bindings write into this instance as each property
            // changes.
            this.Form.bsOptions.DataSource = importOptions;

        }

        #endregion

    }
}
