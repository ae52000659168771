using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jalvavel.Hmi;
using ElnoRa;
using Jalvavel.Forms.Data;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm.Stock
{
    [DesignTimeVisible(false)]
    public class FormStockArt : FormStandard
    {
        System.ComponentModel.IContainer components = null;

        internal SP_DataGridView dgvStockArt;
        internal System.Windows.Forms.BindingSource bsStockArt;
        internal DevComponents.DotNetBar.ButtonItem btnRefresh;

        public FormStockArt()
        {
            InitializeComponent();
        }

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
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockArt));
            this.components = new System.ComponentModel.Container();
            this.dgvStockArt = new ElnoRa.SP_DataGridView();
            this.bsStockArt = new System.Windows.Forms.BindingSource(this.components);
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStockArt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStockArt)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dgvStockArt);
            // 
            // 
            // 
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // 
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnRefresh
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Category = "";
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = "Actualiser";
            this.btnRefresh.Tooltip = "Actualiser";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnRefresh});
            // 
            // dgvStockArt
            // 
            this.dgvStockArt.AllowExpandButtons = false;
            this.dgvStockArt.AllowUserToAddRows = false;
            this.dgvStockArt.AllowUserToChangeEditGrid = true;
            this.dgvStockArt.AllowUserToDeleteRows = false;
            this.dgvStockArt.AllowUserToResizeColumns = true;
            this.dgvStockArt.AllowUserToResizeRows = false;
            this.dgvStockArt.AutoGenerateColumns = false;
            this.dgvStockArt.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvStockArt.CanEditGrid = false;
            this.dgvStockArt.CanShowToolBar = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvStockArt.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvStockArt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvStockArt.EditGrid = false;
            this.dgvStockArt.EnableButtonNewInBar = true;
            this.dgvStockArt.EnableButtonSupprInBar = true;
            this.dgvStockArt.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvStockArt.Location = new System.Drawing.Point(1, 1);
            this.dgvStockArt.Margin = new System.Windows.Forms.Padding(4);
            this.dgvStockArt.Name = "dgvStockArt";
            this.dgvStockArt.SaveConfig = true;
            this.dgvStockArt.ShowColumnContextMenu = true;
            this.dgvStockArt.ShowToolBar = false;
            this.dgvStockArt.Size = new System.Drawing.Size(1141, 313);
            this.dgvStockArt.SortString = null;
            this.dgvStockArt.StringAlphaNumeric = true;
            this.dgvStockArt.SupportFiltering = false;
            this.dgvStockArt.TabIndex = 3;
            this.dgvStockArt.TradContext = 0;
            this.dgvStockArt.VirtualMode = false;
            this.dgvStockArt.ColumnHeaderVisible = true;
            this.dgvStockArt.RowHeadersVisible = true;
            this.dgvStockArt.MultiSelect = true;
            this.dgvStockArt.EnableWaitAnim = false;
            this.dgvStockArt.DataMember = "";
            this.dgvStockArt.DataSource = this.bsStockArt;
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // FormStockArt
            // 
            this.ActiveKey2 = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormStockArt";
            this.Titre = "Articles stockables";
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStockArt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStockArt)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
