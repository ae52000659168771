/*
 * Builds a WinForms panel of AutoCAD export options whose controls are bound through bsOptions to
 * properties of an AutocadExportOptions object: file type, scale, header and their enabled or
 * visible flags. Every binding updates on property change, so the bound options object follows
 * each edit at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Cad.Autocad.Export;
using ValvoNia.UI;
using Core = ValvoNia;

namespace ElnoRa.Data.Cad.Autocad.Export
{
    public class AutocadExportOptionsControl : SpUserControl
    {
        public AutocadExportOptionsControl()
            : base()
        {
            InitializeComponent();

            // Runs after InitializeComponent, which creates both boxes. The unit is read once
            // here, so a later change to Param.Unite does not reach a panel already built.
            this.tbmHeaderHeight.SP_Unite = Core.Base.Param.Unite;
            this.tbmScale.SP_Unite = Core.Base.Param.Unite;
        }

        #region Dispose

        /// <summary>
        /// Disposing the components container also releases bsOptions, which was created inside it;
        /// the base call then disposes the child controls.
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

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.rbpFileType = new ElnoRa.RadioButtonPanel();
            this.rbDxf = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbDwg = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbUnitDefault = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.tbmHeaderHeight = new ElnoRa.TexteBoxMesure();
            this.cbHeader = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tbmScale = new ElnoRa.TexteBoxMesure();
            this.cbScale = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.panelEx1.SuspendLayout();
            this.rbpFileType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.rbpFileType);
            this.panelEx1.Controls.Add(this.labelX2);
            this.panelEx1.Controls.Add(this.tbmHeaderHeight);
            this.panelEx1.Controls.Add(this.cbHeader);
            this.panelEx1.Controls.Add(this.tbmScale);
            this.panelEx1.Controls.Add(this.cbScale);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(319, 200);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // groupPanel1
            // 
            this.rbpFileType.BackColor = System.Drawing.Color.White;
            this.rbpFileType.CanvasColor = System.Drawing.SystemColors.Control;
            this.rbpFileType.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbpFileType.Controls.Add(this.rbDxf);
            this.rbpFileType.Controls.Add(this.rbDwg);
            this.rbpFileType.Controls.Add(this.cbUnitDefault);
            this.rbpFileType.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "FileType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.rbpFileType.DisabledBackColor = System.Drawing.Color.Empty;
            this.rbpFileType.Location = new System.Drawing.Point(9, 3);
            this.rbpFileType.Name = "groupPanel1";
            this.rbpFileType.Size = new System.Drawing.Size(300, 61);
            this.rbpFileType.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.rbpFileType.Style.BackColorGradientAngle = 90;
            this.rbpFileType.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rbpFileType.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpFileType.Style.BorderBottomWidth = 1;
            this.rbpFileType.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rbpFileType.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpFileType.Style.BorderLeftWidth = 1;
            this.rbpFileType.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpFileType.Style.BorderRightWidth = 1;
            this.rbpFileType.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpFileType.Style.BorderTopWidth = 1;
            this.rbpFileType.Style.CornerDiameter = 4;
            this.rbpFileType.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.rbpFileType.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.rbpFileType.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rbpFileType.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.rbpFileType.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpFileType.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpFileType.TabIndex = 6;
            this.rbpFileType.Text = "Type de fichier";
            this.rbpFileType.Value = 0;
            this.rbpFileType.ValueObject = 0;
            // 
            // radioButtonPanel1
            // 
            this.rbDxf.BackColor = System.Drawing.Color.Transparent;
            this.rbDxf.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbDxf.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbDxf.Location = new System.Drawing.Point(103, 3);
            this.rbDxf.Name = "radioButtonPanel1";
            this.rbDxf.Size = new System.Drawing.Size(94, 23);
            this.rbDxf.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbDxf.TabIndex = 1;
            this.rbDxf.TabStop = false;
            this.rbDxf.Text = "DXF";
            // 
            // radioButtonPanel2
            // 
            this.rbDwg.BackColor = System.Drawing.Color.Transparent;
            this.rbDwg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbDwg.Checked = true;
            this.rbDwg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbDwg.CheckValue = "DWG";
            this.rbDwg.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbDwg.Location = new System.Drawing.Point(3, 3);
            this.rbDwg.Name = "radioButtonPanel2";
            this.rbDwg.Size = new System.Drawing.Size(94, 23);
            this.rbDwg.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbDwg.TabIndex = 0;
            this.rbDwg.Text = "DWG";
            // 
            // radioButtonPanel3
            // 
            this.cbUnitDefault.BackColor = System.Drawing.Color.Transparent;
            this.cbUnitDefault.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbUnitDefault.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbUnitDefault.Location = new System.Drawing.Point(203, 3);
            this.cbUnitDefault.Name = "radioButtonPanel3";
            this.cbUnitDefault.Size = new System.Drawing.Size(94, 23);
            this.cbUnitDefault.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbUnitDefault.TabIndex = 2;
            this.cbUnitDefault.TabStop = false;
            this.cbUnitDefault.Text = "Type contenu";
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(AutocadExportOptions);
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsOptions, "CreateHeader", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.labelX2.Location = new System.Drawing.Point(34, 162);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 4;
            this.labelX2.Text = "Hauteur header";
            // 
            // texteBoxMesure2
            // 
            this.tbmHeaderHeight.BackColor = System.Drawing.Color.Transparent;
            this.tbmHeaderHeight.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "HeaderHeightEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmHeaderHeight.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsOptions, "CreateHeader", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmHeaderHeight.Location = new System.Drawing.Point(134, 165);
            this.tbmHeaderHeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbmHeaderHeight.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmHeaderHeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmHeaderHeight.MinimumValue = 1D;
            this.tbmHeaderHeight.Name = "texteBoxMesure2";
            this.tbmHeaderHeight.ObjectValue = 1D;
            this.tbmHeaderHeight.Size = new System.Drawing.Size(122, 20);
            this.tbmHeaderHeight.SP_Val = 1D;
            this.tbmHeaderHeight.TabIndex = 5;
            this.tbmHeaderHeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmHeaderHeight.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // checkBoxX1
            // 
            this.cbHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbHeader.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "CreateHeader", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbHeader.Location = new System.Drawing.Point(9, 133);
            this.cbHeader.Name = "checkBoxX1";
            this.cbHeader.Size = new System.Drawing.Size(100, 23);
            this.cbHeader.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbHeader.TabIndex = 3;
            this.cbHeader.Text = "Header";
            // 
            // texteBoxMesure1
            // 
            this.tbmScale.BackColor = System.Drawing.Color.Transparent;
            this.tbmScale.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ScaleEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmScale.Location = new System.Drawing.Point(134, 78);
            this.tbmScale.Margin = new System.Windows.Forms.Padding(0);
            this.tbmScale.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmScale.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmScale.MinimumValue = 0.0001D;
            this.tbmScale.Name = "texteBoxMesure1";
            this.tbmScale.ObjectValue = 1D;
            this.tbmScale.Size = new System.Drawing.Size(122, 20);
            this.tbmScale.SP_Nb_Decimale = 4;
            this.tbmScale.SP_Type = Core.Base.Enums.MeasurementType.Unitaire;
            this.tbmScale.SP_Type_Int = 8;
            this.tbmScale.SP_Val = 1D;
            this.tbmScale.TabIndex = 1;
            this.tbmScale.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmScale.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // checkBoxX2
            // 
            this.cbScale.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbScale.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "UseScale", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbScale.Location = new System.Drawing.Point(9, 104);
            this.cbScale.Name = "checkBoxX2";
            this.cbScale.Size = new System.Drawing.Size(100, 23);
            this.cbScale.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbScale.TabIndex = 2;
            this.cbScale.Text = "Echelle";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(9, 75);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Options :";
            // 
            // DXFExportOptionsControl
            // 
            this.Controls.Add(this.panelEx1);
            this.Name = "DXFExportOptionsControl";
            this.Size = new System.Drawing.Size(319, 200);
            this.panelEx1.ResumeLayout(false);
            this.rbpFileType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX labelX1;
        /// <summary>
        /// Public because the designer binds only to the AutocadExportOptions type; the options
        /// object itself has to be assigned here from outside.
        /// </summary>
        public System.Windows.Forms.BindingSource bsOptions;
        private CheckBoxX cbScale;
        private TexteBoxMesure tbmScale;
        /// <summary>
        /// CreateHeader drives this box's Checked and also the Visible of labelX2 and
        /// tbmHeaderHeight, so unchecking it hides the header height.
        /// </summary>
        private CheckBoxX cbHeader;
        private DevComponents.DotNetBar.LabelX labelX2;
        private TexteBoxMesure tbmHeaderHeight;
        private RadioButtonPanel rbpFileType;
        private CheckBoxX rbDxf;
        private CheckBoxX rbDwg;
        private CheckBoxX cbUnitDefault;
    }
}
