/*
 * Builds a lookup dialog on FormBaseDialog's stateBar and pnlPrincipal: a top strip with a search
 * box, a find button and two tabs, and below it a read-only grid fed through a BindingSource. No
 * event handlers are attached here; the controls are internal so other code in the assembly can
 * reach them.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using NormeLin;
using NormeLin.Plm.TransmittalAction;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Blueprint
{
    /// <summary>
    /// Dialog for looking up blueprints: search box, assembly/part tab strip and a result grid
    /// bound to TransmittalAction_Table; Ok and Cancel sit on the inherited status bar.
    /// </summary>
    public class FormFindBluePrint : FormBaseDialog
    {
        public FormFindBluePrint()
        {
            // Every control field below stays null until this call returns.
            InitializeComponent();
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être libérées ; sinon, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                // The tab items and the binding source are created with this container, so
                // disposing it releases them.
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            // Called even when not disposing so the base form releases its own resources.
            base.Dispose( disposing );
        }
        private System.ComponentModel.IContainer components;
        internal SPTextBox tbFind;
        internal SP_DataGridView dgvData;
        internal ButtonX btnFind;
        internal DevComponents.DotNetBar.TabStrip tabStrip1;
        internal DevComponents.DotNetBar.TabItem tiAssembly;
        internal DevComponents.DotNetBar.TabItem tiPart;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        /// <summary>
        /// Its data source is the TransmittalAction_Table type, not an instance, so it starts empty
        /// and the grid shows no rows until data is assigned.
        /// </summary>
        internal BindingSource bsTransmittalActionTable;
        private PanelEx p1;
        private PanelEx p2;

        /// <summary>
        /// Designer layout: p2 docks Top and p1 Fill, so the grid takes whatever height remains
        /// below the search strip; the grid builds no columns automatically.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFindBluePrint));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.p2 = new DevComponents.DotNetBar.PanelEx();
            this.btnFind = new DevComponents.DotNetBar.ButtonX();
            this.tabStrip1 = new DevComponents.DotNetBar.TabStrip();
            this.tiAssembly = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiPart = new DevComponents.DotNetBar.TabItem(this.components);
            this.tbFind = new ElnoRa.SPTextBox();
            this.p1 = new DevComponents.DotNetBar.PanelEx();
            this.dgvData = new ElnoRa.SP_DataGridView();
            this.bsTransmittalActionTable = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.p2.SuspendLayout();
            this.p1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTransmittalActionTable)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 358);
            this.stateBar.Size = new System.Drawing.Size(962, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.p1);
            this.pnlPrincipal.Controls.Add(this.p2);
            this.pnlPrincipal.Size = new System.Drawing.Size(962, 358);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            // 
            // p2
            // 
            this.p2.CanvasColor = System.Drawing.SystemColors.Control;
            this.p2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.p2.Controls.Add(this.btnFind);
            this.p2.Controls.Add(this.tabStrip1);
            this.p2.Controls.Add(this.tbFind);
            this.p2.DisabledBackColor = System.Drawing.Color.Empty;
            this.p2.Dock = System.Windows.Forms.DockStyle.Top;
            this.p2.Location = new System.Drawing.Point(0, 0);
            this.p2.Name = "p2";
            this.p2.Size = new System.Drawing.Size(962, 67);
            this.p2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.p2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.p2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.p2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.p2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.p2.Style.GradientAngle = 90;
            this.p2.TabIndex = 0;
            // 
            // btnFind
            // 
            this.btnFind.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnFind.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnFind.Location = new System.Drawing.Point(293, 35);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnFind.TabIndex = 3;
            this.btnFind.Text = "Rechercher";
            // 
            // tabStrip1
            // 
            this.tabStrip1.AutoSelectAttachedControl = true;
            this.tabStrip1.CanReorderTabs = true;
            this.tabStrip1.CloseButtonVisible = false;
            this.tabStrip1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabStrip1.ForeColor = System.Drawing.Color.Black;
            this.tabStrip1.Location = new System.Drawing.Point(0, 0);
            this.tabStrip1.Name = "tabStrip1";
            this.tabStrip1.SelectedTab = this.tiAssembly;
            this.tabStrip1.Size = new System.Drawing.Size(962, 27);
            this.tabStrip1.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005Dock;
            this.tabStrip1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tabStrip1.TabIndex = 2;
            this.tabStrip1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.SingleLineFit;
            this.tabStrip1.Tabs.Add(this.tiAssembly);
            this.tabStrip1.Tabs.Add(this.tiPart);
            this.tabStrip1.Text = "tabStrip1";
            // 
            // tiAssembly
            // 
            this.tiAssembly.Name = "tiAssembly";
            this.tiAssembly.Text = "Assemblage";
            // 
            // tiPart
            // 
            this.tiPart.Name = "tiPart";
            this.tiPart.Text = "Pièces";
            // 
            // tbFind
            // 
            this.tbFind.BackColor = System.Drawing.Color.White;
            this.tbFind.Border.Class = "TextBoxBorder";
            this.tbFind.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbFind.DisabledBackColor = System.Drawing.Color.White;
            this.tbFind.ForeColor = System.Drawing.Color.Black;
            this.tbFind.PreventEnterBeep = true;
            this.tbFind.Location = new System.Drawing.Point(11, 37);
            this.tbFind.Name = "tbFind";
            this.tbFind.Size = new System.Drawing.Size(276, 20);
            this.tbFind.TabIndex = 0;
            // 
            // p1
            // 
            this.p1.CanvasColor = System.Drawing.SystemColors.Control;
            this.p1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.p1.Controls.Add(this.dgvData);
            this.p1.DisabledBackColor = System.Drawing.Color.Empty;
            this.p1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p1.Location = new System.Drawing.Point(0, 67);
            this.p1.Name = "p1";
            this.p1.Padding = new System.Windows.Forms.Padding(10);
            this.p1.Size = new System.Drawing.Size(962, 291);
            this.p1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.p1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.p1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.p1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left;
            this.p1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.p1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.p1.Style.GradientAngle = 90;
            this.p1.TabIndex = 4;
            // 
            // dgvData
            // 
            this.dgvData.AllowExpandButtons = false;
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToChangeEditGrid = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AllowUserToResizeColumns = true;
            this.dgvData.AllowUserToResizeRows = false;
            this.dgvData.AutoGenerateColumns = false;
            this.dgvData.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvData.CanEditGrid = false;
            this.dgvData.CanShowToolBar = true;
            this.dgvData.ColumnHeaderVisible = true;
            this.dgvData.DataMember = "";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvData.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvData.EditGrid = false;
            this.dgvData.EnableButtonNewInBar = true;
            this.dgvData.EnableButtonSupprInBar = true;
            this.dgvData.EnableWaitAnim = false;
            this.dgvData.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvData.Location = new System.Drawing.Point(10, 10);
            this.dgvData.Margin = new System.Windows.Forms.Padding(4);
            this.dgvData.MultiSelect = true;
            this.dgvData.Name = "dgvData";
            this.dgvData.RowHeadersVisible = true;
            this.dgvData.SaveConfig = false;
            this.dgvData.ShowColumnContextMenu = true;
            this.dgvData.ShowToolBar = true;
            this.dgvData.Size = new System.Drawing.Size(942, 271);
            this.dgvData.SortString = null;
            this.dgvData.StringAlphaNumeric = true;
            this.dgvData.SupportFiltering = false;
            this.dgvData.TabIndex = 0;
            this.dgvData.VirtualMode = false;
            this.dgvData.DataSource = this.bsTransmittalActionTable;
            // 
            // bsTransmittalActionTable
            // 
            this.bsTransmittalActionTable.DataSource = typeof(NormeLin.Plm.TransmittalAction.TransmittalAction_Table);
            // 
            // FormFindBluePrint
            // 
            this.ClientSize = new System.Drawing.Size(962, 400);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormFindBluePrint";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rechercher";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.p2.ResumeLayout(false);
            this.p1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTransmittalActionTable)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
