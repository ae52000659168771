using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;

using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Pcs.Import
{
    partial class FormImportOptions
    {
        /// <summary>
        ///  Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelPrincipal = new GroupPanel();
            this.lblMaterialGrade = new LabelX();
            this.cboNivMark = new ElnoRa.SpComboBox();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.chkMarkingSide = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblDrawing = new LabelX();
            this.txtTreatment = new ElnoRa.SPTextBox();
            this.txtMatGrade = new ElnoRa.SPTextBox();
            this.txtDrawing = new ElnoRa.SPTextBox();
            this.lblProject = new LabelX();
            this.lblMirror = new LabelX();
            this.lblDrawingAssembly = new LabelX();
            this.lblMarkingSide = new LabelX();
            this.txtProject = new ElnoRa.SPTextBox();
            this.chkSymmetry = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkFlipAxis = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblTreatment = new LabelX();
            this.upImportUnit = new ElnoRa.UnitPicker();
            this.ts = new DevComponents.DotNetBar.TabStrip();
            this.tiOptions = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlOptions = new DevComponents.DotNetBar.PanelEx();
            this.bsMarkLocations = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.panelPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.pnlOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsMarkLocations)).BeginInit();
            this.SuspendLayout();
            // stateBar
            this.stateBar.Location = new System.Drawing.Point(0, 339);
            this.stateBar.Size = new System.Drawing.Size(429, 42);
            // pnlPrincipal
            this.pnlPrincipal.AutoScroll = true;
            this.pnlPrincipal.Controls.Add(this.pnlOptions);
            this.pnlPrincipal.Controls.Add(this.ts);
            this.pnlPrincipal.Size = new System.Drawing.Size(429, 339);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // panelPrincipal
            this.panelPrincipal.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.panelPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelPrincipal.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelPrincipal.Controls.Add(this.cboNivMark);
            this.panelPrincipal.Controls.Add(this.labelX1);
            this.panelPrincipal.Controls.Add(this.chkMarkingSide);
            this.panelPrincipal.Controls.Add(this.txtTreatment);
            this.panelPrincipal.Controls.Add(this.txtMatGrade);
            this.panelPrincipal.Controls.Add(this.txtDrawing);
            this.panelPrincipal.Controls.Add(this.txtProject);
            this.panelPrincipal.Controls.Add(this.chkSymmetry);
            this.panelPrincipal.Controls.Add(this.chkFlipAxis);
            this.panelPrincipal.Controls.Add(this.lblTreatment);
            this.panelPrincipal.Controls.Add(this.lblMaterialGrade);
            this.panelPrincipal.Controls.Add(this.lblDrawing);
            this.panelPrincipal.Controls.Add(this.lblProject);
            this.panelPrincipal.Controls.Add(this.lblMirror);
            this.panelPrincipal.Controls.Add(this.lblDrawingAssembly);
            this.panelPrincipal.Controls.Add(this.lblMarkingSide);
            this.panelPrincipal.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelPrincipal.Location = new System.Drawing.Point(12, 32);
            this.panelPrincipal.Name = "panelPrincipal";
            this.panelPrincipal.Size = new System.Drawing.Size(403, 261);
            this.panelPrincipal.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelPrincipal.Style.BackColorGradientAngle = 90;
            this.panelPrincipal.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelPrincipal.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelPrincipal.Style.BorderBottomWidth = 1;
            this.panelPrincipal.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelPrincipal.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelPrincipal.Style.BorderLeftWidth = 1;
            this.panelPrincipal.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelPrincipal.Style.BorderRightWidth = 1;
            this.panelPrincipal.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelPrincipal.Style.BorderTopWidth = 1;
            this.panelPrincipal.Style.CornerDiameter = 4;
            this.panelPrincipal.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.panelPrincipal.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.panelPrincipal.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelPrincipal.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.panelPrincipal.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelPrincipal.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelPrincipal.TabIndex = 1;
            this.panelPrincipal.Text = "Paramètres d\'import";
            // txtMatGrade
            this.txtMatGrade.Border.Class = "TextBoxBorder";
            this.txtMatGrade.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtMatGrade.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "MaterialGrade", true));
            this.txtMatGrade.DisabledBackColor = System.Drawing.Color.White;
            this.txtMatGrade.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.txtMatGrade.FocusHighlightEnabled = true;
            this.txtMatGrade.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMatGrade.Location = new System.Drawing.Point(163, 151);
            this.txtMatGrade.MaxLength = 32;
            this.txtMatGrade.Name = "txtMatGrade";
            this.txtMatGrade.PreventEnterBeep = true;
            this.txtMatGrade.Size = new System.Drawing.Size(205, 20);
            this.txtMatGrade.TabIndex = 11;
            // txtDrawing
            this.txtDrawing.Border.Class = "TextBoxBorder";
            this.txtDrawing.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtDrawing.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Drawing", true));
            this.txtDrawing.DisabledBackColor = System.Drawing.Color.White;
            this.txtDrawing.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.txtDrawing.FocusHighlightEnabled = true;
            this.txtDrawing.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDrawing.Location = new System.Drawing.Point(163, 122);
            this.txtDrawing.MaxLength = 32;
            this.txtDrawing.Name = "txtDrawing";
            this.txtDrawing.PreventEnterBeep = true;
            this.txtDrawing.Size = new System.Drawing.Size(205, 20);
            this.txtDrawing.TabIndex = 9;
            // lblMarkingSide
            this.lblMarkingSide.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMarkingSide.Location = new System.Drawing.Point(21, 4);
            this.lblMarkingSide.Name = "lblMarkingSide";
            this.lblMarkingSide.Size = new System.Drawing.Size(144, 23);
            this.lblMarkingSide.TabIndex = 0;
            this.lblMarkingSide.Text = "Marquage de l\'assemblage";
            // txtProject
            this.txtProject.Border.Class = "TextBoxBorder";
            this.txtProject.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtProject.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Project", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtProject.DisabledBackColor = System.Drawing.Color.White;
            this.txtProject.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.txtProject.FocusHighlightEnabled = true;
            this.txtProject.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProject.Location = new System.Drawing.Point(163, 91);
            this.txtProject.MaxLength = 32;
            this.txtProject.Name = "txtProject";
            this.txtProject.PreventEnterBeep = true;
            this.txtProject.Size = new System.Drawing.Size(205, 20);
            this.txtProject.TabIndex = 7;
            // chkSymmetry
            this.chkSymmetry.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkSymmetry.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "MarkingSide", true));
            this.chkSymmetry.Location = new System.Drawing.Point(338, 62);
            this.chkSymmetry.Name = "chkSymmetry";
            this.chkSymmetry.Size = new System.Drawing.Size(30, 23);
            this.chkSymmetry.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkSymmetry.TabIndex = 5;
            // chkMarkingSide
            this.chkMarkingSide.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkMarkingSide.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "MarkingSide", true));
            this.chkMarkingSide.Location = new System.Drawing.Point(338, 4);
            this.chkMarkingSide.Name = "chkMarkingSide";
            this.chkMarkingSide.Size = new System.Drawing.Size(30, 23);
            this.chkMarkingSide.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkMarkingSide.TabIndex = 1;
            // lblDrawing
            this.lblDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDrawing.Location = new System.Drawing.Point(21, 122);
            this.lblDrawing.Name = "lblDrawing";
            this.lblDrawing.Size = new System.Drawing.Size(75, 23);
            this.lblDrawing.TabIndex = 8;
            this.lblDrawing.Text = "Dessin";
            // txtTreatment
            this.txtTreatment.Border.Class = "TextBoxBorder";
            this.txtTreatment.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtTreatment.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Treatment", true));
            this.txtTreatment.DisabledBackColor = System.Drawing.Color.White;
            this.txtTreatment.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.txtTreatment.FocusHighlightEnabled = true;
            this.txtTreatment.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTreatment.Location = new System.Drawing.Point(163, 182);
            this.txtTreatment.MaxLength = 32;
            this.txtTreatment.Name = "txtTreatment";
            this.txtTreatment.PreventEnterBeep = true;
            this.txtTreatment.Size = new System.Drawing.Size(205, 20);
            this.txtTreatment.TabIndex = 13;
            // chkFlipAxis
            this.chkFlipAxis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkFlipAxis.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "FilpOptions", true));
            this.chkFlipAxis.Location = new System.Drawing.Point(338, 33);
            this.chkFlipAxis.Name = "rbtnFlipAxis";
            this.chkFlipAxis.Size = new System.Drawing.Size(30, 23);
            this.chkFlipAxis.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkFlipAxis.TabIndex = 3;
            // lblTreatment
            this.lblTreatment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTreatment.Location = new System.Drawing.Point(21, 182);
            this.lblTreatment.Name = "lblTreatment";
            this.lblTreatment.Size = new System.Drawing.Size(75, 23);
            this.lblTreatment.TabIndex = 12;
            this.lblTreatment.Text = "Traitement";
            // lblMaterialGrade
            this.lblMaterialGrade.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaterialGrade.Location = new System.Drawing.Point(21, 151);
            this.lblMaterialGrade.Name = "lblMaterialGrade";
            this.lblMaterialGrade.Size = new System.Drawing.Size(75, 23);
            this.lblMaterialGrade.TabIndex = 10;
            this.lblMaterialGrade.Text = "Nuance";
            // lblProject
            this.lblProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProject.Location = new System.Drawing.Point(21, 91);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(75, 23);
            this.lblProject.TabIndex = 6;
            this.lblProject.Text = "Affaire";
            // lblMirror
            this.lblMirror.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMirror.Location = new System.Drawing.Point(21, 62);
            this.lblMirror.Name = "lblMirror";
            this.lblMirror.Size = new System.Drawing.Size(116, 23);
            this.lblMirror.TabIndex = 4;
            this.lblMirror.Text = "Marquage symétrique";
            // lblDrawingAssembly
            this.lblDrawingAssembly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDrawingAssembly.Location = new System.Drawing.Point(21, 32);
            this.lblDrawingAssembly.Name = "lblFlip";
            this.lblDrawingAssembly.Size = new System.Drawing.Size(198, 24);
            this.lblDrawingAssembly.TabIndex = 2;
            this.lblDrawingAssembly.Text = "Inverser côté Z de l\'assemblage";
            // upImportUnit
            this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("SP_Unite", this.bsOptions, "SP_Unite", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.upImportUnit.Location = new System.Drawing.Point(165, 6);
            this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.Name = "unitPicker";
            this.upImportUnit.Size = new System.Drawing.Size(250, 20);
            this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.POSITION_MESURE;
            this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.MILLIMETRE;
            this.upImportUnit.SP_UniteObject = 0;
            this.upImportUnit.TabIndex = 0;
            // ts
            this.ts.AutoSelectAttachedControl = true;
            this.ts.CanReorderTabs = false;
            this.ts.CloseButtonVisible = false;
            this.ts.Dock = System.Windows.Forms.DockStyle.Top;
            this.ts.ForeColor = System.Drawing.Color.Black;
            this.ts.Location = new System.Drawing.Point(0, 0);
            this.ts.Name = "ts";
            this.ts.SelectedTab = this.tiOptions;
            this.ts.SelectedTabFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.ts.Size = new System.Drawing.Size(429, 27);
            this.ts.Style = eTabStripStyle.VS2005Document;
            this.ts.TabAlignment = eTabStripAlignment.Bottom;
            this.ts.TabIndex = 11;
            this.ts.TabLayoutType = eTabLayoutType.MultilineWithNavigationBox;
            this.ts.Tabs.Add(this.tiOptions);
            this.ts.Text = "tabStrip1";
            // tiOptions
            this.tiOptions.AttachedControl = this.pnlOptions;
            this.tiOptions.Name = "tiOptions";
            this.tiOptions.Text = "Paramètres d\'import";
            // pnlOptions
            this.pnlOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlOptions.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlOptions.Controls.Add(this.panelPrincipal);
            this.pnlOptions.Controls.Add(this.upImportUnit);
            this.pnlOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.Location = new System.Drawing.Point(0, 27);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(429, 312);
            this.pnlOptions.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOptions.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOptions.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlOptions.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOptions.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOptions.Style.GradientAngle = 90;
            this.pnlOptions.TabIndex = 2;
            // bsMarkLocations
            this.bsMarkLocations.DataSource = typeof(Jalvavel.Interfaces.Plm.Pcs.Import.MarkLocationCollection);
            // bsOptions
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Plm.Pcs.Import.ImportOptions);
            // labelX1
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(21, 213);
            this.labelX1.Name = "lblMarkZaxis";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 14;
            this.labelX1.Text = "Niveau milieu";
            // cboNivMark
            this.cboNivMark.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "MarkZPosition", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboNivMark.DataSource = this.bsMarkLocations;
            this.cboNivMark.DisplayMember = "Display";
            this.cboNivMark.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboNivMark.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNivMark.ForeColor = System.Drawing.Color.Black;
            this.cboNivMark.FormattingEnabled = true;
            this.cboNivMark.ItemHeight = 14;
            this.cboNivMark.Location = new System.Drawing.Point(163, 216);
            this.cboNivMark.Name = "cboNivMark";
            this.cboNivMark.Size = new System.Drawing.Size(205, 20);
            this.cboNivMark.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cboNivMark.TabIndex = 15;
            this.cboNivMark.ValueMember = "Value";
            // FormImportOptions
            this.ClientSize = new System.Drawing.Size(429, 381);
            this.Name = "formImportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.panelPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.pnlOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsMarkLocations)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GroupPanel panelPrincipal;
        private LabelX lblMaterialGrade;
        private LabelX lblDrawing;
        private LabelX lblProject;
        private LabelX lblMirror;
        private LabelX lblDrawingAssembly;
        private LabelX lblMarkingSide;
        private CheckBoxX chkSymmetry;
        private CheckBoxX chkFlipAxis;
        private LabelX lblTreatment;
        private SPTextBox txtTreatment;
        private SPTextBox txtMatGrade;
        private SPTextBox txtDrawing;
        private SPTextBox txtProject;
        private CheckBoxX chkMarkingSide;
        internal System.Windows.Forms.BindingSource bsOptions;
        internal UnitPicker upImportUnit;
        internal TabStrip ts;
        internal TabItem tiOptions;
        internal PanelEx pnlOptions;
        private LabelX labelX1;
        internal SpComboBox cboNivMark;
        private System.Windows.Forms.BindingSource bsMarkLocations;
    }
}
