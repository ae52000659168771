using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Base.Product
{
    public class FormProductDimension : Jalvavel.Forms.Data.FormEditBindingSource
    {
        private System.ComponentModel.IContainer components = null;
        internal ElnoRa.TexteBoxMesure tbmLength;
        internal DevComponents.DotNetBar.LabelX lblLength;
        internal DevComponents.DotNetBar.LabelX lblWidth;
        internal ElnoRa.TexteBoxMesure tbmWidth;
        internal ElnoRa.SpIntegerInput iiQuantityMax;
        internal DevComponents.DotNetBar.LabelX lblQuantityMax;
        internal ElnoRa.SpIntegerInput iiQuantityMin;
        internal DevComponents.DotNetBar.LabelX lblQuantityMin;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbUseUp;
        internal ElnoRa.SpIntegerInput iiQuantityAlert;
        internal DevComponents.DotNetBar.LabelX lblQuantityAlert;
        internal DevComponents.DotNetBar.LabelX labelX3;
        internal DevComponents.DotNetBar.LabelX labelX4;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbCommecial;

        public FormProductDimension()
        {
            InitializeComponent();
        }

        private void Pb_Click_1(object sender, System.EventArgs e)
        {
             
        }

        #region Code généré par le Concepteur Windows Form

        //'Form remplace la méthode Dispose pour nettoyer la liste des composants.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProductDimension));
            this.tbmLength = new ElnoRa.TexteBoxMesure();
            this.lblLength = new DevComponents.DotNetBar.LabelX();
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.tbmWidth = new ElnoRa.TexteBoxMesure();
            this.iiQuantityMin = new ElnoRa.SpIntegerInput();
            this.lblQuantityMin = new DevComponents.DotNetBar.LabelX();
            this.iiQuantityMax = new ElnoRa.SpIntegerInput();
            this.lblQuantityMax = new DevComponents.DotNetBar.LabelX();
            this.chbUseUp = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.iiQuantityAlert = new ElnoRa.SpIntegerInput();
            this.lblQuantityAlert = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.chbCommecial = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFormEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantityMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantityMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantityAlert)).BeginInit();
            this.SuspendLayout();
            // 
            // barButton
            // 
            this.barButton.Size = new System.Drawing.Size(574, 43);
            // 
            // bsFormEdit
            // 
            this.bsFormEdit.AllowNew = true;
            // 
            // tbmLength
            // 
            this.tbmLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmLength.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "Length", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmLength.Location = new System.Drawing.Point(147, 28);
            this.tbmLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmLength.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmLength.Name = "tbmLength";
            this.tbmLength.Size = new System.Drawing.Size(134, 20);
            this.tbmLength.TabIndex = 0;
            this.tbmLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblLength
            // 
            this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLength.Location = new System.Drawing.Point(31, 25);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(110, 23);
            this.lblLength.TabIndex = 17;
            this.lblLength.Text = "Longueur";
            // 
            // lblWidth
            // 
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWidth.Location = new System.Drawing.Point(31, 58);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(110, 23);
            this.lblWidth.TabIndex = 19;
            this.lblWidth.Text = "Largeur";
            // 
            // tbmWidth
            // 
            this.tbmWidth.BackColor = System.Drawing.Color.Transparent;
            this.tbmWidth.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFormEdit, "Width", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmWidth.Location = new System.Drawing.Point(147, 61);
            this.tbmWidth.Margin = new System.Windows.Forms.Padding(0);
            this.tbmWidth.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmWidth.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmWidth.Name = "tbmWidth";
            this.tbmWidth.Size = new System.Drawing.Size(133, 20);
            this.tbmWidth.TabIndex = 1;
            this.tbmWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmWidth.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // iiQuantityMin
            // 
            this.iiQuantityMin.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiQuantityMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiQuantityMin.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiQuantityMin.DataBindings.Add(new System.Windows.Forms.Binding("DisplayMemberValue", this.bsFormEdit, "QuantityMin", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiQuantityMin.Location = new System.Drawing.Point(147, 127);
            this.iiQuantityMin.LockUpdateCheckedObject = true;
            this.iiQuantityMin.MinimumSize = new System.Drawing.Size(0, 27);
            this.iiQuantityMin.MinValue = 0;
            this.iiQuantityMin.Name = "iiQuantityMin";
            this.iiQuantityMin.ShowUpDown = true;
            this.iiQuantityMin.Size = new System.Drawing.Size(93, 27);
            this.iiQuantityMin.TabIndex = 3;
            // 
            // lblQuantityMin
            // 
            this.lblQuantityMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQuantityMin.Location = new System.Drawing.Point(31, 124);
            this.lblQuantityMin.Name = "lblQuantityMin";
            this.lblQuantityMin.Size = new System.Drawing.Size(110, 23);
            this.lblQuantityMin.TabIndex = 21;
            this.lblQuantityMin.Text = "Quantité Min";
            // 
            // iiQuantityMax
            // 
            this.iiQuantityMax.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiQuantityMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiQuantityMax.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiQuantityMax.DataBindings.Add(new System.Windows.Forms.Binding("DisplayMemberValue", this.bsFormEdit, "QuantityMax", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiQuantityMax.Location = new System.Drawing.Point(147, 94);
            this.iiQuantityMax.LockUpdateCheckedObject = true;
            this.iiQuantityMax.MinimumSize = new System.Drawing.Size(0, 27);
            this.iiQuantityMax.MinValue = 0;
            this.iiQuantityMax.Name = "iiQuantityMax";
            this.iiQuantityMax.ShowUpDown = true;
            this.iiQuantityMax.Size = new System.Drawing.Size(93, 27);
            this.iiQuantityMax.TabIndex = 2;
            // 
            // lblQuantityMax
            // 
            this.lblQuantityMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQuantityMax.Location = new System.Drawing.Point(31, 91);
            this.lblQuantityMax.Name = "lblQuantityMax";
            this.lblQuantityMax.Size = new System.Drawing.Size(110, 23);
            this.lblQuantityMax.TabIndex = 23;
            this.lblQuantityMax.Text = "Quantité Max";
            // 
            // chbUseUp
            // 
            this.chbUseUp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbUseUp.Checked = true;
            this.chbUseUp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbUseUp.CheckValue = ((object)(resources.GetObject("chbUseUp.CheckValue")));
            this.chbUseUp.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsFormEdit, "UseUp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbUseUp.Location = new System.Drawing.Point(147, 190);
            this.chbUseUp.Name = "chbUseUp";
            this.chbUseUp.Size = new System.Drawing.Size(128, 23);
            this.chbUseUp.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbUseUp.TabIndex = 5;
            // 
            // iiQuantityAlert
            // 
            this.iiQuantityAlert.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiQuantityAlert.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiQuantityAlert.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiQuantityAlert.DataBindings.Add(new System.Windows.Forms.Binding("DisplayMemberValue", this.bsFormEdit, "QuantityAlert", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiQuantityAlert.Location = new System.Drawing.Point(147, 160);
            this.iiQuantityAlert.LockUpdateCheckedObject = true;
            this.iiQuantityAlert.MinimumSize = new System.Drawing.Size(0, 27);
            this.iiQuantityAlert.MinValue = 0;
            this.iiQuantityAlert.Name = "iiQuantityAlert";
            this.iiQuantityAlert.ShowUpDown = true;
            this.iiQuantityAlert.Size = new System.Drawing.Size(93, 27);
            this.iiQuantityAlert.TabIndex = 4;
            // 
            // lblQuantityAlert
            // 
            this.lblQuantityAlert.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQuantityAlert.Location = new System.Drawing.Point(31, 157);
            this.lblQuantityAlert.Name = "lblQuantityAlert";
            this.lblQuantityAlert.Size = new System.Drawing.Size(110, 23);
            this.lblQuantityAlert.TabIndex = 26;
            this.lblQuantityAlert.Text = "Quantité Alerte";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(31, 190);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(110, 23);
            this.labelX3.TabIndex = 28;
            this.labelX3.Text = "Utiliser le haut";
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(318, 28);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(158, 23);
            this.labelX4.TabIndex = 30;
            this.labelX4.Text = "Utilisé comme produit commercial";
            // 
            // chbCommecial
            // 
            this.chbCommecial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCommecial.Checked = true;
            this.chbCommecial.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbCommecial.CheckValue = ((object)(resources.GetObject("chbCommecial.CheckValue")));
            this.chbCommecial.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsFormEdit, "Commercial", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbCommecial.Location = new System.Drawing.Point(482, 28);
            this.chbCommecial.Name = "chbCommecial";
            this.chbCommecial.Size = new System.Drawing.Size(45, 23);
            this.chbCommecial.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbCommecial.TabIndex = 29;
            // 
            // bsFormEdit
            // 
            this.bsFormEdit.DataSource = typeof(NormeLin.Base.ProductDimension.ProductDimension_Table);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.labelX4);
            this.pnlPrincipal.Controls.Add(this.chbCommecial);
            this.pnlPrincipal.Controls.Add(this.labelX3);
            this.pnlPrincipal.Controls.Add(this.iiQuantityAlert);
            this.pnlPrincipal.Controls.Add(this.lblQuantityAlert);
            this.pnlPrincipal.Controls.Add(this.chbUseUp);
            this.pnlPrincipal.Controls.Add(this.iiQuantityMax);
            this.pnlPrincipal.Controls.Add(this.lblQuantityMax);
            this.pnlPrincipal.Controls.Add(this.iiQuantityMin);
            this.pnlPrincipal.Controls.Add(this.lblQuantityMin);
            this.pnlPrincipal.Controls.Add(this.tbmLength);
            this.pnlPrincipal.Controls.Add(this.lblLength);
            this.pnlPrincipal.Controls.Add(this.lblWidth);
            this.pnlPrincipal.Controls.Add(this.tbmWidth);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Size = new System.Drawing.Size(574, 240);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Click += new System.EventHandler(this.Pb_Click_1);
            // 
            // bar1
            // 
            this.bar1.Location = new System.Drawing.Point(0, 283);
            this.bar1.Size = new System.Drawing.Size(574, 26);
            // 
            // FormProductDimension
            // 
            this.ClientSize = new System.Drawing.Size(574, 309);
            this.DoubleBuffered = true;
            this.Name = "FormProductDimension";
            this.Sizable = false;
            this.Text = "FormProductDimension";
            this.Controls.SetChildIndex(this.barButton, 0);
            this.Controls.SetChildIndex(this.bar1, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFormEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantityMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantityMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantityAlert)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
