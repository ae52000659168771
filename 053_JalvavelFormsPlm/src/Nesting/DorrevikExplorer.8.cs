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

        private void InitializeComponent()
        {
            this.ysh = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DorrevikExplorer));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ysi = new TvDbDorrevikExplorer();
            this.ysj = new DevComponents.DotNetBar.TabStrip();
            this.ysk = new DevComponents.DotNetBar.TabItem(this.ysh);
            this.ysl = new SP_DataGridView();
            this.ysm = new DevComponents.DotNetBar.TabItem(this.ysh);
            this.ysn = new DevComponents.DotNetBar.ContextMenuBar();
            this.yso = new DevComponents.DotNetBar.ButtonItem();
            this.ysp = new DevComponents.DotNetBar.ButtonItem();
            this.btnBuildRaboutage = new DevComponents.DotNetBar.ButtonItem();
            this.ysq = new DevComponents.DotNetBar.ButtonItem();
            this.btnLock = new DevComponents.DotNetBar.ButtonItem();
            this.btnUnLock = new DevComponents.DotNetBar.ButtonItem();
            this.ysr = new DevComponents.DotNetBar.ButtonItem();
            this.yst = new DevComponents.DotNetBar.ButtonItem();
            this.yss = new DevComponents.DotNetBar.ButtonItem();
            this.ysu = new DevComponents.DotNetBar.ButtonItem();
            this.ysv = new DevComponents.DotNetBar.ButtonItem();
            this.ysw = new DevComponents.DotNetBar.ButtonItem();
            this.ysx = new ImageList(this.ysh);
            ((ISupportInitialize)(this.ysl)).BeginInit();
            ((ISupportInitialize)(this.ysn)).BeginInit();
            this.SuspendLayout();
            // 
            // tvDb
            // 
            this.ysi.DataSource = null;
            this.ysi.Dock = DockStyle.Fill;
            this.ysi.DrawingTable = null;
            this.ysi.Location = new Point(0, 23);
            this.ysi.LocationTable = null;
            this.ysi.Margin = new Padding(0);
            this.ysi.MultiSelect = false;
            this.ysi.Name = "tvDb";
            this.ysi.NestingType = NestingType.Nesting;
            this.ysi.ProjectTable = null;
            this.ysi.Size = new Size(466, 342);
            this.ysi.StorageTable = null;
            this.ysi.TabIndex = 0;
            this.ysi.ToolBarVisible = false;
            // 
            // tabControl
            // 
            this.ysj.AutoHideSystemBox = true;
            this.ysj.AutoSelectAttachedControl = true;
            this.ysj.CanReorderTabs = false;
            this.ysj.CloseButtonOnTabsAlwaysDisplayed = false;
            this.ysj.CloseButtonVisible = false;
            this.ysj.Dock = DockStyle.Top;
            this.ysj.ForeColor = Color.Black;
            this.ysj.Location = new Point(0, 0);
            this.ysj.Name = "tabControl";
            this.ysj.SelectedTab = this.ysk;
            this.ysj.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, FontStyle.Bold);
            this.ysj.ShowFocusRectangle = false;
            this.ysj.Size = new Size(466, 23);
            this.ysj.Style = DevComponents.DotNetBar.eTabStripStyle.Flat;
            this.ysj.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.ysj.TabIndex = 1;
            this.ysj.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.ysj.Tabs.Add(this.ysm);
            this.ysj.Tabs.Add(this.ysk);
            this.ysj.Text = "tabControl";
            // 
            // tabItemInformation
            // 
            this.ysk.AttachedControl = this.ysl;
            this.ysk.Icon = ((Icon)(resources.GetObject("tabItemInformation.Icon")));
            this.ysk.Name = "tabItemInformation";
            this.ysk.Text = "Info";
            // 
            // normeLinGridView1
            // 
            this.ysl.AllowExpandButtons = false;
            this.ysl.AllowUserToAddRows = true;
            this.ysl.AllowUserToChangeEditGrid = true;
            this.ysl.AllowUserToDeleteRows = true;
            this.ysl.AllowUserToResizeColumns = true;
            this.ysl.AllowUserToResizeRows = false;
            this.ysl.AutoGenerateColumns = false;
            this.ysl.BackgroundColor = Color.FromArgb(255, 255, 255);
            this.ysl.CanEditGrid = true;
            this.ysl.CanShowToolBar = true;
            this.ysl.ColumnHeaderVisible = true;
            this.ysl.DataMember = "";
            this.ysl.DataSource = null;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.ysl.DefaultCellStyle = dataGridViewCellStyle2;
            this.ysl.Dock = DockStyle.Fill;
            this.ysl.EditGrid = false;
            this.ysl.EnableButtonNewInBar = true;
            this.ysl.EnableButtonSupprInBar = true;
            this.ysl.EnableWaitAnim = false;
            this.ysl.GridColor = Color.FromArgb(200, 200, 200);
            this.ysl.Location = new Point(0, 23);
            this.ysl.Margin = new Padding(0);
            this.ysl.MultiSelect = true;
            this.ysl.Name = "dvgLinkChart";
            this.ysl.RowHeadersVisible = true;
            this.ysl.SaveConfig = true;
            this.ysl.ShowColumnContextMenu = true;
            this.ysl.ShowToolBar = false;
            this.ysl.Size = new Size(466, 342);
            this.ysl.SortString = null;
            this.ysl.StringAlphaNumeric = true;
            this.ysl.SupportFiltering = false;
            this.ysl.SupportMove = false;
            this.ysl.TabIndex = 2;
            this.ysl.TradContext = 0;
            this.ysl.VirtualMode = false;
            // 
            // tabItem1
            // 
            this.ysm.AttachedControl = this.ysi;
            this.ysm.CloseButtonVisible = false;
            this.ysm.Icon = ((Icon)(resources.GetObject("tabItem1.Icon")));
            this.ysm.Name = "tabItem1";
            this.ysm.Text = "*";
            // 
            // contextMenuBar1
            // 
            this.ysn.AntiAlias = true;
            this.ysn.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ysn.Images = this.ysx;
            this.ysn.IsMaximized = false;
            this.ysn.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.yso});
            this.ysn.Location = new Point(98, 114);
            this.ysn.Name = "contextMenuBar1";
            this.ysn.Size = new Size(142, 27);
            this.ysn.Stretch = true;
            this.ysn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ysn.TabIndex = 0;
            this.ysn.TabStop = false;
            this.ysn.Text = "Notre Dame";
            // 
            // btnGroup
            // 
            this.yso.AutoExpandOnClick = true;
            this.yso.Name = "btnGroup";
            this.yso.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ysp,
            this.btnBuildRaboutage,
            this.ysq,
            this.ysw,
            this.btnLock,
            this.btnUnLock,
            this.ysr,
            this.yst,
            this.yss,
            this.ysu,
            this.ysv,
            });
            // 
            // btnUnGroup
            // 
            this.ysp.Name = "btnUnGroup";
            this.ysp.Text = "Déga";
            this.ysp.Click += new System.EventHandler(this.BtnUnGroup_Click);
            // 
            // btnBuildRaboutage
            // 
            this.btnBuildRaboutage.Name = "btnBuildRaboutage";
            this.btnBuildRaboutage.Text = "Raboutage";
            this.btnBuildRaboutage.Click += new System.EventHandler(this.BtnBuildRaboutage_Click);
            // 
            // btnDelete
            // 
            this.ysq.Name = "btnDelete";
            this.ysq.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftD);
            this.ysq.Text = "Supp";
            this.ysq.Click += new System.EventHandler(this.BtnDelete_Click);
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
            this.ysr.BeginGroup = true;
            this.ysr.Name = "btnOptimization";
            this.ysr.Text = "Optimiser";
            // 
            // btnReState
            // 
            this.yst.Name = "btnReState";
            this.yst.Text = "Nouvel état";
            // 
            // btnRaboutage
            // 
            this.yss.BeginGroup = true;
            this.yss.Name = "btnRaboutage";
            this.yss.Text = "Raboutage";
            // 
            // btnCopy
            // 
            this.ysu.BeginGroup = true;
            this.ysu.Name = "btnCopy";
            this.ysu.Text = "Dupliquer";
            // 
            // btnCreateCopyWO
            // 
            this.ysv.Name = "btnCreateCopyWO";
            this.ysv.Text = "Dupliquer sans ordo.";
            // 
            // btnMove
            // 
            this.ysw.BeginGroup = true;
            this.ysw.Name = "btnMove";
            this.ysw.Text = "Déplacer";
            // 
            // il16
            // 
            this.ysx.ImageStream = ((ImageListStreamer)(resources.GetObject("il16.ImageStream")));
            this.ysx.TransparentColor = Color.Transparent;
            this.ysx.Images.SetKeyName(0, "IMAGE_12.ico");
            this.ysx.Images.SetKeyName(1, "barcode-186.ico");
            this.ysx.Images.SetKeyName(2, "barcode-178.ico");
            //
            // Contrôles ajoutés
            //
            Controls.Add(this.ysn);
            Controls.Add(this.ysi);
            Controls.Add(this.ysl);
            Controls.Add(this.ysj);
            // 
            // DorrevikExplorer
            // 
            this.Margin = new Padding(0);
            this.Name = "DorrevikExplorer";
            this.Size = new Size(466, 365);
            ((ISupportInitialize)(this.ysl)).EndInit();
            ((ISupportInitialize)(this.ysn)).EndInit();
            this.ResumeLayout(false);
        }


        #endregion

        #region Enums

        enum ContextMenu { Open, New, NewRaboutage }

        #endregion Enums

        /// <summary>
        /// Without PLM stock the set comes back as given, even null. Otherwise each stock code
        /// becomes its profile id, so codes sharing a profile collapse into one entry, and null or
        /// empty input gives an empty set.
        /// </summary>
        private System.Collections.Generic.HashSet<string> FilterDatasetChangementEtat(System.Collections.Generic.HashSet<string> hashCodes)
        {
            #region Guard Clause

            if (!StockInterfaceHelper.HasPlmStock())
            {
                return hashCodes;
            }

            #endregion

            var ids = new System.Collections.Generic.HashSet<string>();

            if (hashCodes != null && hashCodes.Any())
            {
                foreach (var code in hashCodes)
                {
                    ids.Add(yro.GetProfileForStock(code.ToInt32(0)).ToString());
                }
            }

            return ids;
        }
    }
}
