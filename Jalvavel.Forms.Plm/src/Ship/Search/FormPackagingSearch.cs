/*
 * Lays out a search window in which the user picks one of four radio-style criteria, types a
 * pattern and views results in a read-only grid. The constructor calls InitializeComponent, which
 * builds the top menu bar, the grid bound to bsResults, the bottom status bar with a Close button,
 * and a context menu holding "Goto..." that is attached to the grid. Dispose releases the
 * component container before the base form.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NormeLin;
using NormeLin.Plm;
using Jalvavel.Solrozo.Base;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using Jalvavel.Hmi;
using DevComponents.DotNetBar;
using ZalneBex;
using NormeLin.Base;
using Jalvavel.Forms.Base;
using ZalneBex.Enums;
using DevComponents.DotNetBar.SuperGrid;
using System.ComponentModel;
using DevComponents.DotNetBar.Schedule;
using ElnoRa;
using Jalvavel.Edition;

namespace Jalvavel.Forms.Plm.Ship.Search
{

    /// <summary>
    /// Opens centred on its parent with KeyPreview set, so the form receives key presses before the
    /// focused control does.
    /// </summary>
    public class FormPackagingSearch : FormBase
    {

        #region Constructor
        public FormPackagingSearch()
            : base()
        {
            // Creates and assigns every field declared below; nothing else assigns them, so any
            // member reached before this call sees null.
            InitializeComponent();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is null only if InitializeComponent never ran.
                if (components != null)
                {
                    // bsResults was created with this container, so disposing it also disposes the
                    // binding source.
                    components.Dispose();
                }
            }

            // Runs last so the base form still disposes its child controls, including the grid and
            // bars, after the container is released.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPackagingSearch));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tbSearchPattern = new DevComponents.DotNetBar.TextBoxItem();
            this.btnClose = new DevComponents.DotNetBar.ButtonItem();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.toolLabel = new DevComponents.DotNetBar.ControlContainerItem();
            this.whereItem = new DevComponents.DotNetBar.ControlContainerItem();
            this.toolBarUser = new DevComponents.DotNetBar.Bar();
            this.btnGoto = new DevComponents.DotNetBar.ButtonItem();
            this.cmBtnFind = new DevComponents.DotNetBar.ButtonItem();
            this.CmbFind = new DevComponents.DotNetBar.ContextMenuBar();
            this.dgvResults = new ElnoRa.SP_DataGridView();
            this.bsResults = new System.Windows.Forms.BindingSource(this.components);
            this.menuBar = new DevComponents.DotNetBar.Bar();
            this.chkPart = new DevComponents.DotNetBar.CheckBoxItem();
            this.chkAssembly = new DevComponents.DotNetBar.CheckBoxItem();
            this.chkPackage = new DevComponents.DotNetBar.CheckBoxItem();
            this.chkShipment = new DevComponents.DotNetBar.CheckBoxItem();
            this.chkItemContainer = new DevComponents.DotNetBar.ItemContainer();
            this.lblWhere = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmbFind)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuBar)).BeginInit();
            this.menuBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbSearchPattern
            // 
            this.tbSearchPattern.CanCustomize = false;
            this.tbSearchPattern.MaxLength = 100;
            this.tbSearchPattern.Name = "btnText";
            this.tbSearchPattern.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF);
            this.tbSearchPattern.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbSearchPattern.TextBoxWidth = 230;
            this.tbSearchPattern.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // btnClose
            // 
            this.btnClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnClose.Icon = ((System.Drawing.Icon)(resources.GetObject("btnClose.Icon")));
            this.btnClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Close";
            this.btnClose.Tooltip = "Close";
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.AllowItemResize = false;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            // 
            // toolLabel
            // 
            this.toolLabel.AllowItemResize = false;
            this.toolLabel.Control = this.lblWhere;
            this.toolLabel.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.toolLabel.Name = "toolLabel";
            // 
            // whereItem
            // 
            this.whereItem.AllowItemResize = false;
            this.whereItem.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.whereItem.Name = "lblWhere";
            // 
            // toolBarUser
            // 
            this.toolBarUser.AntiAlias = true;
            this.toolBarUser.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.toolBarUser.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolBarUser.Font = new System.Drawing.Font("Arial", 9F);
            this.toolBarUser.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnClose});
            this.toolBarUser.Location = new System.Drawing.Point(0, 375);
            this.toolBarUser.Name = "toolBarUser";
            this.toolBarUser.RoundCorners = false;
            this.toolBarUser.Size = new System.Drawing.Size(978, 42);
            this.toolBarUser.Stretch = true;
            this.toolBarUser.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolBarUser.TabIndex = 1;
            this.toolBarUser.TabStop = false;
            // 
            // btnGoto
            // 
            this.btnGoto.BeginGroup = true;
            this.btnGoto.Icon = ((System.Drawing.Icon)(resources.GetObject("btnGoto.Icon")));
            this.btnGoto.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnGoto.Name = "btnGoto";
            this.btnGoto.Text = "Goto...";
            // 
            // cmBtnFind
            // 
            this.cmBtnFind.AutoExpandOnClick = true;
            this.cmBtnFind.Name = "cmBtnFind";
            this.cmBtnFind.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnGoto});
            this.cmBtnFind.Text = "Menu";
            // 
            // CmbFind
            // 
            this.CmbFind.Font = new System.Drawing.Font("Arial", 9F);
            this.CmbFind.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmBtnFind});
            this.CmbFind.Location = new System.Drawing.Point(557, 251);
            this.CmbFind.Name = "CmbFind";
            this.CmbFind.Size = new System.Drawing.Size(171, 25);
            this.CmbFind.Stretch = true;
            this.CmbFind.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CmbFind.TabIndex = 3;
            this.CmbFind.TabStop = false;
            // 
            // dgvResults
            // 
            this.dgvResults.AllowUserToAddRows = false;
            this.dgvResults.AllowUserToChangeEditGrid = true;
            this.dgvResults.AllowUserToDeleteRows = false;
            this.dgvResults.AllowUserToResizeColumns = true;
            this.dgvResults.AllowUserToResizeRows = false;
            this.dgvResults.AutoGenerateColumns = false;
            this.dgvResults.BackgroundColor = System.Drawing.Color.White;
            this.dgvResults.CanEditGrid = false;
            this.dgvResults.CanShowToolBar = true;
            this.dgvResults.ColumnHeaderVisible = true;
            this.CmbFind.SetContextMenuEx(this.dgvResults, this.cmBtnFind);
            this.dgvResults.DataMember = "";
            this.dgvResults.DataSource = this.bsResults;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvResults.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResults.EditGrid = false;
            this.dgvResults.EnableButtonNewInBar = false;
            this.dgvResults.EnableButtonSupprInBar = false;
            this.dgvResults.EnableWaitAnim = false;
            this.dgvResults.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvResults.Location = new System.Drawing.Point(0, 102);
            this.dgvResults.MultiSelect = false;
            this.dgvResults.Name = "dgvResults";
            this.dgvResults.RowHeadersVisible = true;
            this.dgvResults.SaveConfig = false;
            this.dgvResults.ShowColumnContextMenu = true;
            this.dgvResults.ShowToolBar = false;
            this.dgvResults.Size = new System.Drawing.Size(978, 273);
            this.dgvResults.SortString = null;
            this.dgvResults.SupportFiltering = false;
            this.dgvResults.TabIndex = 0;
            this.dgvResults.TabStop = false;
            this.dgvResults.VirtualMode = false;
            // 
            // bsResults
            // 
            this.bsResults.AllowNew = false;
            // 
            // menuBar
            // 
            this.menuBar.AntiAlias = true;
            this.menuBar.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
            this.menuBar.CanAutoHide = false;
            this.menuBar.CanCustomize = false;
            this.menuBar.Controls.Add(this.lblWhere);
            this.menuBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.menuBar.Font = new System.Drawing.Font("Arial", 9F);
            this.menuBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.chkItemContainer,
            this.toolLabel,
            this.tbSearchPattern});
            this.menuBar.Location = new System.Drawing.Point(0, 0);
            this.menuBar.Name = "bar1";
            this.menuBar.PaddingBottom = 5;
            this.menuBar.PaddingLeft = 15;
            this.menuBar.PaddingRight = 5;
            this.menuBar.PaddingTop = 5;
            this.menuBar.RoundCorners = false;
            this.menuBar.Size = new System.Drawing.Size(978, 102);
            this.menuBar.Stretch = true;
            this.menuBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.menuBar.TabIndex = 4;
            this.menuBar.TabStop = false;
            // 
            // chkPart
            // 
            this.chkPart.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chkPart.Name = "chkPart";
            this.chkPart.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F4);
            this.chkPart.Text = "Denominazione";
            this.chkPart.Tooltip = "Denominazione";
            // 
            // chkAssembly
            // 
            this.chkAssembly.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chkAssembly.Name = "chkAssembly";
            this.chkAssembly.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F3);
            this.chkAssembly.Text = "Posizioni Dis.";
            this.chkAssembly.Tooltip = "Posizioni Dis.";
            // 
            // chkPackage
            // 
            this.chkPackage.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chkPackage.Name = "chkPackage";
            this.chkPackage.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F6);
            this.chkPackage.Text = "Codice";
            // 
            // chkShipment
            // 
            this.chkShipment.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chkShipment.Name = "chkShipment";
            this.chkShipment.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F7);
            this.chkShipment.Text = "Ordine";
            // 
            // chkItemContainer
            // 
            this.chkItemContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkItemContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.chkItemContainer.MinimumSize = new System.Drawing.Size(150, 0);
            this.chkItemContainer.Name = "itemContainer1";
            this.chkItemContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.chkAssembly,
            this.chkPart,
            this.chkPackage,
            this.chkShipment});
            this.chkItemContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblWhere
            // 
            this.lblWhere.BackColor = System.Drawing.Color.Transparent;
            this.lblWhere.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWhere.Location = new System.Drawing.Point(167, 39);
            this.lblWhere.Name = "lblWhere";
            this.lblWhere.PaddingRight = 10;
            this.lblWhere.Size = new System.Drawing.Size(120, 23);
            this.lblWhere.TabIndex = 1;
            this.lblWhere.Text = "Close";
            this.lblWhere.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // FormPackagingSearch
            // 
            this.ClientSize = new System.Drawing.Size(978, 417);
            this.Controls.Add(this.CmbFind);
            this.Controls.Add(this.dgvResults);
            this.Controls.Add(this.menuBar);
            this.Controls.Add(this.toolBarUser);
            this.DoubleBuffered = true;
            this.HelpId = 115;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPackagingSearch";
            this.KeyPreview = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Close";
            ((System.ComponentModel.ISupportInitialize)(this.toolBarUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmbFind)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuBar)).EndInit();
            this.menuBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private ControlContainerItem toolLabel;
        private ControlContainerItem controlContainerItem1;
        /// <summary>
        /// Accepts at most 100 characters and takes focus with Ctrl+F; its Name is "btnText", so
        /// any lookup by name must use that string.
        /// </summary>
        internal TextBoxItem tbSearchPattern;
        internal ButtonItem btnClose;
        /// <summary>
        /// AutoGenerateColumns is false, so binding data creates no columns, and MultiSelect is
        /// false, so at most one row is selected.
        /// </summary>
        internal SP_DataGridView dgvResults;
        internal BindingSource bsResults;
        internal ContextMenuBar CmbFind;
        internal ButtonItem cmBtnFind;
        internal ButtonItem btnGoto;
        /// <summary>
        /// Shows, left to right, the check container, the label item and the search box.
        /// </summary>
        internal Bar menuBar;
        internal ItemContainer chkItemContainer;
        /// <summary>
        /// The four check items are radio-style entries in one vertical container, selectable with
        /// F3, F4, F6 and F7.
        /// </summary>
        internal CheckBoxItem chkPackage;
        internal CheckBoxItem chkShipment;
        private LabelX lblWhere;
        private ControlContainerItem whereItem;
        internal CheckBoxItem chkAssembly;
        internal CheckBoxItem chkPart;
        private Bar toolBarUser;

    }
}
