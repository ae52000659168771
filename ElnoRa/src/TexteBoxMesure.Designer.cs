namespace ElnoRa {
    partial class TexteBoxMesure {
        private System.ComponentModel.IContainer components;

        private DevComponents.DotNetBar.LabelX labelXUnite;
        private SPTextBox textBoxUnite;
        private DevComponents.DotNetBar.PanelEx panelExZone;
        private DevComponents.DotNetBar.Validator.SuperValidator superValidator;
        private DevComponents.DotNetBar.Validator.Highlighter highlighter;
        private DevComponents.DotNetBar.Validator.CustomValidator customValidator;
        private System.Windows.Forms.ErrorProvider errorProvider;

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.labelXUnite = new DevComponents.DotNetBar.LabelX();
            this.panelExZone = new DevComponents.DotNetBar.PanelEx();
            this.superValidator = new DevComponents.DotNetBar.Validator.SuperValidator();
            this.customValidator = new DevComponents.DotNetBar.Validator.CustomValidator();
            this.highlighter = new DevComponents.DotNetBar.Validator.Highlighter();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.textBoxUnite = new SPTextBox();
            this.panelExZone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // labelXUnite
            // 
            this.labelXUnite.BackColor = System.Drawing.Color.Transparent;
            this.labelXUnite.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXUnite.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelXUnite.Location = new System.Drawing.Point(190, 0);
            this.labelXUnite.MaximumSize = new System.Drawing.Size(50, 20);
            this.labelXUnite.MinimumSize = new System.Drawing.Size(0, 20);
            this.labelXUnite.Name = "labelXUnite";
            this.labelXUnite.PaddingLeft = 2;
            this.labelXUnite.Size = new System.Drawing.Size(50, 20);
            this.labelXUnite.TabIndex = 1;
            // 
            // panelExZone
            // 
            this.panelExZone.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExZone.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelExZone.Controls.Add(this.textBoxUnite);
            this.panelExZone.Controls.Add(this.labelXUnite);
            this.panelExZone.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelExZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExZone.Location = new System.Drawing.Point(0, 0);
            this.panelExZone.Name = "panelExZone";
            this.panelExZone.Size = new System.Drawing.Size(240, 20);
            this.panelExZone.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExZone.Style.BackColor1.Alpha = ((byte)(0));
            this.panelExZone.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelExZone.Style.BackColor2.Alpha = ((byte)(0));
            this.panelExZone.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelExZone.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExZone.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExZone.Style.GradientAngle = 90;
            this.panelExZone.TabIndex = 3;
            // 
            // superValidator
            // 
            this.superValidator.CancelValidatingOnControl = false;
            this.superValidator.ContainerControl = this;
            this.superValidator.Highlighter = this.highlighter;
            this.superValidator.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.superValidator.ValidationType = DevComponents.DotNetBar.Validator.eValidationType.Immediate;
            this.superValidator.SetValidator1(this.textBoxUnite, this.customValidator);
            // 
            // customValidator
            // 
            this.customValidator.Enabled = false;
            this.customValidator.HighlightColor = DevComponents.DotNetBar.Validator.eHighlightColor.Red;
            this.customValidator.ValidateValue += new DevComponents.DotNetBar.Validator.ValidateValueEventHandler(this.CustomValidator_ValidateValue);
            // 
            // highlighter
            // 
            this.highlighter.ContainerControl = this;
            this.highlighter.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // textBoxUnite
            // 
            this.textBoxUnite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxUnite.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.textBoxUnite.FocusHighlightEnabled = true;
            this.textBoxUnite.ForbiddenChar = null;
            this.textBoxUnite.Location = new System.Drawing.Point(0, 0);
            this.textBoxUnite.MandatoryField = false;
            this.textBoxUnite.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxUnite.Name = "textBoxUnite";
            this.textBoxUnite.Size = new System.Drawing.Size(190, 20);
            this.textBoxUnite.TabIndex = 2;
            this.textBoxUnite.EnabledChanged += new System.EventHandler(this.TextBoxUnite_EnabledChanged);
            this.textBoxUnite.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxUnite_KeyPress);
            this.textBoxUnite.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxUnite_KeyUp);
            this.textBoxUnite.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxUnite_KeyDown);
            this.textBoxUnite.Validated += new System.EventHandler(this.TextBoxUnite_Validated);
            // 
            // ObjetNumerique
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelExZone);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(1000, 20);
            this.MinimumSize = new System.Drawing.Size(60, 20);
            this.Name = "ObjetNumerique";
            this.Size = new System.Drawing.Size(240, 20);
            this.textBoxUnite.AllowManualBackColor = true;
            this.textBoxUnite.Border.Class = "TextBoxBorder";
            this.textBoxUnite.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelExZone.ResumeLayout(false);
            this.errorProvider.ContainerControl = this;
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
