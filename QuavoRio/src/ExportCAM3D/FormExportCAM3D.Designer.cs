using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using QuavoRio.Forms;

namespace QuavoRio.ExportCAM3D
{
    public class FormExportCAM3D : FormMain
    {
        public FormExportCAM3D()
        {
            InitializeComponent();
        }

        // Diese Form überschreibt den Löschvorgang, um die Komponentenliste zu bereinigen.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if ((disposing))
            {
                if ((components is object))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // Wird vom Windows Form-Designer benötigt.
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.GroupPanel gbxExport;
        private DevComponents.DotNetBar.LabelX lblSelectExportType;
        internal System.Windows.Forms.BindingSource bsExportTypeCollection;
        internal ElnoRa.SpComboBox cbExportType;
        internal DevComponents.DotNetBar.Controls.GroupPanel gbxBaseDataExport;
        internal DevComponents.DotNetBar.Controls.GroupPanel gbxModelExport;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxFoldingParameters;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxMaterialCatalog;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxProfileCatalog;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxExportSelection;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxExportWholeModel;
        private DevComponents.DotNetBar.LabelX lblSelectExportPath;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxExportModelFolder;
        internal ElnoRa.PathTextBox tbxExportPath;

        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxWriteDebugFile;
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            gbxExport = new DevComponents.DotNetBar.Controls.GroupPanel();
            cbxWriteDebugFile = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbxExportModelFolder = new DevComponents.DotNetBar.Controls.CheckBoxX();
            tbxExportPath = new ElnoRa.PathTextBox();
            lblSelectExportPath = new DevComponents.DotNetBar.LabelX();
            cbExportType = new ElnoRa.SpComboBox();
            bsExportTypeCollection = new System.Windows.Forms.BindingSource(this.components);
            lblSelectExportType = new DevComponents.DotNetBar.LabelX();
            gbxModelExport = new DevComponents.DotNetBar.Controls.GroupPanel();
            cbxExportSelection = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbxExportWholeModel = new DevComponents.DotNetBar.Controls.CheckBoxX();
            gbxBaseDataExport = new DevComponents.DotNetBar.Controls.GroupPanel();
            cbxFoldingParameters = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbxMaterialCatalog = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbxProfileCatalog = new DevComponents.DotNetBar.Controls.CheckBoxX();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)stateBar).BeginInit();
            gbxExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bsExportTypeCollection).BeginInit();
            gbxModelExport.SuspendLayout();
            gbxBaseDataExport.SuspendLayout();
            SuspendLayout();
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(gbxBaseDataExport);
            pnlPrincipal.Controls.Add(gbxModelExport);
            pnlPrincipal.Controls.Add(gbxExport);
            pnlPrincipal.Size = new System.Drawing.Size(679, 333);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            // 
            // stateBar
            // 
            stateBar.Location = new System.Drawing.Point(5, 390);
            stateBar.Size = new System.Drawing.Size(679, 44);
            // 
            // gbxExport
            // 
            gbxExport.BackColor = System.Drawing.Color.White;
            gbxExport.CanvasColor = System.Drawing.SystemColors.Control;
            gbxExport.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            gbxExport.Controls.Add(cbxWriteDebugFile);
            gbxExport.Controls.Add(cbxExportModelFolder);
            gbxExport.Controls.Add(tbxExportPath);
            gbxExport.Controls.Add(lblSelectExportPath);
            gbxExport.Controls.Add(cbExportType);
            gbxExport.Controls.Add(lblSelectExportType);
            gbxExport.DisabledBackColor = System.Drawing.Color.Empty;
            gbxExport.Location = new System.Drawing.Point(12, 6);
            gbxExport.Name = "gbxExport";
            gbxExport.Size = new System.Drawing.Size(652, 181);
            gbxExport.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gbxExport.Style.BackColorGradientAngle = 90;
            gbxExport.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gbxExport.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gbxExport.Style.BorderBottomWidth = 1;
            gbxExport.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gbxExport.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gbxExport.Style.BorderLeftWidth = 1;
            gbxExport.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gbxExport.Style.BorderRightWidth = 1;
            gbxExport.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gbxExport.Style.BorderTopWidth = 1;
            gbxExport.Style.CornerDiameter = 4;
            gbxExport.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gbxExport.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gbxExport.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gbxExport.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            gbxExport.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gbxExport.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gbxExport.TabIndex = 0;
            gbxExport.Text = "Export Type";
            // 
            // cbxWriteDebugFile
            // 
            cbxWriteDebugFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxWriteDebugFile.Location = new System.Drawing.Point(211, 125);
            cbxWriteDebugFile.Name = "cbxWriteDebugFile";
            cbxWriteDebugFile.Size = new System.Drawing.Size(366, 23);
            cbxWriteDebugFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            cbxWriteDebugFile.TabIndex = 5;
            cbxWriteDebugFile.Text = "Write Debug File (Debug)";
            // 
            // cbxExportModelFolder
            // 
            cbxExportModelFolder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxExportModelFolder.Location = new System.Drawing.Point(211, 54);
            cbxExportModelFolder.Name = "cbxExportModelFolder";
            cbxExportModelFolder.Size = new System.Drawing.Size(415, 23);
            cbxExportModelFolder.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            cbxExportModelFolder.TabIndex = 4;
            cbxExportModelFolder.Text = "Export model folder";
            // 
            // tbxExportPath
            // 
            tbxExportPath.BackgroundStyle.Class = "DateTimeInputBackground";
            tbxExportPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbxExportPath.ForeColor = System.Drawing.SystemColors.ControlText;
            tbxExportPath.Location = new System.Drawing.Point(211, 83);
            tbxExportPath.MandatoryField = false;
            tbxExportPath.Name = "tbxExportPath";
            tbxExportPath.ShowNewFolderButton = false;
            tbxExportPath.Size = new System.Drawing.Size(415, 19);
            tbxExportPath.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            tbxExportPath.TabIndex = 3;
            tbxExportPath.Text = "";
            // 
            // lblSelectExportPath
            // 
            lblSelectExportPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSelectExportPath.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblSelectExportPath.Location = new System.Drawing.Point(12, 79);
            lblSelectExportPath.Name = "lblSelectExportPath";
            lblSelectExportPath.Size = new System.Drawing.Size(193, 23);
            lblSelectExportPath.TabIndex = 2;
            lblSelectExportPath.Text = "Export Path";
            // 
            // cbExportType
            // 
            cbExportType.DataSource = bsExportTypeCollection;
            cbExportType.DisplayMember = "ExportType";
            cbExportType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbExportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbExportType.ForeColor = System.Drawing.Color.Black;
            cbExportType.FormattingEnabled = true;
            cbExportType.ItemHeight = 14;
            cbExportType.Location = new System.Drawing.Point(211, 16);
            cbExportType.Name = "cbExportType";
            cbExportType.Size = new System.Drawing.Size(225, 20);
            cbExportType.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            cbExportType.TabIndex = 1;
            cbExportType.ValueMember = "CAMExportType";
            // 
            // bsExportTypeCollection
            // 
            bsExportTypeCollection.DataSource = typeof(ExportTypeCollection);
            // 
            // lblSelectExportType
            // 
            lblSelectExportType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSelectExportType.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblSelectExportType.Location = new System.Drawing.Point(12, 16);
            lblSelectExportType.Name = "lblSelectExportType";
            lblSelectExportType.Size = new System.Drawing.Size(193, 23);
            lblSelectExportType.TabIndex = 0;
            lblSelectExportType.Text = "Export Type";
            // 
            // gbxModelExport
            // 
            gbxModelExport.BackColor = System.Drawing.Color.White;
            gbxModelExport.CanvasColor = System.Drawing.SystemColors.Control;
            gbxModelExport.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            gbxModelExport.Controls.Add(cbxExportSelection);
            gbxModelExport.Controls.Add(cbxExportWholeModel);
            gbxModelExport.DisabledBackColor = System.Drawing.Color.Empty;
            gbxModelExport.Location = new System.Drawing.Point(12, 193);
            gbxModelExport.Name = "gbxModelExport";
            gbxModelExport.Size = new System.Drawing.Size(320, 126);
            gbxModelExport.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gbxModelExport.Style.BackColorGradientAngle = 90;
            gbxModelExport.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gbxModelExport.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gbxModelExport.Style.BorderBottomWidth = 1;
            gbxModelExport.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gbxModelExport.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gbxModelExport.Style.BorderLeftWidth = 1;
            gbxModelExport.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gbxModelExport.Style.BorderRightWidth = 1;
            gbxModelExport.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gbxModelExport.Style.BorderTopWidth = 1;
            gbxModelExport.Style.CornerDiameter = 4;
            gbxModelExport.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gbxModelExport.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gbxModelExport.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gbxModelExport.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            gbxModelExport.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gbxModelExport.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gbxModelExport.TabIndex = 1;
            gbxModelExport.Text = "Model Export";
            // 
            // cbxExportSelection
            // 
            cbxExportSelection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxExportSelection.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            cbxExportSelection.Location = new System.Drawing.Point(12, 45);
            cbxExportSelection.Name = "cbxExportSelection";
            cbxExportSelection.Size = new System.Drawing.Size(250, 23);
            cbxExportSelection.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            cbxExportSelection.TabIndex = 1;
            cbxExportSelection.Text = "Export Selected objects";
            // 
            // cbxExportWholeModel
            // 
            cbxExportWholeModel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxExportWholeModel.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            cbxExportWholeModel.Location = new System.Drawing.Point(12, 15);
            cbxExportWholeModel.Name = "cbxExportWholeModel";
            cbxExportWholeModel.Size = new System.Drawing.Size(250, 23);
            cbxExportWholeModel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            cbxExportWholeModel.TabIndex = 0;
            cbxExportWholeModel.Text = "Export whole Model";
            // 
            // gbxBaseDataExport
            // 
            gbxBaseDataExport.BackColor = System.Drawing.Color.White;
            gbxBaseDataExport.CanvasColor = System.Drawing.SystemColors.Control;
            gbxBaseDataExport.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            gbxBaseDataExport.Controls.Add(cbxFoldingParameters);
            gbxBaseDataExport.Controls.Add(cbxMaterialCatalog);
            gbxBaseDataExport.Controls.Add(cbxProfileCatalog);
            gbxBaseDataExport.DisabledBackColor = System.Drawing.Color.Empty;
            gbxBaseDataExport.Location = new System.Drawing.Point(338, 193);
            gbxBaseDataExport.Name = "gbxBaseDataExport";
            gbxBaseDataExport.Size = new System.Drawing.Size(326, 126);
            gbxBaseDataExport.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gbxBaseDataExport.Style.BackColorGradientAngle = 90;
            gbxBaseDataExport.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gbxBaseDataExport.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gbxBaseDataExport.Style.BorderBottomWidth = 1;
            gbxBaseDataExport.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gbxBaseDataExport.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gbxBaseDataExport.Style.BorderLeftWidth = 1;
            gbxBaseDataExport.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gbxBaseDataExport.Style.BorderRightWidth = 1;
            gbxBaseDataExport.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gbxBaseDataExport.Style.BorderTopWidth = 1;
            gbxBaseDataExport.Style.CornerDiameter = 4;
            gbxBaseDataExport.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gbxBaseDataExport.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gbxBaseDataExport.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gbxBaseDataExport.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            gbxBaseDataExport.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gbxBaseDataExport.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gbxBaseDataExport.TabIndex = 2;
            gbxBaseDataExport.Text = "Base Data Export";
            // 
            // cbxFoldingParameters
            // 
            cbxFoldingParameters.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxFoldingParameters.Location = new System.Drawing.Point(16, 75);
            cbxFoldingParameters.Name = "cbxFoldingParameters";
            cbxFoldingParameters.Size = new System.Drawing.Size(250, 23);
            cbxFoldingParameters.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            cbxFoldingParameters.TabIndex = 2;
            cbxFoldingParameters.Text = "Folding Parameters";
            // 
            // cbxMaterialCatalog
            // 
            cbxMaterialCatalog.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxMaterialCatalog.Location = new System.Drawing.Point(16, 45);
            cbxMaterialCatalog.Name = "cbxMaterialCatalog";
            cbxMaterialCatalog.Size = new System.Drawing.Size(250, 23);
            cbxMaterialCatalog.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            cbxMaterialCatalog.TabIndex = 1;
            cbxMaterialCatalog.Text = "Material Catalog";
            // 
            // cbxProfileCatalog
            // 
            cbxProfileCatalog.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbxProfileCatalog.Location = new System.Drawing.Point(16, 15);
            cbxProfileCatalog.Name = "cbxProfileCatalog";
            cbxProfileCatalog.Size = new System.Drawing.Size(250, 23);
            cbxProfileCatalog.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            cbxProfileCatalog.TabIndex = 0;
            cbxProfileCatalog.Text = "Profile Catalog";
            // 
            // FormExportCAM3D
            // 
            ((System.Windows.Forms.ContainerControl)this).AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            ClientSize = new System.Drawing.Size(689, 436);
            Name = "FormExportCAM3D";
            Text = "NC Export";
            Controls.SetChildIndex(stateBar, 0);
            Controls.SetChildIndex(pnlPrincipal, 0);
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)stateBar).EndInit();
            gbxExport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bsExportTypeCollection).EndInit();
            gbxModelExport.ResumeLayout(false);
            gbxBaseDataExport.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
