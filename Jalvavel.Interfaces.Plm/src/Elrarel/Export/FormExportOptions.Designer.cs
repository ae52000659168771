#pragma warning disable 1591

namespace Jalvavel.Interfaces.Plm.Elrarel.Export
{
    public class FormExportOptions : Jalvavel.Forms.Data.Link.FormBaseExportOptions
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormExportOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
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
            this.components = new System.ComponentModel.Container();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow1 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow2 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow3 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow4 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow5 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow6 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow7 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow8 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExportOptions));
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.elrarelFileOptionsControl = new ValvoNia.UI.Cad.Controls.Elrarel.ElrarelFileExportOptionsControl();
            this.elrarelSlotsOptionsControl = new ValvoNia.UI.Cad.Controls.Elrarel.ElrarelSlotExportOptionsControl();
            this.bsElrarelFile = new System.Windows.Forms.BindingSource(this.components);
            this.pnlGrignotage = new DevComponents.DotNetBar.PanelEx();
            this.nibblingOptionControl = new ValvoNia.UI.Cad.Controls.NibblingOptionControl();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chkCutAngle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbxSC = new ValvoNia.UI.SpTextBox();
            this.lblSC = new DevComponents.DotNetBar.LabelX();
            this.tbxSL = new ValvoNia.UI.SpTextBox();
            this.lblSP = new DevComponents.DotNetBar.LabelX();
            this.lblSL = new DevComponents.DotNetBar.LabelX();
            this.tbxSP = new ValvoNia.UI.SpTextBox();
            this.tbxSRS = new ValvoNia.UI.SpTextBox();
            this.lblSRS = new DevComponents.DotNetBar.LabelX();
            this.pnlTEC = new ElnoRa.RadioButtonPanel();
            this.rdbTEC1 = new System.Windows.Forms.RadioButton();
            this.rdbTEC0 = new System.Windows.Forms.RadioButton();
            this.dstvReferenceOptions = new ElnoRa.Data.Cad.Dstv.Export.DstvReferenceExportOptionsControl();
            this.pnlSymmetries = new DevComponents.DotNetBar.PanelEx();
            this.elrarelProfilsExportOptions = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl();
            this.dstvBarHeaderExportOptionsControl = new ElnoRa.Data.Cad.Dstv.Export.DstvBarHeaderExportOptionsControl();
            this.dstvBarNestingExportOptions = new ElnoRa.Data.Cad.Dstv.Export.DstvBarNestingExportOptionsControl();
            this.dstvBarFileExportOptions = new ElnoRa.Data.Cad.Dstv.Export.DstvBarFileExportOptionsControl();
            this.pnlAutoMark = new DevComponents.DotNetBar.PanelEx();
            this.autoMarkProfileOptions = new ValvoNia.UI.Cad.Controls.AutoMarkProfileOptions();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiGrignotage = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiAutoMark = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiProfiles = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiSymmetries = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiBars = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiReferences = new DevComponents.DotNetBar.TabItem(this.components);
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.bsElrarelNibbling = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsElrarelFile)).BeginInit();
            this.pnlGrignotage.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.pnlTEC.SuspendLayout();
            this.pnlSymmetries.SuspendLayout();
            this.pnlAutoMark.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsElrarelNibbling)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 400);
            this.stateBar.Size = new System.Drawing.Size(724, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlAutoMark);
            this.pnlPrincipal.Controls.Add(this.pnlGrignotage);
            this.pnlPrincipal.Controls.Add(this.pnlSymmetries);
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Size = new System.Drawing.Size(724, 400);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.elrarelFileOptionsControl);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 27);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(724, 373);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 7;
            // 
            // elrarelFileOptionsControl
            // 
            this.elrarelFileOptionsControl.Location = new System.Drawing.Point(3, 6);
            this.elrarelFileOptionsControl.Name = "elrarelFileOptionsControl";
            this.elrarelFileOptionsControl.Size = new System.Drawing.Size(718, 282);
            this.elrarelFileOptionsControl.TabIndex = 0;
            // 
            // elrarelSlotsOptionsControl
            // 
            this.elrarelSlotsOptionsControl.Location = new System.Drawing.Point(3, 0);
            this.elrarelSlotsOptionsControl.Name = "elrarelSlotsOptionsControl";
            this.elrarelSlotsOptionsControl.Size = new System.Drawing.Size(718, 122);
            this.elrarelSlotsOptionsControl.TabIndex = 0;
            // 
            // bsElrarelFile
            // 
            this.bsElrarelFile.DataSource = typeof(ValvoNia.Cad.Elrarel.Export.ElrarelFileExportOptions);
            // 
            // pnlGrignotage
            // 
            this.pnlGrignotage.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGrignotage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGrignotage.Controls.Add(this.elrarelSlotsOptionsControl);
            this.pnlGrignotage.Controls.Add(this.nibblingOptionControl);
            this.pnlGrignotage.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGrignotage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrignotage.Location = new System.Drawing.Point(0, 27);
            this.pnlGrignotage.Name = "pnlGrignotage";
            this.pnlGrignotage.Size = new System.Drawing.Size(724, 373);
            this.pnlGrignotage.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGrignotage.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGrignotage.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGrignotage.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGrignotage.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlGrignotage.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGrignotage.Style.GradientAngle = 90;
            this.pnlGrignotage.TabIndex = 7;
            // 
            // nibblingOptionControl
            // 
            this.nibblingOptionControl.Location = new System.Drawing.Point(0, 135);
            this.nibblingOptionControl.Name = "nibblingOptionControl";
            this.nibblingOptionControl.Size = new System.Drawing.Size(724, 259);
            this.nibblingOptionControl.TabIndex = 0;
            // 
            // groupPanel3
            // 
            this.groupPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel3.Controls.Add(this.chkCutAngle);
            this.groupPanel3.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel3.Location = new System.Drawing.Point(12, 213);
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Size = new System.Drawing.Size(200, 34);
            // 
            // 
            // 
            this.groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel3.Style.BackColorGradientAngle = 90;
            this.groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderBottomWidth = 1;
            this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderLeftWidth = 1;
            this.groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderRightWidth = 1;
            this.groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderTopWidth = 1;
            this.groupPanel3.Style.CornerDiameter = 4;
            this.groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3.TabIndex = 29;
            // 
            // 
            // 
            this.chkCutAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkCutAngle.Location = new System.Drawing.Point(8, 3);
            this.chkCutAngle.Name = "chkCutAngle";
            this.chkCutAngle.Size = new System.Drawing.Size(139, 23);
            this.chkCutAngle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkCutAngle.TabIndex = 30;
            this.chkCutAngle.Text = "Compatibilité CADMAN";
            // 
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.tbxSC);
            this.groupPanel2.Controls.Add(this.lblSC);
            this.groupPanel2.Controls.Add(this.tbxSL);
            this.groupPanel2.Controls.Add(this.lblSP);
            this.groupPanel2.Controls.Add(this.lblSL);
            this.groupPanel2.Controls.Add(this.tbxSP);
            this.groupPanel2.Controls.Add(this.tbxSRS);
            this.groupPanel2.Controls.Add(this.lblSRS);
            this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel2.Location = new System.Drawing.Point(12, 6);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(200, 134);
            // 
            // 
            // 
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 28;
            // 
            // tbxSC
            // 
            // 
            // 
            // 
            this.tbxSC.Border.Class = "TextBoxBorder";
            this.tbxSC.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxSC.DisabledBackColor = System.Drawing.Color.White;
            this.tbxSC.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxSC.FocusHighlightEnabled = true;
            this.tbxSC.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxSC.Location = new System.Drawing.Point(81, 13);
            this.tbxSC.Name = "tbxSC";
            this.tbxSC.PreventEnterBeep = true;
            this.tbxSC.Size = new System.Drawing.Size(100, 20);
            this.tbxSC.TabIndex = 18;
            // 
            // lblSC
            // 
            // 
            // 
            // 
            this.lblSC.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSC.Location = new System.Drawing.Point(8, 10);
            this.lblSC.Name = "lblSC";
            this.lblSC.Size = new System.Drawing.Size(67, 23);
            this.lblSC.TabIndex = 17;
            this.lblSC.Text = "SC (mm) : ";
            // 
            // tbxSL
            // 
            // 
            // 
            // 
            this.tbxSL.Border.Class = "TextBoxBorder";
            this.tbxSL.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxSL.DisabledBackColor = System.Drawing.Color.White;
            this.tbxSL.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxSL.FocusHighlightEnabled = true;
            this.tbxSL.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxSL.Location = new System.Drawing.Point(81, 68);
            this.tbxSL.Name = "tbxSL";
            this.tbxSL.PreventEnterBeep = true;
            this.tbxSL.Size = new System.Drawing.Size(100, 20);
            this.tbxSL.TabIndex = 26;
            // 
            // lblSP
            // 
            // 
            // 
            // 
            this.lblSP.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSP.Location = new System.Drawing.Point(8, 36);
            this.lblSP.Name = "lblSP";
            this.lblSP.Size = new System.Drawing.Size(67, 23);
            this.lblSP.TabIndex = 19;
            this.lblSP.Text = "SP (mm) : ";
            // 
            // lblSL
            // 
            // 
            // 
            // 
            this.lblSL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSL.Location = new System.Drawing.Point(8, 65);
            this.lblSL.Name = "lblSL";
            this.lblSL.Size = new System.Drawing.Size(67, 23);
            this.lblSL.TabIndex = 25;
            this.lblSL.Text = "SL (mm) : ";
            // 
            // tbxSP
            // 
            // 
            // 
            // 
            this.tbxSP.Border.Class = "TextBoxBorder";
            this.tbxSP.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxSP.DisabledBackColor = System.Drawing.Color.White;
            this.tbxSP.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxSP.FocusHighlightEnabled = true;
            this.tbxSP.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxSP.Location = new System.Drawing.Point(81, 39);
            this.tbxSP.Name = "tbxSP";
            this.tbxSP.PreventEnterBeep = true;
            this.tbxSP.Size = new System.Drawing.Size(100, 20);
            this.tbxSP.TabIndex = 20;
            // 
            // tbxSRS
            // 
            // 
            // 
            // 
            this.tbxSRS.Border.Class = "TextBoxBorder";
            this.tbxSRS.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxSRS.DisabledBackColor = System.Drawing.Color.White;
            this.tbxSRS.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxSRS.FocusHighlightEnabled = true;
            this.tbxSRS.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxSRS.Location = new System.Drawing.Point(81, 94);
            this.tbxSRS.Name = "tbxSRS";
            this.tbxSRS.PreventEnterBeep = true;
            this.tbxSRS.Size = new System.Drawing.Size(100, 20);
            this.tbxSRS.TabIndex = 24;
            // 
            // lblSRS
            // 
            // 
            // 
            // 
            this.lblSRS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSRS.Location = new System.Drawing.Point(8, 91);
            this.lblSRS.Name = "lblSRS";
            this.lblSRS.Size = new System.Drawing.Size(67, 23);
            this.lblSRS.TabIndex = 23;
            this.lblSRS.Text = "SRS (mm) : ";
            // 
            // pnlTEC
            // 
            this.pnlTEC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlTEC.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTEC.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlTEC.Controls.Add(this.rdbTEC1);
            this.pnlTEC.Controls.Add(this.rdbTEC0);
            this.pnlTEC.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTEC.Location = new System.Drawing.Point(12, 146);
            this.pnlTEC.Name = "pnlTEC";
            this.pnlTEC.Size = new System.Drawing.Size(200, 52);
            // 
            // 
            // 
            this.pnlTEC.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlTEC.Style.BackColorGradientAngle = 90;
            this.pnlTEC.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlTEC.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlTEC.Style.BorderBottomWidth = 1;
            this.pnlTEC.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlTEC.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlTEC.Style.BorderLeftWidth = 1;
            this.pnlTEC.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlTEC.Style.BorderRightWidth = 1;
            this.pnlTEC.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlTEC.Style.BorderTopWidth = 1;
            this.pnlTEC.Style.CornerDiameter = 4;
            this.pnlTEC.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlTEC.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlTEC.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTEC.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.pnlTEC.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlTEC.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlTEC.TabIndex = 27;
            this.pnlTEC.Text = "TEC :  ";
            this.pnlTEC.Value = 0;
            this.pnlTEC.ValueObject = 0;
            // 
            // rdbTEC1
            // 
            this.rdbTEC1.AutoSize = true;
            this.rdbTEC1.Location = new System.Drawing.Point(131, 3);
            this.rdbTEC1.Name = "rdbTEC1";
            this.rdbTEC1.Size = new System.Drawing.Size(31, 17);
            this.rdbTEC1.TabIndex = 1;
            this.rdbTEC1.TabStop = true;
            this.rdbTEC1.Text = "1";
            this.rdbTEC1.UseVisualStyleBackColor = true;
            // 
            // rdbTEC0
            // 
            this.rdbTEC0.AutoSize = true;
            this.rdbTEC0.Location = new System.Drawing.Point(34, 3);
            this.rdbTEC0.Name = "rdbTEC0";
            this.rdbTEC0.Size = new System.Drawing.Size(31, 17);
            this.rdbTEC0.TabIndex = 0;
            this.rdbTEC0.TabStop = true;
            this.rdbTEC0.Text = "0";
            this.rdbTEC0.UseVisualStyleBackColor = true;
            // 
            // dstvReferenceOptions
            // 
            this.dstvReferenceOptions.Location = new System.Drawing.Point(0, 0);
            this.dstvReferenceOptions.Name = "dstvReferenceOptions";
            this.dstvReferenceOptions.Size = new System.Drawing.Size(365, 328);
            this.dstvReferenceOptions.TabIndex = 0;
            // 
            // pnlSymmetries
            // 
            this.pnlSymmetries.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSymmetries.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlSymmetries.Controls.Add(this.elrarelProfilsExportOptions);
            this.pnlSymmetries.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlSymmetries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSymmetries.Location = new System.Drawing.Point(0, 27);
            this.pnlSymmetries.Name = "pnlSymmetries";
            this.pnlSymmetries.Size = new System.Drawing.Size(724, 373);
            this.pnlSymmetries.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSymmetries.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSymmetries.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSymmetries.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSymmetries.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSymmetries.Style.GradientAngle = 90;
            this.pnlSymmetries.TabIndex = 34;
            // 
            // elrarelProfilsExportOptions
            // 
            this.elrarelProfilsExportOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elrarelProfilsExportOptions.Location = new System.Drawing.Point(0, 0);
            this.elrarelProfilsExportOptions.Name = "elrarelProfilsExportOptions";
            this.elrarelProfilsExportOptions.Options = null;
            symmetriesControlRow1.AuthorizeNone = true;
            symmetriesControlRow1.AuthorizeRotation = true;
            symmetriesControlRow1.AuthorizeSymmetryX = true;
            symmetriesControlRow1.AuthorizeSymmetryY = true;
            symmetriesControlRow1.ProfileType = ValvoNia.Cad.Cam3D.SectionType.HEA;
            symmetriesControlRow2.AuthorizeNone = false;
            symmetriesControlRow2.AuthorizeRotation = true;
            symmetriesControlRow2.AuthorizeSymmetryX = true;
            symmetriesControlRow2.AuthorizeSymmetryY = false;
            symmetriesControlRow2.ProfileType = ValvoNia.Cad.Cam3D.SectionType.HEB;
            symmetriesControlRow3.AuthorizeNone = false;
            symmetriesControlRow3.AuthorizeRotation = true;
            symmetriesControlRow3.AuthorizeSymmetryX = true;
            symmetriesControlRow3.AuthorizeSymmetryY = false;
            symmetriesControlRow3.ProfileType = ValvoNia.Cad.Cam3D.SectionType.HEM;
            symmetriesControlRow4.AuthorizeNone = true;
            symmetriesControlRow4.AuthorizeRotation = true;
            symmetriesControlRow4.AuthorizeSymmetryX = true;
            symmetriesControlRow4.AuthorizeSymmetryY = true;
            symmetriesControlRow4.ProfileType = ValvoNia.Cad.Cam3D.SectionType.IPE;
            symmetriesControlRow5.AuthorizeNone = true;
            symmetriesControlRow5.AuthorizeRotation = true;
            symmetriesControlRow5.AuthorizeSymmetryX = true;
            symmetriesControlRow5.AuthorizeSymmetryY = true;
            symmetriesControlRow5.ProfileType = ValvoNia.Cad.Cam3D.SectionType.IPN;
            symmetriesControlRow6.AuthorizeNone = true;
            symmetriesControlRow6.AuthorizeRotation = true;
            symmetriesControlRow6.AuthorizeSymmetryX = true;
            symmetriesControlRow6.AuthorizeSymmetryY = true;
            symmetriesControlRow6.ProfileType = ValvoNia.Cad.Cam3D.SectionType.UPE;
            symmetriesControlRow7.AuthorizeNone = false;
            symmetriesControlRow7.AuthorizeRotation = false;
            symmetriesControlRow7.AuthorizeSymmetryX = true;
            symmetriesControlRow7.AuthorizeSymmetryY = true;
            symmetriesControlRow7.ProfileType = ValvoNia.Cad.Cam3D.SectionType.Circular;
            symmetriesControlRow8.AuthorizeNone = false;
            symmetriesControlRow8.AuthorizeRotation = true;
            symmetriesControlRow8.AuthorizeSymmetryX = true;
            symmetriesControlRow8.AuthorizeSymmetryY = false;
            symmetriesControlRow8.ProfileType = ValvoNia.Cad.Cam3D.SectionType.L;
            this.elrarelProfilsExportOptions.Profiles = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow[] {
        symmetriesControlRow1,
        symmetriesControlRow2,
        symmetriesControlRow3,
        symmetriesControlRow4,
        symmetriesControlRow5,
        symmetriesControlRow6,
        symmetriesControlRow7,
        symmetriesControlRow8};
            this.elrarelProfilsExportOptions.Size = new System.Drawing.Size(724, 373);
            this.elrarelProfilsExportOptions.TabIndex = 0;
            // 
            // dstvBarHeaderExportOptionsControl
            // 
            this.dstvBarHeaderExportOptionsControl.Location = new System.Drawing.Point(363, 201);
            this.dstvBarHeaderExportOptionsControl.Name = "dstvBarHeaderExportOptionsControl";
            this.dstvBarHeaderExportOptionsControl.Size = new System.Drawing.Size(353, 157);
            this.dstvBarHeaderExportOptionsControl.TabIndex = 2;
            // 
            // dstvBarNestingExportOptions
            // 
            this.dstvBarNestingExportOptions.Location = new System.Drawing.Point(363, 6);
            this.dstvBarNestingExportOptions.Name = "dstvBarNestingExportOptions";
            this.dstvBarNestingExportOptions.Size = new System.Drawing.Size(354, 189);
            this.dstvBarNestingExportOptions.TabIndex = 1;
            // 
            // dstvBarFileExportOptions
            // 
            this.dstvBarFileExportOptions.Location = new System.Drawing.Point(3, 6);
            this.dstvBarFileExportOptions.Name = "dstvBarFileExportOptions";
            this.dstvBarFileExportOptions.Size = new System.Drawing.Size(354, 320);
            this.dstvBarFileExportOptions.TabIndex = 0;
            // 
            // pnlAutoMark
            // 
            this.pnlAutoMark.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlAutoMark.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlAutoMark.Controls.Add(this.autoMarkProfileOptions);
            this.pnlAutoMark.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlAutoMark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAutoMark.Location = new System.Drawing.Point(0, 27);
            this.pnlAutoMark.Name = "pnlAutoMark";
            this.pnlAutoMark.Padding = new System.Windows.Forms.Padding(10);
            this.pnlAutoMark.Size = new System.Drawing.Size(724, 373);
            this.pnlAutoMark.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlAutoMark.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlAutoMark.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlAutoMark.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlAutoMark.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlAutoMark.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlAutoMark.Style.GradientAngle = 90;
            this.pnlAutoMark.TabIndex = 66;
            // 
            // autoMarkProfileOptions
            // 
            this.autoMarkProfileOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoMarkProfileOptions.Location = new System.Drawing.Point(10, 10);
            this.autoMarkProfileOptions.Name = "autoMarkProfileOptions";
            this.autoMarkProfileOptions.Size = new System.Drawing.Size(704, 353);
            this.autoMarkProfileOptions.TabIndex = 0;
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = false;
            this.tsGeneral.CloseButtonVisible = false;
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(0, 0);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(724, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.StyleManagerControlled;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsGeneral.TabIndex = 6;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultiLineWithNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiGrignotage);
            this.tsGeneral.Tabs.Add(this.tiAutoMark);
            this.tsGeneral.Tabs.Add(this.tiProfiles);
            this.tsGeneral.Text = "tabStrip1";
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";
            // 
            // tiGrignotage
            // 
            this.tiGrignotage.AttachedControl = this.pnlGrignotage;
            this.tiGrignotage.Name = "tiGrignotage";
            this.tiGrignotage.Text = "Grignotage";
            // 
            // tiAutoMark
            // 
            this.tiAutoMark.AttachedControl = this.pnlAutoMark;
            this.tiAutoMark.Name = "tiAutoMark";
            this.tiAutoMark.Text = "Identification";
            // 
            // tiProfiles
            // 
            this.tiProfiles.AttachedControl = this.pnlSymmetries;
            this.tiProfiles.Name = "tiProfiles";
            this.tiProfiles.Text = "Profilés";
            // 
            // tiSymmetries
            // 
            this.tiSymmetries.AttachedControl = this.pnlSymmetries;
            this.tiSymmetries.Name = "tiSymmetries";
            this.tiSymmetries.Text = "Async";
            // 
            // tiBars
            // 
            this.tiBars.Name = "tiBars";
            this.tiBars.Text = "Barres";
            // 
            // tiReferences
            // 
            this.tiReferences.Name = "tiReferences";
            this.tiReferences.Text = "References";
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ExportOptions);
            // 
            // bsElrarelNibbling
            // 
            this.bsElrarelNibbling.DataSource = typeof(ValvoNia.Cad.Elrarel.Export.ElrarelSlotsOptions);
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(724, 442);
            this.HelpId = 156;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsElrarelFile)).EndInit();
            this.pnlGrignotage.ResumeLayout(false);
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.pnlTEC.ResumeLayout(false);
            this.pnlTEC.PerformLayout();
            this.pnlSymmetries.ResumeLayout(false);
            this.pnlAutoMark.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsElrarelNibbling)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal DevComponents.DotNetBar.PanelEx pnlGeneral;
        internal DevComponents.DotNetBar.PanelEx pnlGrignotage;
        internal ElnoRa.Data.Cad.Dstv.Export.DstvBarFileExportOptionsControl dstvBarFileExportOptions;
        internal ElnoRa.Data.Cad.Dstv.Export.DstvReferenceExportOptionsControl dstvReferenceOptions;
        internal ElnoRa.Data.Cad.Dstv.Export.DstvBarNestingExportOptionsControl dstvBarNestingExportOptions;
        internal DevComponents.DotNetBar.PanelEx pnlSymmetries;
        internal DevComponents.DotNetBar.PanelEx pnlAutoMark;
        internal ValvoNia.UI.Cad.Controls.AutoMarkProfileOptions autoMarkProfileOptions;
        internal ElnoRa.Data.Cad.Dstv.Export.DstvBarHeaderExportOptionsControl dstvBarHeaderExportOptionsControl;
        internal ValvoNia.UI.Cad.Controls.Elrarel.ElrarelFileExportOptionsControl elrarelFileOptionsControl;
        internal ValvoNia.UI.Cad.Controls.Elrarel.ElrarelSlotExportOptionsControl elrarelSlotsOptionsControl;
        internal DevComponents.DotNetBar.TabStrip tsGeneral;
        internal DevComponents.DotNetBar.TabItem tiProfiles;
        internal DevComponents.DotNetBar.TabItem tiAutoMark;
        internal DevComponents.DotNetBar.TabItem tiBars;
        internal DevComponents.DotNetBar.TabItem tiSymmetries;
        internal DevComponents.DotNetBar.TabItem tiReferences;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.TabItem tiGrignotage;
        internal ValvoNia.UI.Cad.Controls.SymmetriesExportControl elrarelProfilsExportOptions;
        internal ValvoNia.UI.Cad.Controls.NibblingOptionControl nibblingOptionControl;
        internal DevComponents.DotNetBar.LabelX lblSC;
        internal ValvoNia.UI.SpTextBox tbxSP;
        internal DevComponents.DotNetBar.LabelX lblSP;
        internal ValvoNia.UI.SpTextBox tbxSC;
        internal ValvoNia.UI.SpTextBox tbxSL;
        internal DevComponents.DotNetBar.LabelX lblSL;
        internal ValvoNia.UI.SpTextBox tbxSRS;
        internal DevComponents.DotNetBar.LabelX lblSRS;
        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        internal ElnoRa.RadioButtonPanel pnlTEC;
        internal System.Windows.Forms.RadioButton rdbTEC1;
        internal System.Windows.Forms.RadioButton rdbTEC0;
        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkCutAngle;
        internal System.Windows.Forms.BindingSource bsOptions;
        internal System.Windows.Forms.BindingSource bsElrarelFile;
        internal System.Windows.Forms.BindingSource bsElrarelNibbling;
    }
}

#pragma warning restore 1591
