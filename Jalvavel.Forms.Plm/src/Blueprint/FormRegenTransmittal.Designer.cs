namespace Jalvavel.Forms.Plm.Blueprint
{
    public partial class FormRegenTransmittal : Forms.FormBaseDialog
    {

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRegenTransmittal));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.ptbTtlDestDir = new ElnoRa.PathTextBox();
            this.rbExportMode = new ElnoRa.RadioButtonPanel();
            this.cbExcel = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbPDF = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.rbExportMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.rbExportMode);
            this.pnlPrincipal.Controls.Add(this.ptbTtlDestDir);
            this.pnlPrincipal.Size = new System.Drawing.Size(549, 106);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 106);
            this.stateBar.Size = new System.Drawing.Size(549, 42);
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // ptbTtlDestDir
            // 
            // 
            // 
            // 
            this.ptbTtlDestDir.BackgroundStyle.Class = "TextBoxBorder";
            this.ptbTtlDestDir.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ptbTtlDestDir.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ptbTtlDestDir.Location = new System.Drawing.Point(12, 74);
            this.ptbTtlDestDir.MandatoryField = false;
            this.ptbTtlDestDir.Name = "ptbTtlDestDir";
            this.ptbTtlDestDir.ShowNewFolderButton = false;
            this.ptbTtlDestDir.Size = new System.Drawing.Size(527, 19);
            this.ptbTtlDestDir.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ptbTtlDestDir.TabIndex = 14;
            this.ptbTtlDestDir.Text = "";
            // 
            // rbExportMode
            // 
            this.rbExportMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.rbExportMode.CanvasColor = System.Drawing.SystemColors.Control;
            this.rbExportMode.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbExportMode.Controls.Add(this.cbExcel);
            this.rbExportMode.Controls.Add(this.cbPDF);
            this.rbExportMode.DisabledBackColor = System.Drawing.Color.Empty;
            this.rbExportMode.Location = new System.Drawing.Point(12, 12);
            this.rbExportMode.Name = "rbExportMode";
            this.rbExportMode.Size = new System.Drawing.Size(527, 45);
            this.rbExportMode.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.rbExportMode.Style.BackColorGradientAngle = 90;
            this.rbExportMode.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rbExportMode.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbExportMode.Style.BorderBottomWidth = 1;
            this.rbExportMode.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rbExportMode.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbExportMode.Style.BorderLeftWidth = 1;
            this.rbExportMode.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbExportMode.Style.BorderRightWidth = 1;
            this.rbExportMode.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbExportMode.Style.BorderTopWidth = 1;
            this.rbExportMode.Style.CornerDiameter = 4;
            this.rbExportMode.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.rbExportMode.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rbExportMode.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.rbExportMode.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbExportMode.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbExportMode.TabIndex = 15;
            this.rbExportMode.Text = "Export mode";
            this.rbExportMode.Value = 0;
            this.rbExportMode.ValueObject = 0;
            // 
            // cbExcel
            // 
            this.cbExcel.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbExcel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbExcel.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbExcel.Location = new System.Drawing.Point(128, -2);
            this.cbExcel.Name = "cbExcel";
            this.cbExcel.Size = new System.Drawing.Size(64, 23);
            this.cbExcel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbExcel.TabIndex = 1;
            this.cbExcel.TabStop = false;
            this.cbExcel.Text = "Excel";
            // 
            // cbPDF
            // 
            this.cbPDF.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbPDF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbPDF.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbPDF.Checked = true;
            this.cbPDF.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPDF.CheckValue = "Y";
            this.cbPDF.Location = new System.Drawing.Point(40, -2);
            this.cbPDF.Name = "cbPDF";
            this.cbPDF.Size = new System.Drawing.Size(48, 23);
            this.cbPDF.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbPDF.TabIndex = 0;
            this.cbPDF.Text = "PDF";
            // 
            // FormRegenTransmittal
            // 
            this.ClientSize = new System.Drawing.Size(549, 148);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormRegenTransmittal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Regenerate transmittal file";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.rbExportMode.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal ElnoRa.PathTextBox ptbTtlDestDir;
        internal ElnoRa.RadioButtonPanel rbExportMode;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbExcel;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbPDF;


        private System.ComponentModel.IContainer components;







    }
}
