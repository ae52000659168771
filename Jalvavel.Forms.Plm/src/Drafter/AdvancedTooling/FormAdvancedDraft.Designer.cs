using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Drafter.AdvancedTooling
{
    public class FormAdvancedDraft : FormBaseDialog
    {
        private System.ComponentModel.IContainer components = null;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal ElnoRa.Data.Alridex.Drafter.GeometryEditor geometryEditor;
        public FormAdvancedDraft()
        {
            InitializeComponent();
            this.Text =ValvoNia.Base.Traduction.TradWord(global::aps.aicm(188318));
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing )
            {
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvancedDraft));
            this.geometryEditor = new ElnoRa.Data.Alridex.Drafter.GeometryEditor();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(geometryEditor);
            this.pnlPrincipal.Size = new System.Drawing.Size(728, 514);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Size = new System.Drawing.Size(728, 42);
            this.stateBar.Location = new System.Drawing.Point(0, 514);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = global::aps.aicm(187676);
            // 
            // geometryEditor
            // 
            this.geometryEditor.Size = new System.Drawing.Size(728, 514);
            this.geometryEditor.TabIndex = 0;
            this.geometryEditor.Unite =ValvoNia.Base.Enums.Unite.Mm;
            this.geometryEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.geometryEditor.ExcludedChamfers = null;
            this.geometryEditor.Location = new System.Drawing.Point(0, 0);
            this.geometryEditor.Name = global::aps.aicm(188123);
            this.geometryEditor.SelectedCurveIndex = (System.Collections.Generic.List<int>)resources.GetObject(global::aps.aicm(187698));
            this.geometryEditor.ShowChamferEditor = false;
            
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = global::aps.aicm(188114);
            this.btnOk.Text = global::aps.aicm(188120);
            // 
            // FormAdvancedDraft
            // 
            this.ClientSize = new System.Drawing.Size(728, 556);
            this.DoubleBuffered = true;
            this.HelpId = 255;
            this.Name = global::aps.aicm(187774);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = global::aps.aicm(187728);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
