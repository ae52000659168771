/*
 * Designer layout for a password dialog derived from FormBaseDialog: a password box with a custom
 * button, a confirmation box, both masked at start, and OK and Cancel items placed on the
 * inherited stateBar. The boxes and buttons are internal so that FormServiceCustomInstallManager
 * can read the text and attach events.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;
using System.Drawing;

namespace Jalvavel.Forms.Data {
    public class FormServiceCustomInstall : Jalvavel.Forms.FormBaseDialog {

        #region Constructeur
        public FormServiceCustomInstall() {
            InitializeComponent();
        }
        #endregion Constructeur

        #region Méthodes protégées
        /// <summary>
        /// Disposes the designer components only on an explicit Dispose, not from a finalizer, and
        /// then lets the base dialog release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion Méthodes protégées

        #region Autogénérées
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal ElnoRa.SPTextBox tbConfirmPassword;
        internal ElnoRa.SPTextBox tbPassword;
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormServiceCustomInstall));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tbConfirmPassword = new ElnoRa.SPTextBox();
            this.tbPassword = new ElnoRa.SPTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tbConfirmPassword);
            this.pnlPrincipal.Controls.Add(this.tbPassword);
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Size = new System.Drawing.Size(292, 97);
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
            this.stateBar.Location = new System.Drawing.Point(0, 97);
            this.stateBar.Size = new System.Drawing.Size(292, 42);
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.labelX1.Location = new System.Drawing.Point(27, 24);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "Mot de passe";
            // 
            // tbConfirmPassword
            // 
            this.tbConfirmPassword.Border.Class = "TextBoxBorder";
            this.tbConfirmPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.tbConfirmPassword.DisabledBackColor = System.Drawing.Color.White;
            this.tbConfirmPassword.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbConfirmPassword.FocusHighlightEnabled = true;
            this.tbConfirmPassword.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbConfirmPassword.Location = new System.Drawing.Point(108, 53);
            this.tbConfirmPassword.Name = "tbConfirmPassword";
            this.tbConfirmPassword.PreventEnterBeep = true;
            this.tbConfirmPassword.Size = new System.Drawing.Size(156, 20);
            this.tbConfirmPassword.TabIndex = 2;
            this.tbConfirmPassword.UseSystemPasswordChar = true;
            // 
            // tbPassword
            // 
            this.tbPassword.Border.Class = "TextBoxBorder";
            this.tbPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.tbPassword.ButtonCustom.Symbol = "";
            this.tbPassword.ButtonCustom.Visible = true;
            this.tbPassword.DisabledBackColor = System.Drawing.Color.White;
            this.tbPassword.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPassword.FocusHighlightEnabled = true;
            this.tbPassword.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPassword.Location = new System.Drawing.Point(108, 27);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PreventEnterBeep = true;
            this.tbPassword.Size = new System.Drawing.Size(156, 20);
            this.tbPassword.TabIndex = 1;
            this.tbPassword.UseSystemPasswordChar = true;
            // 
            // FormServiceCustomInstall
            // 
            this.ClientSize = new System.Drawing.Size(292, 139);
            this.DoubleBuffered = true;
            this.Name = "FormServiceCustomInstall";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Entrez le mot de passe";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Autogénérées

    }
}
