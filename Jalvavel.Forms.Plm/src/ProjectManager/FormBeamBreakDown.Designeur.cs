/*
 * Builds a dialog of check boxes and one measurement text box on pnlPrincipal, with OK and Cancel
 * on stateBar. Each editor binds to a property of bsSubAssemblyOptions with OnPropertyChanged, so
 * every edit reaches the bound object at once. At design time the binding source holds only a
 * type, so the dialog edits nothing until an object is assigned to it.
 */
using ElnoRa;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    /// <summary>
    /// Dialog whose controls bind to bsSubAssemblyOptions; the manager supplies the
    /// SubAssemblyOptions instance at run time.
    /// </summary>
    public class FormBeamBreakDown :
        Jalvavel.Forms.FormBaseDialog
    {
        /// <summary>
        /// Owns bsSubAssemblyOptions, so Dispose releases the binding source along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		private CheckBoxX chbMillingFlange;
		/// <summary>
		/// Internal so the manager can set its measurement unit.
		/// </summary>
		internal TexteBoxMesure tbmWeldingThickness;
		private LabelX lblWeldingThickness;
		private LabelX lblRemoveFlangeThickness;
        private CheckBoxX chbCutToLength;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
		/// <summary>
		/// Internal so the manager can replace the design-time type with a live options object.
		/// </summary>
		internal System.Windows.Forms.BindingSource bsSubAssemblyOptions;
		private CheckBoxX chbRemoveFlangeThickness;
		private LabelX lblCutToLength;
		private CheckBoxX chbWeldingThickness;
		private LabelX lblMillingFlange;
		private LabelX lblWeldingThicknessOption;

        public FormBeamBreakDown()
        {
            InitializeComponent();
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
        /// <summary>
        /// Layout and binding-source initialisation are suspended until every control and binding
        /// is set, then resumed together.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBeamBreakDown));
			this.chbMillingFlange = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.bsSubAssemblyOptions = new System.Windows.Forms.BindingSource(this.components);
			this.lblWeldingThickness = new DevComponents.DotNetBar.LabelX();
			this.lblRemoveFlangeThickness = new DevComponents.DotNetBar.LabelX();
			this.chbCutToLength = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lblCutToLength = new DevComponents.DotNetBar.LabelX();
			this.chbRemoveFlangeThickness = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.tbmWeldingThickness = new TexteBoxMesure();
			this.chbWeldingThickness = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lblMillingFlange = new DevComponents.DotNetBar.LabelX();
			this.lblWeldingThicknessOption = new DevComponents.DotNetBar.LabelX();
			this.btnOk = new DevComponents.DotNetBar.ButtonItem();
			this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsSubAssemblyOptions)).BeginInit();
			this.SuspendLayout();
			// stateBar
			this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
			this.stateBar.Location = new System.Drawing.Point(0, 166);
			// pnlPrincipal
			this.pnlPrincipal.Controls.Add(this.chbWeldingThickness);
			this.pnlPrincipal.Controls.Add(this.lblWeldingThicknessOption);
			this.pnlPrincipal.Controls.Add(this.chbRemoveFlangeThickness);
			this.pnlPrincipal.Controls.Add(this.lblRemoveFlangeThickness);
			this.pnlPrincipal.Controls.Add(this.chbCutToLength);
			this.pnlPrincipal.Controls.Add(this.lblCutToLength);
			this.pnlPrincipal.Controls.Add(this.lblWeldingThickness);
			this.pnlPrincipal.Controls.Add(this.lblMillingFlange);
			this.pnlPrincipal.Controls.Add(this.tbmWeldingThickness);
			this.pnlPrincipal.Controls.Add(this.chbMillingFlange);
			this.pnlPrincipal.Size = new System.Drawing.Size(359, 166);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// chbMillingFlange
			this.chbMillingFlange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbMillingFlange.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsSubAssemblyOptions, "MillingFlange", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chbMillingFlange.Location = new System.Drawing.Point(213, 13);
			this.chbMillingFlange.Name = "chbMillingFlange";
			this.chbMillingFlange.Size = new System.Drawing.Size(13, 23);
			this.chbMillingFlange.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbMillingFlange.TabIndex = 0;
			// bsSubAssemblyOptions
			this.bsSubAssemblyOptions.DataSource = typeof(NormeLin.Plm.PartView.SubAssemblyOptions);
			// lblWeldingThickness
			this.lblWeldingThickness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblWeldingThickness.Location = new System.Drawing.Point(22, 71);
			this.lblWeldingThickness.Name = "lblWeldingThickness";
			this.lblWeldingThickness.Size = new System.Drawing.Size(185, 23);
			this.lblWeldingThickness.TabIndex = 7;
			this.lblWeldingThickness.Text = "Épaisseur de cordon";
			// lblRemoveFlangeThickness
			this.lblRemoveFlangeThickness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblRemoveFlangeThickness.Location = new System.Drawing.Point(22, 42);
			this.lblRemoveFlangeThickness.Name = "lblRemoveFlangeThickness";
			this.lblRemoveFlangeThickness.Size = new System.Drawing.Size(185, 23);
			this.lblRemoveFlangeThickness.TabIndex = 6;
			this.lblRemoveFlangeThickness.Text = "Enlever épaisseur d\'aile";
			// chbCutToLength
			this.chbCutToLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbCutToLength.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsSubAssemblyOptions, "CutToLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chbCutToLength.Location = new System.Drawing.Point(213, 100);
			this.chbCutToLength.Name = "chbCutToLength";
			this.chbCutToLength.Size = new System.Drawing.Size(13, 23);
			this.chbCutToLength.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbCutToLength.TabIndex = 3;
			// lblCutToLength
			this.lblCutToLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCutToLength.Location = new System.Drawing.Point(22, 100);
			this.lblCutToLength.Name = "lblCutToLength";
			this.lblCutToLength.Size = new System.Drawing.Size(185, 23);
			this.lblCutToLength.TabIndex = 8;
			this.lblCutToLength.Text = "Couper sur longueur";
			// chbRemoveFlangeThickness
			this.chbRemoveFlangeThickness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbRemoveFlangeThickness.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsSubAssemblyOptions, "RemoveFlangeThickness", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chbRemoveFlangeThickness.Location = new System.Drawing.Point(213, 42);
			this.chbRemoveFlangeThickness.Name = "chbRemoveFlangeThickness";
			this.chbRemoveFlangeThickness.Size = new System.Drawing.Size(13, 23);
			this.chbRemoveFlangeThickness.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbRemoveFlangeThickness.TabIndex = 1;
			// tbmWeldingThickness
			this.tbmWeldingThickness.BackColor = System.Drawing.Color.Transparent;
			this.tbmWeldingThickness.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsSubAssemblyOptions, "WeldingThickness", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbmWeldingThickness.Location = new System.Drawing.Point(215, 71);
			this.tbmWeldingThickness.Margin = new System.Windows.Forms.Padding(0);
			this.tbmWeldingThickness.MaximumSize = new System.Drawing.Size(1000, 20);
			this.tbmWeldingThickness.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmWeldingThickness.Name = "tbmWeldingThickness";
			this.tbmWeldingThickness.Size = new System.Drawing.Size(125, 20);
			this.tbmWeldingThickness.TabIndex = 2;
			this.tbmWeldingThickness.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmWeldingThickness.TextBoxForeColor = System.Drawing.Color.Black;
			// chbWeldingThickness
			this.chbWeldingThickness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbWeldingThickness.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsSubAssemblyOptions, "WeldingThickness", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chbWeldingThickness.Location = new System.Drawing.Point(213, 129);
			this.chbWeldingThickness.Name = "chbWeldingThickness";
			this.chbWeldingThickness.Size = new System.Drawing.Size(13, 23);
			this.chbWeldingThickness.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbWeldingThickness.TabIndex = 4;
			// lblMillingFlange
			this.lblMillingFlange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblMillingFlange.Location = new System.Drawing.Point(22, 13);
			this.lblMillingFlange.Name = "lblMillingFlange";
			this.lblMillingFlange.Size = new System.Drawing.Size(185, 23);
			this.lblMillingFlange.TabIndex = 5;
			this.lblMillingFlange.Text = "Retour de coin de l\'aile";
			// lblWeldingThicknessOption
			this.lblWeldingThicknessOption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblWeldingThicknessOption.Location = new System.Drawing.Point(22, 129);
			this.lblWeldingThicknessOption.Name = "lblWeldingThicknessOption";
			this.lblWeldingThicknessOption.Size = new System.Drawing.Size(185, 23);
			this.lblWeldingThicknessOption.TabIndex = 9;
			// btnOk
			this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
			this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnOk.Name = "btnOk";
			this.btnOk.Text = "&OK";
			// btnCancel
			this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
			this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "&Annuler";
			// FormBeamBreakDown
			this.ClientSize = new System.Drawing.Size(359, 208);
			this.DoubleBuffered = true;
			this.HelpId = 239;
			this.Name = "FormBeamBreakDown";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options d\'étalement";
			this.Controls.SetChildIndex(this.stateBar, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bsSubAssemblyOptions)).EndInit();
			this.ResumeLayout(false);

        }
    }
}
