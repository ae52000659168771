// FormDimensioningOptions, the viewer's dimensioning options dialog: no part holds it, so it is written from its
// manager's uses (FormDimensioningOptionManager: btnOk, dimensioningOptions).
namespace Jalvavel.Viewer
{
    public class FormDimensioningOptions : Jalvavel.Forms.FormBaseDialog
    {
        public FormDimensioningOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal ElnoRa.Graphics.Dimensioning.DimensioningOptions dimensioningOptions;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.dimensioningOptions = new ElnoRa.Graphics.Dimensioning.DimensioningOptions();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            //
            //stateBar
            //
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk});
            //
            //pnlPrincipal
            //
            this.pnlPrincipal.Controls.Add(this.dimensioningOptions);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(10);
            //
            //btnOk
            //
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            //
            //dimensioningOptions
            //
            this.dimensioningOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dimensioningOptions.Name = "dimensioningOptions";
            //
            //FormDimensioningOptions
            //
            this.ClientSize = new System.Drawing.Size(480, 420);
            this.Name = "FormDimensioningOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dimensioning";
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
