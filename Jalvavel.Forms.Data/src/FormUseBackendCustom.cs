/*
 * Lays out a server-instance chooser: radio-style checkboxes beside an IP input and a name box, a
 * read-only address field below them, and OK and Cancel buttons added to the inherited state bar.
 * The IP option starts checked.
 */
namespace Jalvavel.Forms.Data {
    #region
    
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ElnoRa;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    #endregion

    /// <summary>
    /// Layout-only dialog. The behaviour is wired by FormUseBackendCustomManager, which is why the
    /// controls are internal rather than private.
    /// </summary>
    public class FormUseBackendCustom : FormBaseDialog {

        #region Constructors and Destructors

        public FormUseBackendCustom() {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Frees the designer container only on explicit disposal, not during finalization, before
        /// the base dialog cleans up.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (this.components != null) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout stays suspended and the IP input stays in initialization mode until every
        /// property is set, so all positions apply in one pass.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormUseBackendCustom));
            this.btnOk = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.tbIp = new SpIpAddressInput();
            this.lblIP = new LabelX();
            this.lblUrl = new LabelX();
            this.spTextBox1 = new SPTextBox();
            this.chbIp = new CheckBoxX();
            this.checkBoxX1 = new CheckBoxX();
            this.tbName = new TextBoxX();
            this.lblName = new LabelX();
            ((ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((ISupportInitialize)(this.tbIp)).BeginInit();
            this.SuspendLayout();

            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new BaseItem[] {
                this.btnOk,
                this.btnCancel});
            this.stateBar.Location = new Point(0, 133);
            this.stateBar.Size = new Size(497, 42);

            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.lblName);
            this.pnlPrincipal.Controls.Add(this.tbName);
            this.pnlPrincipal.Controls.Add(this.checkBoxX1);
            this.pnlPrincipal.Controls.Add(this.chbIp);
            this.pnlPrincipal.Controls.Add(this.spTextBox1);
            this.pnlPrincipal.Controls.Add(this.lblUrl);
            this.pnlPrincipal.Controls.Add(this.lblIP);
            this.pnlPrincipal.Controls.Add(this.tbIp);
            this.pnlPrincipal.Size = new Size(497, 133);
            this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;

            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";

            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";

            // 
            // tbIp
            // 
            this.tbIp.BackgroundStyle.Class = "DateTimeInputBackground";
            this.tbIp.BackgroundStyle.CornerType = eCornerType.Square;
            this.tbIp.ButtonClear.Visible = true;
            this.tbIp.ButtonFreeText.Shortcut = eShortcut.F2;
            this.tbIp.ButtonFreeText.Visible = true;
            this.tbIp.Location = new Point(115, 22);
            this.tbIp.Name = "tbIp";
            this.tbIp.Size = new Size(151, 20);
            this.tbIp.Style = eDotNetBarStyle.StyleManagerControlled;
            this.tbIp.TabIndex = 0;

            // 
            // lblIP
            // 
            this.lblIP.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblIP.Location = new Point(34, 22);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new Size(32, 23);
            this.lblIP.TabIndex = 1;
            this.lblIP.Text = "IP";

            // 
            // lblUrl
            // 
            this.lblUrl.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblUrl.Location = new Point(34, 90);
            this.lblUrl.Name = "act";
            this.lblUrl.Size = new Size(32, 23);
            this.lblUrl.TabIndex = 2;
            this.lblUrl.Text = "Url";

            // 
            // spTextBox1
            // 
            this.spTextBox1.Border.Class = "DateTimeInputBackground";
            this.spTextBox1.Border.CornerType = eCornerType.Square;
            this.spTextBox1.DisabledBackColor = Color.White;
            this.spTextBox1.FocusHighlightColor = SystemColors.Control;
            this.spTextBox1.FocusHighlightEnabled = true;
            this.spTextBox1.Font = new Font("Trebuchet MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.spTextBox1.Location = new Point(115, 93);
            this.spTextBox1.Name = "spTextBox1";
            this.spTextBox1.PreventEnterBeep = true;
            this.spTextBox1.ReadOnly = true;
            this.spTextBox1.Size = new Size(334, 20);
            this.spTextBox1.TabIndex = 3;

            // 
            // chbIp
            // 
            this.chbIp.BackgroundStyle.CornerType = eCornerType.Square;
            this.chbIp.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.chbIp.Checked = true;
            this.chbIp.CheckState = CheckState.Checked;
            this.chbIp.CheckValue = "True";
            this.chbIp.Location = new Point(95, 20);
            this.chbIp.Name = "chbIp";
            this.chbIp.Size = new Size(15, 23);
            this.chbIp.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chbIp.TabIndex = 4;

            // 
            // checkBoxX1
            // 
            this.checkBoxX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBoxX1.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBoxX1.Location = new Point(95, 47);
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Size = new Size(15, 23);
            this.checkBoxX1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX1.TabIndex = 5;

            // 
            // tbName
            // 
            this.tbName.Border.Class = "DateTimeInputBackground";
            this.tbName.Border.CornerType = eCornerType.Square;
            this.tbName.DisabledBackColor = Color.White;
            this.tbName.ForeColor = Color.Black;
            this.tbName.Location = new Point(115, 50);
            this.tbName.Name = "tbName";
            this.tbName.PreventEnterBeep = true;
            this.tbName.Size = new Size(151, 20);
            this.tbName.BackColor = Color.White;
            this.tbName.TabIndex = 7;

            // 
            // lblName
            // 
            this.lblName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblName.Location = new Point(34, 47);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(32, 23);
            this.lblName.TabIndex = 8;
            this.lblName.Text = "Nom";

            // 
            // FormUseBackendCustom
            // 
            this.ClientSize = new Size(497, 175);
            this.DoubleBuffered = true;
            this.Name = "FormUseBackendCustom";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Choisir une instance du serveur";

            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((ISupportInitialize)(this.tbIp)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Fields

        private IContainer components;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        internal ElnoRa.SpIpAddressInput tbIp;
        /// <summary>
        /// Read-only display of the formatted service address; the manager overwrites it on every
        /// host change.
        /// </summary>
        internal ElnoRa.SPTextBox spTextBox1;
        private LabelX lblUrl;
        internal LabelX lblIP;
        internal TextBoxX tbName;
        internal CheckBoxX checkBoxX1;
        /// <summary>
        /// The default-checked radio beside the IP input. checkBoxX1 is its counterpart beside
        /// tbName.
        /// </summary>
        internal CheckBoxX chbIp;
        internal LabelX lblName;

        #endregion
    }
}
