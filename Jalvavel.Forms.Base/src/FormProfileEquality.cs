/*
 * Builds a FormStandard form with one editable grid that fills the main panel. The grid is bound
 * through a BindingSource whose data source is the ProfileEquality_Table type. The constructor
 * runs InitializeComponent, which also resizes and restyles the inherited panels, dock sites and
 * button bar to 890x690 and collapses the search panel.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base.Enums;
using NormeLin.Base.ProfileEquality;
using Jalvavel.Forms.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Hidden from the designer's component tray; the form is created in code and hosts one grid
    /// filling the main panel.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormProfileEquality : FormStandard
    {
        private System.ComponentModel.IContainer components = null;
        internal ElnoRa.SP_DataGridView dgvProfileEquality;
        /// <summary>
        /// Created with the components container, so disposing that container also disposes this
        /// source.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsProfileEqualityTable;

        public FormProfileEquality()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Null until InitializeComponent runs, so a failed constructor still disposes
                // safely.
                if (components != null)
                {
                    // This also disposes bsProfileEqualityTable, which was added to this
                    // container.
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Begin/EndInit and Suspend/ResumeLayout must stay paired around the property settings so
        /// inherited controls apply them as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormProfileEquality));
            this.dgvProfileEquality = new ElnoRa.SP_DataGridView();
            this.bsProfileEqualityTable = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProfileEquality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProfileEqualityTable)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(890, 41);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 690);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(890, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 690);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(890, 0);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(890, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 690);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dgvProfileEquality);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 41);
            this.pnlPrincipal.Size = new System.Drawing.Size(890, 649);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {});
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 690);
            this.dockSiteBottom.Size = new System.Drawing.Size(890, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 690);
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(890, 0);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(890, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 690);
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dgvProfileEquality
            // 
            this.dgvProfileEquality.AllowExpandButtons = false;
            this.dgvProfileEquality.AllowUserToAddRows = false;
            this.dgvProfileEquality.AllowUserToChangeEditGrid = true;
            this.dgvProfileEquality.AllowUserToDeleteRows = true;
            this.dgvProfileEquality.AllowUserToResizeColumns = true;
            this.dgvProfileEquality.AllowUserToResizeRows = false;
            this.dgvProfileEquality.AutoGenerateColumns = false;
            this.dgvProfileEquality.BackgroundColor = System.Drawing.Color.White;
            this.dgvProfileEquality.CanEditGrid = true;
            this.dgvProfileEquality.CanShowToolBar = true;
            this.dgvProfileEquality.ColumnHeaderVisible = true;
            this.dgvProfileEquality.DataMember = "";
            this.dgvProfileEquality.DataSource = this.bsProfileEqualityTable;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProfileEquality.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProfileEquality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProfileEquality.EditGrid = false;
            this.dgvProfileEquality.EnableButtonNewInBar = true;
            this.dgvProfileEquality.EnableButtonSupprInBar = true;
            this.dgvProfileEquality.EnableWaitAnim = false;
            this.dgvProfileEquality.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvProfileEquality.Location = new System.Drawing.Point(0, 0);
            this.dgvProfileEquality.Margin = new System.Windows.Forms.Padding(4);
            this.dgvProfileEquality.MultiSelect = true;
            this.dgvProfileEquality.Name = "dgvProfileEquality";
            this.dgvProfileEquality.RowHeadersVisible = true;
            this.dgvProfileEquality.SaveConfig = true;
            this.dgvProfileEquality.ShowColumnContextMenu = true;
            this.dgvProfileEquality.ShowToolBar = false;
            this.dgvProfileEquality.Size = new System.Drawing.Size(890, 649);
            this.dgvProfileEquality.SortString = null;
            this.dgvProfileEquality.SupportFiltering = false;
            this.dgvProfileEquality.TabIndex = 7;
            this.dgvProfileEquality.VirtualMode = false;
            // 
            // bsProfileEqualityTable
            // 
            this.bsProfileEqualityTable.AllowNew = true;
            this.bsProfileEqualityTable.DataSource = typeof(ProfileEquality_Table);
            // 
            // FormProfileEquality
            // 
            this.HelpId = 204;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(890, 690);
            this.Name = "FormProfileEquality";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Collapsed;
            this.Size = new System.Drawing.Size(890, 690);
            this.Titre = "Equivalent**";
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProfileEquality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProfileEqualityTable)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
