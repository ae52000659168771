/*
 * Defines the import options dialog: a bordered radio panel inside the base form's main panel
 * holds three radio-style check boxes, and the panel's Value is bound through bsOptions to a
 * UnitMode property, updating the source on each property change. At design time bsOptions only
 * knows the ImportOptions type, so a real object must be assigned to its DataSource before the
 * binding edits anything.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using ElnoRa;

namespace Jalvavel.Interfaces.Plm.Cam3D
{
    /// <summary>
    /// Form of the class import options.
    /// </summary>
    public class FormImportOptions : FormBaseImportOptions
    {
        #region Attributs

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Internal so code in the same assembly can set its DataSource to the options object to
        /// edit; it belongs to components and is disposed with it.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsOptions;
        internal ElnoRa.RadioButtonPanel rbpUnit;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckVariableSize;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckB;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckD;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FormImportOptions"/> class.
        /// </summary>
        public FormImportOptions()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="Jalvavel.Forms.FormBaseDialog"/> and optionally releases the
        /// managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only
        /// unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the container; finalization goes straight to the
            // base.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// This method initializes all the controls in the form necessary for its functioning.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.rbpUnit = new ElnoRa.RadioButtonPanel();
            this.ckVariableSize = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ckB = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ckD = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.rbpUnit.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.rbpUnit);
            this.pnlPrincipal.Size = new System.Drawing.Size(321, 148);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Left;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 148);
            this.stateBar.Size = new System.Drawing.Size(321, 42);
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // rbpUnit
            // 
            this.rbpUnit.CanvasColor = System.Drawing.SystemColors.Control;
            this.rbpUnit.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbpUnit.Controls.Add(this.ckD);
            this.rbpUnit.Controls.Add(this.ckB);
            this.rbpUnit.Controls.Add(this.ckVariableSize);
            this.rbpUnit.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "UnitMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.rbpUnit.DisabledBackColor = System.Drawing.Color.Empty;
            this.rbpUnit.Location = new System.Drawing.Point(12, 12);
            this.rbpUnit.Name = "rbpUnit";
            this.rbpUnit.Size = new System.Drawing.Size(140, 120);
            this.rbpUnit.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.rbpUnit.Style.BackColorGradientAngle = 90;
            this.rbpUnit.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rbpUnit.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpUnit.Style.BorderBottomWidth = 1;
            this.rbpUnit.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rbpUnit.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpUnit.Style.BorderLeftWidth = 1;
            this.rbpUnit.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpUnit.Style.BorderRightWidth = 1;
            this.rbpUnit.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpUnit.Style.BorderTopWidth = 1;
            this.rbpUnit.Style.CornerDiameter = 4;
            this.rbpUnit.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.rbpUnit.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.rbpUnit.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rbpUnit.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.rbpUnit.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpUnit.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpUnit.TabIndex = 0;
            this.rbpUnit.Text = "@unit";
            this.rbpUnit.Value = 0;
            this.rbpUnit.ValueObject = 0;
            // 
            // ckVariableSize
            // 
            this.ckVariableSize.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.ckVariableSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckVariableSize.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.ckVariableSize.Checked = true;
            this.ckVariableSize.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckVariableSize.CheckValue = "True";
            this.ckVariableSize.Location = new System.Drawing.Point(3, 11);
            this.ckVariableSize.Name = "cbVariableSize";
            this.ckVariableSize.Size = new System.Drawing.Size(128, 23);
            this.ckVariableSize.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckVariableSize.TabIndex = 0;
            this.ckVariableSize.Text = "@variable-size";
            // 
            // cbB
            // 
            this.ckB.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.ckB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckB.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.ckB.Location = new System.Drawing.Point(3, 40);
            this.ckB.Name = "cbB";
            this.ckB.Size = new System.Drawing.Size(128, 23);
            this.ckB.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckB.TabIndex = 1;
            this.ckB.TabStop = false;
            this.ckB.Text = "B (In)";
            // 
            // cbD
            // 
            this.ckD.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.ckD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckD.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.ckD.Location = new System.Drawing.Point(3, 69);
            this.ckD.Name = "cbD";
            this.ckD.Size = new System.Drawing.Size(128, 23);
            this.ckD.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckD.TabIndex = 2;
            this.ckD.TabStop = false;
            this.ckD.Text = "D (mm)";
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(321, 190);
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.rbpUnit.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
