using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Nomenclature.Import
{
    /// <summary>
    /// The BOM imports' options screen, which did not come with the commit; written from FormImportOptionsManager (and the
    /// Excel screen that derives from it): one tab strip (the one CadParamsHelper adds its CAD tabs to) whose general tab
    /// edits the options it is handed (unit, error management, the DSTV, DXF, STEP and Tecnometal geometry options) in a
    /// property grid, kept in step with the options' own change notices.
    /// </summary>
    public class FormImportOptions : FormBaseOptions
    {
        internal TabStrip ts;
        internal TabItem tiGeneral;
        private PropertyGrid pgOptions;

        protected BomImportOptions importOptions;

        public BomImportOptions ImportOptions
        {
            get { return importOptions; }
            set
            {
                importOptions = value;
                pgOptions.SelectedObject = value;
            }
        }

        public FormImportOptions()
        {
            ts = new TabStrip();
            ts.Dock = DockStyle.Top;
            ts.Height = 26;
            tiGeneral = new TabItem();
            tiGeneral.Text = "General";
            tiGeneral.Name = "tiGeneral";
            ts.Tabs.Add(tiGeneral);

            pgOptions = new PropertyGrid();
            pgOptions.Dock = DockStyle.Fill;
            pgOptions.ToolbarVisible = false;

            pnlPrincipal.Controls.Add(pgOptions);
            pnlPrincipal.Controls.Add(ts);
        }

        public virtual void UpdateForm()
        {
            pgOptions.Refresh();
        }

        public virtual void HandleEvents()
        {
            if (importOptions != null)
                importOptions.PropertyChanged += ImportOptionsPropertyChanged;
        }

        public virtual void UnhandleEvents()
        {
            if (importOptions != null)
                importOptions.PropertyChanged -= ImportOptionsPropertyChanged;
        }

        /// <summary>
        /// The property grid holds no field of its own that can be left wrong, so the options are always accepted.
        /// </summary>
        public virtual bool Verify() => true;

        private void ImportOptionsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateForm();
        }
    }
}
