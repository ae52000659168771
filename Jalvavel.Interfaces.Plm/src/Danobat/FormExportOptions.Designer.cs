namespace Jalvavel.Interfaces.Plm.Danobat
{
    partial class FormExportOptions
    {
        /////<summary>
        ///// Variable nécessaire au concepteur.
        /////</summary>
        private System.ComponentModel.IContainer components = null;

        /////<summary>
        ///// Nettoyage des ressources utilisées.
        /////</summary>
        ///// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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

        #region Code généré par le Concepteur Windows Form
        /////<summary>
        ///// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        ///// le contenu de cette méthode avec l'éditeur de code.
        /////</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow1 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow2 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow3 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow4 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow5 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow6 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow7 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            this.tsOptions = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.gpnlUnit = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbUnit = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.gpnlMachine = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbMachine = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tbPointingDiameter = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbToolsCnt = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblDefaultDiameter = new DevComponents.DotNetBar.LabelX();
            this.lblTools = new DevComponents.DotNetBar.LabelX();
            this.lblMachine = new DevComponents.DotNetBar.LabelX();
            this.gpnlOptions = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbRoundedDigits = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbScribingFastSpeed = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbSawOffset = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbSlotDistance = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblRoundedDigits = new DevComponents.DotNetBar.LabelX();
            this.lblScribingFastSpeed = new DevComponents.DotNetBar.LabelX();
            this.lblSawOffset = new DevComponents.DotNetBar.LabelX();
            this.lblSlotDistance = new DevComponents.DotNetBar.LabelX();
            this.drivingQuadrant = new Jalvavel.Interfaces.Plm.Common.DrivingQuadrant();
            this.tiCutting = new DevComponents.DotNetBar.TabItem(this.components);
            this.spdgvCutting = new ElnoRa.SP_DataGridView();
            this.cuttingDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tiTools = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.spdgvTools = new ElnoRa.SP_DataGridView();
            this.toolsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tiAutoMark = new DevComponents.DotNetBar.TabItem(this.components);
            this.autoMarkProfileOptions = new ValvoNia.UI.Cad.Controls.AutoMarkProfileOptions();
            this.tiProfils = new DevComponents.DotNetBar.TabItem(this.components);
            this.symmetriesExportControl = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl();
            this.spDblInSRS = new ValvoNia.UI.SpDoubleInput();
            this.spTextBoxDropDown3 = new ValvoNia.UI.SpTextBoxDropDown();
            this.spTextBoxDropDown2 = new ValvoNia.UI.SpTextBoxDropDown();
            this.toolsBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.gpnlUnit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.gpnlMachine.SuspendLayout();
            this.gpnlOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spdgvCutting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cuttingDataBindingSource)).BeginInit();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spdgvTools)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDblInSRS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolsBindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 340);
            this.stateBar.Margin = new System.Windows.Forms.Padding(4);
            this.stateBar.MaximumSize = new System.Drawing.Size(0, 52);
            this.stateBar.MinimumSize = new System.Drawing.Size(0, 52);
            this.stateBar.Size = new System.Drawing.Size(580, 52);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlPrincipal.Location = new System.Drawing.Point(667, 628);
            this.pnlPrincipal.Margin = new System.Windows.Forms.Padding(4);
            this.pnlPrincipal.Size = new System.Drawing.Size(25, 23);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // tsOptions
            // 
            this.tsOptions.Text = "tsOptions";
            this.tsOptions.AutoSelectAttachedControl = true;
            this.tsOptions.CanReorderTabs = false;
            this.tsOptions.CloseButtonVisible = false;
            this.tsOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsOptions.Location = new System.Drawing.Point(0, 0);
            this.tsOptions.Name = "tsOptions";
            this.tsOptions.SelectedTab = this.tiGeneral;
            this.tsOptions.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsOptions.Size = new System.Drawing.Size(580, 27);
            this.tsOptions.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tsOptions.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsOptions.TabIndex = 7;
            this.tsOptions.Tabs.Add(this.tiGeneral);
            this.tsOptions.Tabs.Add(this.tiCutting);
            this.tsOptions.Tabs.Add(this.tiTools);
            this.tsOptions.Tabs.Add(this.tiAutoMark);
            this.tsOptions.Tabs.Add(this.tiProfils);
            this.tsOptions.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsOptions.ForeColor = System.Drawing.Color.Black;
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.gpnlUnit);
            this.pnlGeneral.Controls.Add(this.gpnlMachine);
            this.pnlGeneral.Controls.Add(this.gpnlOptions);
            this.pnlGeneral.Controls.Add(this.drivingQuadrant);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 27);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(580, 365);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 29;
            // 
            // gpnlUnit
            // 
            this.gpnlUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpnlUnit.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpnlUnit.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpnlUnit.Controls.Add(this.cbUnit);
            this.gpnlUnit.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpnlUnit.Location = new System.Drawing.Point(223, 92);
            this.gpnlUnit.Name = "gpnlUnit";
            this.gpnlUnit.Size = new System.Drawing.Size(105, 52);
            // 
            // 
            // 
            this.gpnlUnit.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpnlUnit.Style.BackColorGradientAngle = 90;
            this.gpnlUnit.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpnlUnit.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlUnit.Style.BorderBottomWidth = 1;
            this.gpnlUnit.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpnlUnit.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlUnit.Style.BorderLeftWidth = 1;
            this.gpnlUnit.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlUnit.Style.BorderRightWidth = 1;
            this.gpnlUnit.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlUnit.Style.BorderTopWidth = 1;
            this.gpnlUnit.Style.CornerDiameter = 4;
            this.gpnlUnit.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpnlUnit.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpnlUnit.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpnlUnit.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpnlUnit.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpnlUnit.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpnlUnit.TabIndex = 9;
            this.gpnlUnit.Text = "Unité";
            // 
            // cbUnit
            // 
            this.cbUnit.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this.bsOptions, "Unit", true));
            this.cbUnit.DisplayMember = "Text";
            this.cbUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbUnit.ForeColor = System.Drawing.Color.Black;
            this.cbUnit.FormattingEnabled = true;
            this.cbUnit.ItemHeight = 14;
            this.cbUnit.Location = new System.Drawing.Point(3, 7);
            this.cbUnit.Name = "cbUnit";
            this.cbUnit.Size = new System.Drawing.Size(93, 20);
            this.cbUnit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbUnit.TabIndex = 8;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Plm.Danobat.ExportOptions);
            // 
            // gpnlMachine
            // 
            this.gpnlMachine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpnlMachine.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpnlMachine.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpnlMachine.Controls.Add(this.cbMachine);
            this.gpnlMachine.Controls.Add(this.tbPointingDiameter);
            this.gpnlMachine.Controls.Add(this.tbToolsCnt);
            this.gpnlMachine.Controls.Add(this.lblDefaultDiameter);
            this.gpnlMachine.Controls.Add(this.lblTools);
            this.gpnlMachine.Controls.Add(this.lblMachine);
            this.gpnlMachine.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpnlMachine.Location = new System.Drawing.Point(12, 150);
            this.gpnlMachine.Name = "gpnlMachine";
            this.gpnlMachine.Size = new System.Drawing.Size(205, 111);
            // 
            // 
            // 
            this.gpnlMachine.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpnlMachine.Style.BackColorGradientAngle = 90;
            this.gpnlMachine.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpnlMachine.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlMachine.Style.BorderBottomWidth = 1;
            this.gpnlMachine.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpnlMachine.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlMachine.Style.BorderLeftWidth = 1;
            this.gpnlMachine.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlMachine.Style.BorderRightWidth = 1;
            this.gpnlMachine.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlMachine.Style.BorderTopWidth = 1;
            this.gpnlMachine.Style.CornerDiameter = 4;
            this.gpnlMachine.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpnlMachine.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpnlMachine.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpnlMachine.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpnlMachine.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpnlMachine.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpnlMachine.TabIndex = 8;
            this.gpnlMachine.Text = "Machine";
            // 
            // cbMachine
            // 
            this.cbMachine.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this.bsOptions, "Machine", true));
            this.cbMachine.DisplayMember = "Text";
            this.cbMachine.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbMachine.ForeColor = System.Drawing.Color.Black;
            this.cbMachine.FormattingEnabled = true;
            this.cbMachine.ItemHeight = 14;
            this.cbMachine.Location = new System.Drawing.Point(106, 6);
            this.cbMachine.Name = "cbMachine";
            this.cbMachine.Size = new System.Drawing.Size(78, 20);
            this.cbMachine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbMachine.TabIndex = 7;
            this.cbMachine.SelectedIndexChanged += new System.EventHandler(this.cbMachine_SelectedIndexChanged);
            // 
            // tbPointingDiameter
            // 
            this.tbPointingDiameter.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbPointingDiameter.Border.Class = "TextBoxBorder";
            this.tbPointingDiameter.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPointingDiameter.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "PointingDiameterText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbPointingDiameter.DisabledBackColor = System.Drawing.Color.White;
            this.tbPointingDiameter.ForeColor = System.Drawing.Color.Black;
            this.tbPointingDiameter.Location = new System.Drawing.Point(106, 64);
            this.tbPointingDiameter.Name = "tbPointingDiameter";
            this.tbPointingDiameter.PreventEnterBeep = true;
            this.tbPointingDiameter.Size = new System.Drawing.Size(78, 20);
            this.tbPointingDiameter.TabIndex = 6;
            // 
            // tbToolsCnt
            // 
            this.tbToolsCnt.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbToolsCnt.Border.Class = "TextBoxBorder";
            this.tbToolsCnt.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbToolsCnt.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "ToolsCountText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbToolsCnt.DisabledBackColor = System.Drawing.Color.White;
            this.tbToolsCnt.ForeColor = System.Drawing.Color.Black;
            this.tbToolsCnt.Location = new System.Drawing.Point(106, 35);
            this.tbToolsCnt.Name = "tbToolsCnt";
            this.tbToolsCnt.PreventEnterBeep = true;
            this.tbToolsCnt.Size = new System.Drawing.Size(78, 20);
            this.tbToolsCnt.TabIndex = 5;
            // 
            // lblDefaultDiameter
            // 
            // 
            // 
            // 
            this.lblDefaultDiameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDefaultDiameter.Location = new System.Drawing.Point(3, 61);
            this.lblDefaultDiameter.Name = "lblDefaultDiameter";
            this.lblDefaultDiameter.Size = new System.Drawing.Size(97, 23);
            this.lblDefaultDiameter.TabIndex = 2;
            this.lblDefaultDiameter.Text = "Pointing diameter";
            // 
            // lblTools
            // 
            // 
            // 
            // 
            this.lblTools.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTools.Location = new System.Drawing.Point(3, 32);
            this.lblTools.Name = "lblTools";
            this.lblTools.Size = new System.Drawing.Size(97, 23);
            this.lblTools.TabIndex = 1;
            this.lblTools.Text = "Outils";
            // 
            // lblMachine
            // 
            // 
            // 
            // 
            this.lblMachine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMachine.Location = new System.Drawing.Point(3, 3);
            this.lblMachine.Name = "lblMachine";
            this.lblMachine.Size = new System.Drawing.Size(97, 23);
            this.lblMachine.TabIndex = 0;
            this.lblMachine.Text = "Machine";
            // 
            // gpnlOptions
            // 
            this.gpnlOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpnlOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpnlOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpnlOptions.Controls.Add(this.tbRoundedDigits);
            this.gpnlOptions.Controls.Add(this.tbScribingFastSpeed);
            this.gpnlOptions.Controls.Add(this.tbSawOffset);
            this.gpnlOptions.Controls.Add(this.tbSlotDistance);
            this.gpnlOptions.Controls.Add(this.lblRoundedDigits);
            this.gpnlOptions.Controls.Add(this.lblScribingFastSpeed);
            this.gpnlOptions.Controls.Add(this.lblSawOffset);
            this.gpnlOptions.Controls.Add(this.lblSlotDistance);
            this.gpnlOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpnlOptions.Location = new System.Drawing.Point(12, 6);
            this.gpnlOptions.Name = "gpnlOptions";
            this.gpnlOptions.Size = new System.Drawing.Size(205, 138);
            // 
            // 
            // 
            this.gpnlOptions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpnlOptions.Style.BackColorGradientAngle = 90;
            this.gpnlOptions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpnlOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlOptions.Style.BorderBottomWidth = 1;
            this.gpnlOptions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpnlOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlOptions.Style.BorderLeftWidth = 1;
            this.gpnlOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlOptions.Style.BorderRightWidth = 1;
            this.gpnlOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnlOptions.Style.BorderTopWidth = 1;
            this.gpnlOptions.Style.CornerDiameter = 4;
            this.gpnlOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpnlOptions.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpnlOptions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpnlOptions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpnlOptions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpnlOptions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpnlOptions.TabIndex = 5;
            this.gpnlOptions.Text = "Options";
            // 
            // tbRoundedDigits
            // 
            this.tbRoundedDigits.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbRoundedDigits.Border.Class = "TextBoxBorder";
            this.tbRoundedDigits.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRoundedDigits.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "RoundedDigits", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbRoundedDigits.DisabledBackColor = System.Drawing.Color.White;
            this.tbRoundedDigits.ForeColor = System.Drawing.Color.Black;
            this.tbRoundedDigits.Location = new System.Drawing.Point(106, 93);
            this.tbRoundedDigits.Name = "tbRoundedDigits";
            this.tbRoundedDigits.PreventEnterBeep = true;
            this.tbRoundedDigits.Size = new System.Drawing.Size(78, 20);
            this.tbRoundedDigits.TabIndex = 7;
            // 
            // tbScribingFastSpeed
            // 
            this.tbScribingFastSpeed.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbScribingFastSpeed.Border.Class = "TextBoxBorder";
            this.tbScribingFastSpeed.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbScribingFastSpeed.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "ScribingFastSpeed", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbScribingFastSpeed.DisabledBackColor = System.Drawing.Color.White;
            this.tbScribingFastSpeed.ForeColor = System.Drawing.Color.Black;
            this.tbScribingFastSpeed.Location = new System.Drawing.Point(106, 64);
            this.tbScribingFastSpeed.Name = "tbScribingFastSpeed";
            this.tbScribingFastSpeed.PreventEnterBeep = true;
            this.tbScribingFastSpeed.Size = new System.Drawing.Size(78, 20);
            this.tbScribingFastSpeed.TabIndex = 6;
            // 
            // tbSawOffset
            // 
            this.tbSawOffset.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbSawOffset.Border.Class = "TextBoxBorder";
            this.tbSawOffset.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSawOffset.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "SawTeethOffset", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbSawOffset.DisabledBackColor = System.Drawing.Color.White;
            this.tbSawOffset.ForeColor = System.Drawing.Color.Black;
            this.tbSawOffset.Location = new System.Drawing.Point(106, 35);
            this.tbSawOffset.Name = "tbSawOffset";
            this.tbSawOffset.PreventEnterBeep = true;
            this.tbSawOffset.Size = new System.Drawing.Size(78, 20);
            this.tbSawOffset.TabIndex = 5;
            // 
            // tbSlotDistance
            // 
            this.tbSlotDistance.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbSlotDistance.Border.Class = "TextBoxBorder";
            this.tbSlotDistance.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSlotDistance.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "MinSpacePath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbSlotDistance.DisabledBackColor = System.Drawing.Color.White;
            this.tbSlotDistance.ForeColor = System.Drawing.Color.Black;
            this.tbSlotDistance.Location = new System.Drawing.Point(106, 6);
            this.tbSlotDistance.Name = "tbSlotDistance";
            this.tbSlotDistance.PreventEnterBeep = true;
            this.tbSlotDistance.Size = new System.Drawing.Size(78, 20);
            this.tbSlotDistance.TabIndex = 4;
            // 
            // lblRoundedDigits
            // 
            // 
            // 
            // 
            this.lblRoundedDigits.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRoundedDigits.Location = new System.Drawing.Point(3, 90);
            this.lblRoundedDigits.Name = "lblRoundedDigits";
            this.lblRoundedDigits.Size = new System.Drawing.Size(97, 23);
            this.lblRoundedDigits.TabIndex = 3;
            this.lblRoundedDigits.Text = "Décimale max";
            // 
            // lblScribingFastSpeed
            // 
            // 
            // 
            // 
            this.lblScribingFastSpeed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblScribingFastSpeed.Location = new System.Drawing.Point(3, 61);
            this.lblScribingFastSpeed.Name = "lblScribingFastSpeed";
            this.lblScribingFastSpeed.Size = new System.Drawing.Size(97, 23);
            this.lblScribingFastSpeed.TabIndex = 2;
            this.lblScribingFastSpeed.Text = "Vitesse de tracé";
            // 
            // lblSawOffset
            // 
            // 
            // 
            // 
            this.lblSawOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSawOffset.Location = new System.Drawing.Point(3, 32);
            this.lblSawOffset.Name = "lblSawOffset";
            this.lblSawOffset.Size = new System.Drawing.Size(97, 23);
            this.lblSawOffset.TabIndex = 1;
            this.lblSawOffset.Text = "Saw offset";
            // 
            // lblSlotDistance
            // 
            // 
            // 
            // 
            this.lblSlotDistance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSlotDistance.Location = new System.Drawing.Point(3, 3);
            this.lblSlotDistance.Name = "lblSlotDistance";
            this.lblSlotDistance.Size = new System.Drawing.Size(97, 23);
            this.lblSlotDistance.TabIndex = 0;
            this.lblSlotDistance.Text = "Distance mini";
            // 
            // drivingQuadrant
            // 
            this.drivingQuadrant.DataBindings.Add(new System.Windows.Forms.Binding("SelectedQuadrant", this.bsOptions, "SelectedQuadrant", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.drivingQuadrant.Location = new System.Drawing.Point(223, 6);
            this.drivingQuadrant.MaximumSize = new System.Drawing.Size(105, 80);
            this.drivingQuadrant.MinimumSize = new System.Drawing.Size(105, 80);
            this.drivingQuadrant.Name = "drivingQuadrant";
            // Another version's DrivingQuadrantTypes.Bar (in no part): the bar quadrant, 1 as the bar exports' screens (Geka, Valsaro) give it.
            this.drivingQuadrant.QuadrantObject = 1;
            this.drivingQuadrant.Size = new System.Drawing.Size(105, 80);
            this.drivingQuadrant.TabIndex = 0;
            // 
            // tiCutting
            // 
            this.tiCutting.AttachedControl = this.spdgvCutting;
            this.tiCutting.Name = "tiCutting";
            this.tiCutting.Text = "Utillage";
            // 
            // spdgvCutting
            // 
            this.spdgvCutting.AllowExpandButtons = false;
            this.spdgvCutting.AllowUserToAddRows = true;
            this.spdgvCutting.AllowUserToChangeEditGrid = true;
            this.spdgvCutting.AllowUserToDeleteRows = true;
            this.spdgvCutting.AllowUserToResizeColumns = true;
            this.spdgvCutting.AllowUserToResizeRows = true;
            this.spdgvCutting.AutoGenerateColumns = false;
            this.spdgvCutting.BackgroundColor = System.Drawing.Color.White;
            this.spdgvCutting.CanEditGrid = true;
            this.spdgvCutting.CanShowToolBar = true;
            this.spdgvCutting.ColumnHeaderVisible = true;
            this.spdgvCutting.DataMember = "";
            this.spdgvCutting.DataSource = this.cuttingDataBindingSource;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.spdgvCutting.DefaultCellStyle = dataGridViewCellStyle5;
            this.spdgvCutting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spdgvCutting.EditGrid = false;
            this.spdgvCutting.EnableButtonNewInBar = true;
            this.spdgvCutting.EnableButtonSupprInBar = true;
            this.spdgvCutting.EnableWaitAnim = false;
            this.spdgvCutting.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.spdgvCutting.Location = new System.Drawing.Point(0, 27);
            this.spdgvCutting.ManualConfigMode = false;
            this.spdgvCutting.Margin = new System.Windows.Forms.Padding(4);
            this.spdgvCutting.MultiSelect = true;
            this.spdgvCutting.Name = "spdgvCutting";
            this.spdgvCutting.OverridedParent = null;
            this.spdgvCutting.RowHeadersVisible = true;
            this.spdgvCutting.SaveConfig = false;
            this.spdgvCutting.ShowColumnContextMenu = true;
            this.spdgvCutting.ShowToolBar = true;
            this.spdgvCutting.Size = new System.Drawing.Size(580, 313);
            this.spdgvCutting.SortString = null;
            this.spdgvCutting.StringAlphaNumeric = true;
            this.spdgvCutting.SupportFiltering = false;
            this.spdgvCutting.SupportMove = false;
            this.spdgvCutting.TabIndex = 51;
            // Another version's SP_DataGridView.TradContextMode.Forms (in no part): context 0, as this part's other screens set it.
            this.spdgvCutting.TradContext = 0;
            this.spdgvCutting.VirtualMode = false;
            // 
            // cuttingDataBindingSource
            // 
            this.cuttingDataBindingSource.DataMember = "CuttingTools";
            this.cuttingDataBindingSource.DataSource = this.bsOptions;
            // 
            // tiTools
            // 
            this.tiTools.AttachedControl = this.panelEx1;
            this.tiTools.Name = "tiTools";
            this.tiTools.Text = "Outils";
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.spdgvTools);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 27);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(580, 313);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 44;
            // 
            // spdgvTools
            // 
            this.spdgvTools.AllowExpandButtons = false;
            this.spdgvTools.AllowUserToAddRows = true;
            this.spdgvTools.AllowUserToChangeEditGrid = true;
            this.spdgvTools.AllowUserToDeleteRows = true;
            this.spdgvTools.AllowUserToResizeColumns = true;
            this.spdgvTools.AllowUserToResizeRows = true;
            this.spdgvTools.AutoGenerateColumns = false;
            this.spdgvTools.BackgroundColor = System.Drawing.Color.White;
            this.spdgvTools.CanEditGrid = true;
            this.spdgvTools.CanShowToolBar = true;
            this.spdgvTools.ColumnHeaderVisible = true;
            this.spdgvTools.DataMember = "";
            this.spdgvTools.DataSource = this.toolsBindingSource;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.spdgvTools.DefaultCellStyle = dataGridViewCellStyle6;
            this.spdgvTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spdgvTools.EditGrid = false;
            this.spdgvTools.EnableButtonNewInBar = true;
            this.spdgvTools.EnableButtonSupprInBar = true;
            this.spdgvTools.EnableWaitAnim = false;
            this.spdgvTools.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.spdgvTools.Location = new System.Drawing.Point(0, 0);
            this.spdgvTools.ManualConfigMode = false;
            this.spdgvTools.Margin = new System.Windows.Forms.Padding(5);
            this.spdgvTools.MultiSelect = true;
            this.spdgvTools.Name = "spdgvTools";
            this.spdgvTools.OverridedParent = null;
            this.spdgvTools.RowHeadersVisible = true;
            this.spdgvTools.SaveConfig = false;
            this.spdgvTools.ShowColumnContextMenu = true;
            this.spdgvTools.ShowToolBar = true;
            this.spdgvTools.Size = new System.Drawing.Size(580, 313);
            this.spdgvTools.SortString = null;
            this.spdgvTools.StringAlphaNumeric = true;
            this.spdgvTools.SupportFiltering = false;
            this.spdgvTools.SupportMove = false;
            this.spdgvTools.TabIndex = 2;
            // Another version's SP_DataGridView.TradContextMode.Forms (in no part): context 0, as this part's other screens set it.
            this.spdgvTools.TradContext = 0;
            this.spdgvTools.VirtualMode = false;
            // 
            // toolsBindingSource
            // 
            this.toolsBindingSource.DataMember = "Tools";
            this.toolsBindingSource.DataSource = this.bsOptions;
            // 
            // tiAutoMark
            // 
            this.tiAutoMark.AttachedControl = this.autoMarkProfileOptions;
            this.tiAutoMark.Name = "tiAutoMark";
            this.tiAutoMark.Text = "Auto marquage";
            // 
            // autoMarkProfileOptions
            // 
            this.autoMarkProfileOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoMarkProfileOptions.Location = new System.Drawing.Point(0, 27);
            this.autoMarkProfileOptions.Name = "autoMarkProfileOptions";
            this.autoMarkProfileOptions.Size = new System.Drawing.Size(580, 313);
            this.autoMarkProfileOptions.TabIndex = 40;
            // 
            // tiProfils
            // 
            this.tiProfils.AttachedControl = this.symmetriesExportControl;
            this.tiProfils.Name = "tiProfils";
            this.tiProfils.Text = "Symétries / Rotations";
            // 
            // symmetriesExportControl
            // 
            this.symmetriesExportControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.symmetriesExportControl.Location = new System.Drawing.Point(0, 27);
            this.symmetriesExportControl.Name = "symmetriesExportControl";
            this.symmetriesExportControl.Options = null;
            symmetriesControlRow1.AuthorizeNone = true;
            symmetriesControlRow1.AuthorizeRotation = true;
            symmetriesControlRow1.AuthorizeSymmetryX = true;
            symmetriesControlRow1.AuthorizeSymmetryY = true;
            symmetriesControlRow1.ProfileType = ValvoNia.Cad.Cam3D.SectionType.SectionRectangle;
            symmetriesControlRow2.AuthorizeNone = true;
            symmetriesControlRow2.AuthorizeRotation = true;
            symmetriesControlRow2.AuthorizeSymmetryX = true;
            symmetriesControlRow2.AuthorizeSymmetryY = true;
            symmetriesControlRow2.ProfileType = ValvoNia.Cad.Cam3D.SectionType.SectionTriangleRectangle;
            symmetriesControlRow3.AuthorizeNone = true;
            symmetriesControlRow3.AuthorizeRotation = true;
            symmetriesControlRow3.AuthorizeSymmetryX = true;
            symmetriesControlRow3.AuthorizeSymmetryY = true;
            symmetriesControlRow3.ProfileType = ValvoNia.Cad.Cam3D.SectionType.SectionTriangleIsocele;
            symmetriesControlRow4.AuthorizeNone = true;
            symmetriesControlRow4.AuthorizeRotation = true;
            symmetriesControlRow4.AuthorizeSymmetryX = true;
            symmetriesControlRow4.AuthorizeSymmetryY = true;
            symmetriesControlRow4.ProfileType = ValvoNia.Cad.Cam3D.SectionType.SectionH;
            symmetriesControlRow5.AuthorizeNone = true;
            symmetriesControlRow5.AuthorizeRotation = true;
            symmetriesControlRow5.AuthorizeSymmetryX = true;
            symmetriesControlRow5.AuthorizeSymmetryY = true;
            symmetriesControlRow5.ProfileType = ValvoNia.Cad.Cam3D.SectionType.SectionCEast;
            symmetriesControlRow6.AuthorizeNone = true;
            symmetriesControlRow6.AuthorizeRotation = true;
            symmetriesControlRow6.AuthorizeSymmetryX = true;
            symmetriesControlRow6.AuthorizeSymmetryY = true;
            symmetriesControlRow6.ProfileType = ValvoNia.Cad.Cam3D.SectionType.SectionTEast;
            symmetriesControlRow7.AuthorizeNone = true;
            symmetriesControlRow7.AuthorizeRotation = true;
            symmetriesControlRow7.AuthorizeSymmetryX = true;
            symmetriesControlRow7.AuthorizeSymmetryY = true;
            symmetriesControlRow7.ProfileType = ValvoNia.Cad.Cam3D.SectionType.SectionIEast;
            this.symmetriesExportControl.Profiles = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow[] {
        symmetriesControlRow1,
        symmetriesControlRow2,
        symmetriesControlRow3,
        symmetriesControlRow4,
        symmetriesControlRow5,
        symmetriesControlRow6,
        symmetriesControlRow7};
            this.symmetriesExportControl.Size = new System.Drawing.Size(580, 313);
            this.symmetriesExportControl.TabIndex = 39;
            // 
            // spDblInSRS
            // 
            // 
            // 
            // 
            this.spDblInSRS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDblInSRS.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDblInSRS.Increment = 1;
            this.spDblInSRS.Location = new System.Drawing.Point(81, 101);
            this.spDblInSRS.Name = "spDblInSRS";
            this.spDblInSRS.Size = new System.Drawing.Size(80, 20);
            this.spDblInSRS.TabIndex = 3;
            // 
            // spTextBoxDropDown3
            // 
            // 
            // 
            // 
            this.spTextBoxDropDown3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.spTextBoxDropDown3.ButtonDropDown.Visible = true;
            this.spTextBoxDropDown3.Location = new System.Drawing.Point(106, 6);
            this.spTextBoxDropDown3.Name = "spTextBoxDropDown3";
            this.spTextBoxDropDown3.Size = new System.Drawing.Size(78, 19);
            this.spTextBoxDropDown3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spTextBoxDropDown3.TabIndex = 7;
            this.spTextBoxDropDown3.Text = "";
            // 
            // spTextBoxDropDown2
            // 
            // 
            // 
            // 
            this.spTextBoxDropDown2.BackgroundStyle.Class = "TextBoxBorder";
            this.spTextBoxDropDown2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.spTextBoxDropDown2.ButtonDropDown.Visible = true;
            this.spTextBoxDropDown2.Location = new System.Drawing.Point(2, 6);
            this.spTextBoxDropDown2.Name = "spTextBoxDropDown2";
            this.spTextBoxDropDown2.Size = new System.Drawing.Size(96, 19);
            this.spTextBoxDropDown2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spTextBoxDropDown2.TabIndex = 8;
            this.spTextBoxDropDown2.Text = "";
            // 
            // toolsBindingSource1
            // 
            this.toolsBindingSource1.DataMember = "Tools";
            this.toolsBindingSource1.DataSource = this.bsOptions;
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(580, 392);
            this.Controls.Add(this.spdgvCutting);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.autoMarkProfileOptions);
            this.Controls.Add(this.symmetriesExportControl);
            this.Controls.Add(this.pnlGeneral);
            this.Controls.Add(this.tsOptions);
            this.HelpId = 154;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormExportOptions_Load);
            this.Controls.SetChildIndex(this.tsOptions, 0);
            this.Controls.SetChildIndex(this.pnlGeneral, 0);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.Controls.SetChildIndex(this.symmetriesExportControl, 0);
            this.Controls.SetChildIndex(this.autoMarkProfileOptions, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.spdgvCutting, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.gpnlUnit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.gpnlMachine.ResumeLayout(false);
            this.gpnlOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spdgvCutting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cuttingDataBindingSource)).EndInit();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spdgvTools)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDblInSRS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolsBindingSource1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        internal DevComponents.DotNetBar.TabStrip tsOptions;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        private ValvoNia.UI.SpDoubleInput spDblInSRS;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpnlOptions;
        internal System.Windows.Forms.BindingSource bsOptions;

        private DevComponents.DotNetBar.TabItem tiTools;
        private DevComponents.DotNetBar.TabItem tiAutoMark;
        private DevComponents.DotNetBar.TabItem tiProfils;
		 internal ValvoNia.UI.Cad.Controls.SymmetriesExportControl symmetriesExportControl;
        internal ValvoNia.UI.Cad.Controls.AutoMarkProfileOptions autoMarkProfileOptions;
		internal Interfaces.Plm.Common.DrivingQuadrant drivingQuadrant;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpnlMachine;
        private DevComponents.DotNetBar.LabelX lblDefaultDiameter;
        private DevComponents.DotNetBar.LabelX lblRoundedDigits;
        private DevComponents.DotNetBar.LabelX lblScribingFastSpeed;
        private DevComponents.DotNetBar.LabelX lblSawOffset;
        private DevComponents.DotNetBar.LabelX lblSlotDistance;
        internal DevComponents.DotNetBar.LabelX lblTools;
        internal DevComponents.DotNetBar.LabelX lblMachine;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpnlUnit;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private ValvoNia.UI.SpTextBoxDropDown spTextBoxDropDown3;
        private ValvoNia.UI.SpTextBoxDropDown spTextBoxDropDown2;
        internal ElnoRa.SP_DataGridView spdgvTools;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbPointingDiameter;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbToolsCnt;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbRoundedDigits;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbScribingFastSpeed;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbSawOffset;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbSlotDistance;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx cbUnit;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx cbMachine;
        internal DevComponents.DotNetBar.PanelEx pnlGeneral;
        private System.Windows.Forms.BindingSource toolsBindingSource;
        private System.Windows.Forms.BindingSource toolsBindingSource1;
        internal ElnoRa.SP_DataGridView spdgvCutting;
        private System.Windows.Forms.BindingSource cuttingDataBindingSource;
        internal DevComponents.DotNetBar.TabItem tiCutting;
    }
}
