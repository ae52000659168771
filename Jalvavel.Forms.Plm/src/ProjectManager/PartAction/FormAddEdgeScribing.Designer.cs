using ValvoNia.UI;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    public class FormAddEdgeScribing : FormBaseDialog
    {

        private System.ComponentModel.IContainer components = null;

        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxBridge;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxTopFlange;
        private DevComponents.DotNetBar.LabelX lblBottomFlange;
        private DevComponents.DotNetBar.LabelX lblTopFlange;
        private DevComponents.DotNetBar.LabelX lblBridge;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxEdge;
        private DevComponents.DotNetBar.LabelX lblLength;
        private ElnoRa.TexteBoxMesure tbmLength;
        internal System.Windows.Forms.BindingSource bsEdgeScribingOptions;

        public FormAddEdgeScribing()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(
                typeof(FormAddEdgeScribing)
            );
            this.components = new System.ComponentModel.Container();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.cbxBridge = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxTopFlange = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxEdge = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblLength = new DevComponents.DotNetBar.LabelX();
            this.lblBridge = new DevComponents.DotNetBar.LabelX();
            this.lblTopFlange = new DevComponents.DotNetBar.LabelX();
            this.lblBottomFlange = new DevComponents.DotNetBar.LabelX();
            this.tbmLength = new ElnoRa.TexteBoxMesure();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.bsEdgeScribingOptions = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bsEdgeScribingOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnOk, this.btnCancel });
            this.stateBar.Location = new System.Drawing.Point(0, 146);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.cbxTopFlange);
            this.pnlPrincipal.Controls.Add(this.lblBottomFlange);
            this.pnlPrincipal.Controls.Add(this.lblBridge);
            this.pnlPrincipal.Controls.Add(this.lblTopFlange);
            this.pnlPrincipal.Controls.Add(this.cbxBridge);
            this.pnlPrincipal.Controls.Add(this.cbxEdge);
            this.pnlPrincipal.Controls.Add(this.lblLength);
            this.pnlPrincipal.Controls.Add(this.tbmLength);
            this.pnlPrincipal.Size = new System.Drawing.Size(359, 146);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart =
                DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right
                                                                                          | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;

            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Enregistrer";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            // 
            // bsEdgeScribingOptions
            // 
            this.bsEdgeScribingOptions.DataSource = typeof(Jalvavel.Processes.Plm.PartAction.Actions.EdgeScribing.EdgeScribingOptions);
            // 
            // cbxBridge
            // 
            this.cbxBridge.DataBindings.Add(
                new System.Windows.Forms.Binding(
                    "Checked",
                    this.bsEdgeScribingOptions,
                    "UseBridge",
                    true,
                    System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged
                )
            );
            this.cbxBridge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxBridge.Location = new System.Drawing.Point(143, 50);
            this.cbxBridge.Name = "cbxBridge";
            this.cbxBridge.Size = new System.Drawing.Size(13, 23);
            this.cbxBridge.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxBridge.TabIndex = 4;
            // 
            // cbxTopFlange
            // 
            this.cbxTopFlange.DataBindings.Add(
                new System.Windows.Forms.Binding(
                    "Checked",
                    this.bsEdgeScribingOptions,
                    "UseTopFlange",
                    true,
                    System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged
                )
            );
            this.cbxTopFlange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxTopFlange.Location = new System.Drawing.Point(143, 79);
            this.cbxTopFlange.Name = "cbxTopFlange";
            this.cbxTopFlange.Size = new System.Drawing.Size(13, 23);
            this.cbxTopFlange.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxTopFlange.TabIndex = 6;

            // 
            // lblBottomFlange
            // 
            this.lblBottomFlange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBottomFlange.Location = new System.Drawing.Point(23, 108);
            this.lblBottomFlange.Name = "lblBottomFlange";
            this.lblBottomFlange.Size = new System.Drawing.Size(104, 23);
            this.lblBottomFlange.TabIndex = 7;
            this.lblBottomFlange.Text = "BottomFlange";
            // 
            // lblTopFlange
            // 
            this.lblTopFlange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTopFlange.Location = new System.Drawing.Point(23, 79);
            this.lblTopFlange.Name = "lblTopFlange";
            this.lblTopFlange.Size = new System.Drawing.Size(104, 23);
            this.lblTopFlange.TabIndex = 5;
            this.lblTopFlange.Text = "TopFlange";
            // 
            // cbxEdge
            // 
            this.cbxEdge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxEdge.DataBindings.Add(
                new System.Windows.Forms.Binding(
                    "Checked",
                    this.bsEdgeScribingOptions,
                    "UseEdge",
                    true,
                    System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged
                )
            );
            this.cbxEdge.Location = new System.Drawing.Point(143, 108);
            this.cbxEdge.Name = "cbxEdge";
            this.cbxEdge.Size = new System.Drawing.Size(13, 23);
            this.cbxEdge.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxEdge.TabIndex = 8;
            // 
            // lblLength
            // 
            this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLength.Location = new System.Drawing.Point(23, 21);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(104, 23);
            this.lblLength.TabIndex = 1;
            this.lblLength.Text = "Longueur";
            // 
            // lblBridge
            // 
            this.lblBridge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBridge.Location = new System.Drawing.Point(23, 50);
            this.lblBridge.Name = "lblBridge";
            this.lblBridge.Size = new System.Drawing.Size(104, 23);
            this.lblBridge.TabIndex = 3;
            this.lblBridge.Text = "Passerelle";
            // 
            // tbmLength
            // 
            this.tbmLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmLength.Location = new System.Drawing.Point(143, 23);
            this.tbmLength.Name = "tbmLength";
            this.tbmLength.Size = new System.Drawing.Size(117, 20);
            this.tbmLength.TabIndex = 2;
            this.tbmLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmLength.TextBoxForeColor = System.Drawing.Color.Black;
            this.tbmLength.DataBindings.Add(
                new System.Windows.Forms.Binding(
                    "ValueMm",
                    this.bsEdgeScribingOptions,
                    "Length",
                    true,
                    System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged
                )
            );
            this.tbmLength.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmLength.MinimumSize = new System.Drawing.Size(60, 20);

            // 
            // FormAddEdgeScribing
            //             
            this.DoubleBuffered = true;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "FormAddEdgeScribing";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Paramétré la maquette";
            this.ClientSize = new System.Drawing.Size(359, 188);

            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsEdgeScribingOptions)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
