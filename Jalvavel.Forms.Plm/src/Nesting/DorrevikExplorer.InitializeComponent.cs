/*
 * Builds the control's UI, where a top tab strip switches between the tree explorer and the info
 * grid and a context submenu wires click handlers, and maps stock codes to profile ids.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class DorrevikExplorer : SpUserControl, SOLVEVANReadOnly
    {
        #region Component Designer

        /// <summary>
        /// Layout stays suspended until every property is set, then resumes once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DorrevikExplorer));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tvStockExp = new TvDbDorrevikExplorer();
            this.tabStrip1 = new DevComponents.DotNetBar.TabStrip();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.normeLinGridView1 = new SP_DataGridView();
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.btnBuildRaboutage = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
            this.btnLock = new DevComponents.DotNetBar.ButtonItem();
            this.btnUnLock = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem4 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem6 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem5 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem7 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem8 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem9 = new DevComponents.DotNetBar.ButtonItem();
            this.imageList1 = new ImageList(this.components);
            ((ISupportInitialize)(this.normeLinGridView1)).BeginInit();
            ((ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // tvDb
            // 
            this.tvStockExp.DataSource = null;
            this.tvStockExp.Dock = DockStyle.Fill;
            this.tvStockExp.DrawingTable = null;
            this.tvStockExp.Location = new Point(0, 23);
            this.tvStockExp.LocationTable = null;
            this.tvStockExp.Margin = new Padding(0);
            this.tvStockExp.MultiSelect = false;
            this.tvStockExp.Name = "tvDb";
            this.tvStockExp.NestingType = NestingType.Nesting;
            this.tvStockExp.ProjectTable = null;
            this.tvStockExp.Size = new Size(466, 342);
            this.tvStockExp.StorageTable = null;
            this.tvStockExp.TabIndex = 0;
            this.tvStockExp.ToolBarVisible = false;
            // 
            // tabControl
            // 
            this.tabStrip1.AutoHideSystemBox = true;
            this.tabStrip1.AutoSelectAttachedControl = true;
            this.tabStrip1.CanReorderTabs = false;
            this.tabStrip1.CloseButtonOnTabsAlwaysDisplayed = false;
            this.tabStrip1.CloseButtonVisible = false;
            this.tabStrip1.Dock = DockStyle.Top;
            this.tabStrip1.ForeColor = Color.Black;
            this.tabStrip1.Location = new Point(0, 0);
            this.tabStrip1.Name = "tabControl";
            this.tabStrip1.SelectedTab = this.tabItem1;
            this.tabStrip1.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, FontStyle.Bold);
            this.tabStrip1.ShowFocusRectangle = false;
            this.tabStrip1.Size = new Size(466, 23);
            this.tabStrip1.Style = DevComponents.DotNetBar.eTabStripStyle.Flat;
            this.tabStrip1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.tabStrip1.TabIndex = 1;
            this.tabStrip1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabStrip1.Tabs.Add(this.tabItem2);
            this.tabStrip1.Tabs.Add(this.tabItem1);
            this.tabStrip1.Text = "tabControl";
            // 
            // tabItemInformation
            // 
            this.tabItem1.AttachedControl = this.normeLinGridView1;
            this.tabItem1.Icon = ((Icon)(resources.GetObject("tabItemInformation.Icon")));
            this.tabItem1.Name = "tabItemInformation";
            this.tabItem1.Text = "Info";
            // 
            // normeLinGridView1
            // 
            this.normeLinGridView1.AllowExpandButtons = false;
            this.normeLinGridView1.AllowUserToAddRows = true;
            this.normeLinGridView1.AllowUserToChangeEditGrid = true;
            this.normeLinGridView1.AllowUserToDeleteRows = true;
            this.normeLinGridView1.AllowUserToResizeColumns = true;
            this.normeLinGridView1.AllowUserToResizeRows = false;
            this.normeLinGridView1.AutoGenerateColumns = false;
            this.normeLinGridView1.BackgroundColor = Color.FromArgb(255, 255, 255);
            this.normeLinGridView1.CanEditGrid = true;
            this.normeLinGridView1.CanShowToolBar = true;
            this.normeLinGridView1.ColumnHeaderVisible = true;
            this.normeLinGridView1.DataMember = "";
            this.normeLinGridView1.DataSource = null;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.normeLinGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.normeLinGridView1.Dock = DockStyle.Fill;
            this.normeLinGridView1.EditGrid = false;
            this.normeLinGridView1.EnableButtonNewInBar = true;
            this.normeLinGridView1.EnableButtonSupprInBar = true;
            this.normeLinGridView1.EnableWaitAnim = false;
            this.normeLinGridView1.GridColor = Color.FromArgb(200, 200, 200);
            this.normeLinGridView1.Location = new Point(0, 23);
            this.normeLinGridView1.Margin = new Padding(0);
            this.normeLinGridView1.MultiSelect = true;
            this.normeLinGridView1.Name = "dvgLinkChart";
            this.normeLinGridView1.RowHeadersVisible = true;
            this.normeLinGridView1.SaveConfig = true;
            this.normeLinGridView1.ShowColumnContextMenu = true;
            this.normeLinGridView1.ShowToolBar = false;
            this.normeLinGridView1.Size = new Size(466, 342);
            this.normeLinGridView1.SortString = null;
            this.normeLinGridView1.StringAlphaNumeric = true;
            this.normeLinGridView1.SupportFiltering = false;
            this.normeLinGridView1.SupportMove = false;
            this.normeLinGridView1.TabIndex = 2;
            this.normeLinGridView1.TradContext = 0;
            this.normeLinGridView1.VirtualMode = false;
            // 
            // tabItem1
            // 
            this.tabItem2.AttachedControl = this.tvStockExp;
            this.tabItem2.CloseButtonVisible = false;
            this.tabItem2.Icon = ((Icon)(resources.GetObject("tabItem1.Icon")));
            this.tabItem2.Name = "tabItem1";
            this.tabItem2.Text = "*";
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.AntiAlias = true;
            this.contextMenuBar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuBar1.Images = this.imageList1;
            this.contextMenuBar1.IsMaximized = false;
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.buttonItem1});
            this.contextMenuBar1.Location = new Point(98, 114);
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Size = new Size(142, 27);
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contextMenuBar1.TabIndex = 0;
            this.contextMenuBar1.TabStop = false;
            this.contextMenuBar1.Text = "Notre Dame";
            // 
            // btnGroup
            // 
            this.buttonItem1.AutoExpandOnClick = true;
            this.buttonItem1.Name = "btnGroup";
            this.buttonItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem2,
            this.btnBuildRaboutage,
            this.buttonItem3,
            this.buttonItem9,
            this.btnLock,
            this.btnUnLock,
            this.buttonItem4,
            this.buttonItem6,
            this.buttonItem5,
            this.buttonItem7,
            this.buttonItem8,
            });
            // 
            // btnUnGroup
            // 
            this.buttonItem2.Name = "btnUnGroup";
            this.buttonItem2.Text = "Déga";
            this.buttonItem2.Click += new System.EventHandler(this.BtnUnGroup_Click);
            // 
            // btnBuildRaboutage
            // 
            this.btnBuildRaboutage.Name = "btnBuildRaboutage";
            this.btnBuildRaboutage.Text = "Raboutage";
            this.btnBuildRaboutage.Click += new System.EventHandler(this.BtnBuildRaboutage_Click);
            // 
            // btnDelete
            // 
            this.buttonItem3.Name = "btnDelete";
            this.buttonItem3.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftD);
            this.buttonItem3.Text = "Supp";
            this.buttonItem3.Click += new System.EventHandler(this.BtnDelete_Click);
            // 
            // btnLock
            // 
            this.btnLock.BeginGroup = true;
            this.btnLock.ImageIndex = 1;
            this.btnLock.Name = "btnLock";
            this.btnLock.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlL);
            this.btnLock.Text = "Verr";
            this.btnLock.Click += new System.EventHandler(this.btnLock_Click);
            // 
            // btnUnLock
            // 
            this.btnUnLock.ImageIndex = 2;
            this.btnUnLock.Name = "btnUnLock";
            this.btnUnLock.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlU);
            this.btnUnLock.Text = "Déverr";
            this.btnUnLock.Click += new System.EventHandler(this.btnUnLock_Click);
            // 
            // btnOptimization
            // 
            this.buttonItem4.BeginGroup = true;
            this.buttonItem4.Name = "btnOptimization";
            this.buttonItem4.Text = "Optimiser";
            // 
            // btnReState
            // 
            this.buttonItem6.Name = "btnReState";
            this.buttonItem6.Text = "Nouvel état";
            // 
            // btnRaboutage
            // 
            this.buttonItem5.BeginGroup = true;
            this.buttonItem5.Name = "btnRaboutage";
            this.buttonItem5.Text = "Raboutage";
            // 
            // btnCopy
            // 
            this.buttonItem7.BeginGroup = true;
            this.buttonItem7.Name = "btnCopy";
            this.buttonItem7.Text = "Dupliquer";
            // 
            // btnCreateCopyWO
            // 
            this.buttonItem8.Name = "btnCreateCopyWO";
            this.buttonItem8.Text = "Dupliquer sans ordo.";
            // 
            // btnMove
            // 
            this.buttonItem9.BeginGroup = true;
            this.buttonItem9.Name = "btnMove";
            this.buttonItem9.Text = "Déplacer";
            // 
            // il16
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("il16.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "IMAGE_12.ico");
            this.imageList1.Images.SetKeyName(1, "barcode-186.ico");
            this.imageList1.Images.SetKeyName(2, "barcode-178.ico");
            //
            // Contrôles ajoutés
            //
            Controls.Add(this.contextMenuBar1);
            Controls.Add(this.tvStockExp);
            Controls.Add(this.normeLinGridView1);
            Controls.Add(this.tabStrip1);
            // 
            // DorrevikExplorer
            // 
            this.Margin = new Padding(0);
            this.Name = "DorrevikExplorer";
            this.Size = new Size(466, 365);
            ((ISupportInitialize)(this.normeLinGridView1)).EndInit();
            ((ISupportInitialize)(this.contextMenuBar1)).EndInit();
            this.ResumeLayout(false);
        }


        #endregion

        #region Enums

        enum ContextMenu { Open, New, NewRaboutage }

        #endregion Enums

        private System.Collections.Generic.HashSet<string> FilterDatasetChangementEtat(System.Collections.Generic.HashSet<string> hashCodes)
        {
            #region Guard Clause

            // Without PLM stock the same set instance, even null, comes back unchanged.
            if (!StockInterfaceHelper.HasPlmStock())
            {
                return hashCodes;
            }

            #endregion

            var ids = new System.Collections.Generic.HashSet<string>();

            // Null or empty input yields an empty set; codes sharing a profile collapse to one id.
            if (hashCodes != null && hashCodes.Any())
            {
                foreach (var code in hashCodes)
                {
                    ids.Add(_profiles.GetProfileForStock(code.ToInt32(0)).ToString());
                }
            }

            return ids;
        }
    }
}
