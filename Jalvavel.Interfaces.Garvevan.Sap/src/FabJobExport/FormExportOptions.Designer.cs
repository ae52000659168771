using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Jalvavel.Interfaces.Garvevan.Sap.FabJobExport
{
    partial class FormExportOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Composant

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.stcpMain = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.spdgvexMachineMap = new ElnoRa.SP_DataGridViewEx();
            this.wsIdDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wsNameDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clNameDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bsMachineMap = new System.Windows.Forms.BindingSource(this.components);
            this.btnTank = new DevComponents.DotNetBar.ButtonX();
            this.btnPlaceHolder = new DevComponents.DotNetBar.ButtonX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.tbDivision = new ElnoRa.SPTextBox();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.stiOdpMainOptionsPanel = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.sapConnectionOptionsControl = new Jalvavel.Interfaces.Garvevan.Sap.Controls.SapConnectionOptionsControl();
            this.stiSapConnectionOtionsPanel = new DevComponents.DotNetBar.SuperTabItem();
            this.wsIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wsNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
            this.superTabControl1.SuspendLayout();
            this.stcpMain.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spdgvexMachineMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMachineMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.superTabControlPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            // 
            // 
            // 
            this.stateBar.BackgroundStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.stateBar.BackgroundStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.Item;
            this.stateBar.BackgroundStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.Item;
            this.stateBar.BackgroundStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.stateBar.BackgroundStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.stateBar.Location = new System.Drawing.Point(0, 330);
            this.stateBar.Size = new System.Drawing.Size(524, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.superTabControl1);
            this.pnlPrincipal.Size = new System.Drawing.Size(524, 330);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // superTabControl1
            // 
            // 
            // 
            // 
            // 
            // 
            // 
            this.superTabControl1.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.superTabControl1.ControlBox.MenuBox.Name = "";
            this.superTabControl1.ControlBox.Name = "";
            this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl1.ControlBox.MenuBox,
            this.superTabControl1.ControlBox.CloseBox});
            this.superTabControl1.Controls.Add(this.stcpMain);
            this.superTabControl1.Controls.Add(this.superTabControlPanel2);
            this.superTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControl1.Location = new System.Drawing.Point(0, 0);
            this.superTabControl1.Name = "superTabControl1";
            this.superTabControl1.ReorderTabsEnabled = true;
            this.superTabControl1.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.superTabControl1.SelectedTabIndex = 1;
            this.superTabControl1.Size = new System.Drawing.Size(524, 330);
            this.superTabControl1.TabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stiOdpMainOptionsPanel,
            this.stiSapConnectionOtionsPanel});
            this.superTabControl1.Text = "superTabControl1";
            this.superTabControl1.TabIndex = 0;
            // 
            // stcpMain
            // 
            this.stcpMain.Controls.Add(this.pnlMain);
            this.stcpMain.Controls.Add(this.btnPlaceHolder);
            this.stcpMain.Controls.Add(this.btnTank);
            this.stcpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcpMain.Location = new System.Drawing.Point(0, 25);
            this.stcpMain.Name = "stcpMain";
            this.stcpMain.Size = new System.Drawing.Size(524, 305);
            this.stcpMain.TabIndex = 1;
            this.stcpMain.TabItem = this.stiOdpMainOptionsPanel;
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = ((DevComponents.DotNetBar.eDotNetBarStyle)(((DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled | DevComponents.DotNetBar.eDotNetBarStyle.Windows2008)
                        | DevComponents.DotNetBar.eDotNetBarStyle.VS2010)));
            this.pnlMain.Controls.Add(this.spdgvexMachineMap);
            this.pnlMain.Controls.Add(this.labelX2);
            this.pnlMain.Controls.Add(this.tbDivision);
            this.pnlMain.Controls.Add(this.labelX1);
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(524, 305);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 0;
            // 
            // spdgvexMachineMap
            // 
            this.spdgvexMachineMap.AutoGenerateColumns = false;
            this.spdgvexMachineMap.CanEditGrid = false;
            this.spdgvexMachineMap.CanShowToolBar = false;
            this.spdgvexMachineMap.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.spdgvexMachineMap.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.wsIdDataGridViewTextBoxColumn1,
            this.wsNameDataGridViewTextBoxColumn1,
            this.clNameDataGridViewTextBoxColumn1});
            this.spdgvexMachineMap.DataSource = this.bsMachineMap;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.spdgvexMachineMap.DefaultCellStyle = dataGridViewCellStyle7;
            this.spdgvexMachineMap.EditGrid = false;
            this.spdgvexMachineMap.EnableWaitAnim = false;
            this.spdgvexMachineMap.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.spdgvexMachineMap.IndexColumnRecherche = 0;
            this.spdgvexMachineMap.Location = new System.Drawing.Point(83, 43);
            this.spdgvexMachineMap.Name = "spdgvexMachineMap";
            this.spdgvexMachineMap.OverSelection = false;
            this.spdgvexMachineMap.SaveConfig = false;
            this.spdgvexMachineMap.ShowColumnContextMenu = false;
            this.spdgvexMachineMap.ShowToolBar = false;
            this.spdgvexMachineMap.Size = new System.Drawing.Size(398, 255);
            this.spdgvexMachineMap.SortString = "";
            this.spdgvexMachineMap.TabIndex = 8;
            // 
            // wsIdDataGridViewTextBoxColumn1
            // 
            this.wsIdDataGridViewTextBoxColumn1.DataPropertyName = "Id";
            this.wsIdDataGridViewTextBoxColumn1.HeaderText = "Id";
            this.wsIdDataGridViewTextBoxColumn1.Name = "wsIdDataGridViewTextBoxColumn1";
            // 
            // wsNameDataGridViewTextBoxColumn1
            // 
            this.wsNameDataGridViewTextBoxColumn1.DataPropertyName = "Nom";
            this.wsNameDataGridViewTextBoxColumn1.HeaderText = "Nom";
            this.wsNameDataGridViewTextBoxColumn1.Name = "wsNameDataGridViewTextBoxColumn1";
            // 
            // clNameDataGridViewTextBoxColumn1
            // 
            this.clNameDataGridViewTextBoxColumn1.DataPropertyName = "Libelle";
            this.clNameDataGridViewTextBoxColumn1.HeaderText = "Libelle";
            this.clNameDataGridViewTextBoxColumn1.Name = "clNameDataGridViewTextBoxColumn1";
            // 
            // bsMachineMap
            // 
            this.bsMachineMap.DataSource = typeof(Jalvavel.Interfaces.Garvevan.Sap.FabJobExport.WorkStationCenter);
            // 
            // btnPlaceHolder
            // 
            this.btnPlaceHolder.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPlaceHolder.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnPlaceHolder.Location = new System.Drawing.Point(474, 225);
            this.btnPlaceHolder.Name = "btnPlaceHolder";
            this.btnPlaceHolder.Size = new System.Drawing.Size(0, 23);
            this.btnPlaceHolder.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPlaceHolder.TabIndex = 15;
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(13, 43);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(64, 38);
            this.labelX2.TabIndex = 5;
            this.labelX2.Text = "Mapping\r\nWorkstation\r\nCenter";
            this.labelX2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // tbDivision
            // 
            // 
            // 
            // 
            this.tbDivision.Border.Class = "TextBoxBorder";
            this.tbDivision.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDivision.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Division", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDivision.Location = new System.Drawing.Point(83, 16);
            this.tbDivision.Name = "tbDivision";
            this.tbDivision.PreventEnterBeep = true;
            this.tbDivision.Size = new System.Drawing.Size(100, 20);
            this.tbDivision.TabIndex = 3;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Garvevan.Sap.FabJobExport.ExportOptions);
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(12, 14);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(64, 23);
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = "Division";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // stiOdpMainOptionsPanel
            // 
            this.stiOdpMainOptionsPanel.AttachedControl = this.stcpMain;
            this.stiOdpMainOptionsPanel.GlobalItem = false;
            this.stiOdpMainOptionsPanel.Name = "stiMainOptionsPanel";
            this.stiOdpMainOptionsPanel.Text = "Paramètres généraux";
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.sapConnectionOptionsControl);
            this.superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel2.Location = new System.Drawing.Point(0, 25);
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.Size = new System.Drawing.Size(524, 406);
            this.superTabControlPanel2.TabIndex = 0;
            this.superTabControlPanel2.TabItem = this.stiSapConnectionOtionsPanel;
            // 
            // sapConnectionOptionsControl
            // 
            this.sapConnectionOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sapConnectionOptionsControl.Location = new System.Drawing.Point(0, 0);
            this.sapConnectionOptionsControl.Name = "sapConnectionOptionsControl";
            this.sapConnectionOptionsControl.Options = null;
            this.sapConnectionOptionsControl.Size = new System.Drawing.Size(524, 406);
            this.sapConnectionOptionsControl.TabIndex = 0;
            // 
            // stiSapConnectionOtionsPanel
            // 
            this.stiSapConnectionOtionsPanel.AttachedControl = this.superTabControlPanel2;
            this.stiSapConnectionOtionsPanel.GlobalItem = false;
            this.stiSapConnectionOtionsPanel.Name = "stiSapConnectionOtionsPanel";
            this.stiSapConnectionOtionsPanel.Text = "Connexion au serveur SAP";
            // 
            // wsIdDataGridViewTextBoxColumn
            // 
            this.wsIdDataGridViewTextBoxColumn.DataPropertyName = "Id";
            this.wsIdDataGridViewTextBoxColumn.HeaderText = "Id";
            this.wsIdDataGridViewTextBoxColumn.Name = "wsIdDataGridViewTextBoxColumn";
            // 
            // wsNameDataGridViewTextBoxColumn
            // 
            this.wsNameDataGridViewTextBoxColumn.DataPropertyName = "Nom";
            this.wsNameDataGridViewTextBoxColumn.HeaderText = "Nom";
            this.wsNameDataGridViewTextBoxColumn.Name = "wsNameDataGridViewTextBoxColumn";
            // 
            // clNameDataGridViewTextBoxColumn
            // 
            this.clNameDataGridViewTextBoxColumn.DataPropertyName = "Libelle";
            this.clNameDataGridViewTextBoxColumn.HeaderText = "Libelle";
            this.clNameDataGridViewTextBoxColumn.Name = "clNameDataGridViewTextBoxColumn";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Id";
            this.dataGridViewTextBoxColumn1.FillWeight = 1F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Id";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Nom";
            this.dataGridViewTextBoxColumn2.FillWeight = 50F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Machine SAP";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Libelle";
            this.dataGridViewTextBoxColumn3.FillWeight = 50F;
            this.dataGridViewTextBoxColumn3.HeaderText = "Center UniVolt";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // btnTank
            // 
            this.btnTank.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTank.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnTank.Location = new System.Drawing.Point(474, 260);
            this.btnTank.Name = "btnTank";
            this.btnTank.Size = new System.Drawing.Size(0, 23);
            this.btnTank.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnTank.TabIndex = 16;
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(524, 372);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.Name = "FormExportOptions";
            this.Text = "FormExportOptions";
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
            this.superTabControl1.ResumeLayout(false);
            this.stcpMain.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spdgvexMachineMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMachineMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.superTabControlPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.DataGridViewTextBoxColumn wsColumn;
        internal System.Windows.Forms.DataGridViewTextBoxColumn clColumn;
        internal DevComponents.DotNetBar.SuperTabControl superTabControl1;
        internal DevComponents.DotNetBar.SuperTabItem stiOdpMainOptionsPanel;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        internal DevComponents.DotNetBar.SuperTabItem stiSapConnectionOtionsPanel;
        internal Controls.SapConnectionOptionsControl sapConnectionOptionsControl;
        internal DevComponents.DotNetBar.SuperTabControlPanel stcpMain;
        internal System.Windows.Forms.BindingSource bsOptions;
        internal DevComponents.DotNetBar.PanelEx pnlMain;
        private ElnoRa.SPTextBox tbDivision;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        internal System.Windows.Forms.BindingSource bsMachineMap;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn wsIdDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn wsNameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn clNameDataGridViewTextBoxColumn;
        internal ElnoRa.SP_DataGridViewEx spdgvexMachineMap;
        internal DevComponents.DotNetBar.ButtonX btnPlaceHolder;
        private DataGridViewTextBoxColumn wsIdDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn wsNameDataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn clNameDataGridViewTextBoxColumn1;
        internal DevComponents.DotNetBar.ButtonX btnTank;
    }
}
