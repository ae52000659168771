/*
 * Provides the export options dialog and the manager that opens it. The manager hands an
 * ExportOptions object to the form's bsOptions binding source as its data source.
 */
namespace Jalvavel.Interfaces.Plm.Kiss
{
    public class FormExportOptions : Jalvavel.Forms.Data.Link.FormBaseExportOptions
    {
        System.ComponentModel.IContainer components;
        public System.Windows.Forms.BindingSource bsOptions;

        public FormExportOptions()
        {
            InitializeComponent();
        }

        #region Componentes
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the container, and with it bsOptions, which was
            // created inside it; the finalizer path leaves them alone.
            if (disposing)
                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 239);
            this.stateBar.Size = new System.Drawing.Size(304, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Size = new System.Drawing.Size(304, 239);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // Form
            // 
            this.ClientSize = new System.Drawing.Size(304, 281);
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
    public class FormExportOptionsManager : Jalvavel.Forms.Data.Link.FormBaseOptionsManager<FormExportOptions>
    {
        ExportOptions options = null;

        public FormExportOptionsManager(ExportOptions options, bool readOnly)
            : base(readOnly)
        {
            this.options = options;
            // Form must already exist when this runs, because the base constructor runs first;
            // readOnly is passed on only to the base.
            this.Form.bsOptions.DataSource = this.options;
        }
    }
}
