/*
 * Defines a form derived from FormStandard. It shows MaterialEquality_Table rows in a grid that
 * fills the main panel and is bound through a BindingSource. InitializeComponent builds the grid
 * and the binding, then sizes the inherited panels and dock sites to fit an 890 by 690 window.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Graphics;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace Jalvavel.Forms.Base
{
    [DesignTimeVisible(false)]
    public class FormMaterialEquality : FormStandard
    {
        private System.ComponentModel.IContainer components;
        internal SP_DataGridView dgvMaterialEquality;
        internal System.Windows.Forms.BindingSource bsMaterialEqualityTable;
        public FormMaterialEquality()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            // Components are released only when disposing is true, but base.Dispose runs either
            // way.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Inherited controls are suspended or put into BeginInit before any edits and resumed
        /// afterwards, so layout runs once on the final sizes.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMaterialEquality));
            dgvMaterialEquality = new SP_DataGridView();
            bsMaterialEqualityTable = new System.Windows.Forms.BindingSource(components);
            ((System.ComponentModel.ISupportInitialize)(tsButtonBar)).BeginInit();
            pnlRecherche.SuspendLayout();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgvMaterialEquality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsMaterialEqualityTable)).BeginInit();
            base.SuspendLayout();
            tsButtonBar.Size = new System.Drawing.Size(890, 41);
            pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlRecherche.Style.GradientAngle = 90;
            pnlPrincipal.Controls.Add(dgvMaterialEquality);
            pnlPrincipal.Location = new System.Drawing.Point(0, 41);
            pnlPrincipal.Size = new System.Drawing.Size(890, 649);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dockSiteTop.Size = new System.Drawing.Size(890, 0);
            dockSiteBottom.Location = new System.Drawing.Point(0, 690);
            dockSiteBottom.Size = new System.Drawing.Size(890, 0);
            dockSiteLeft.Size = new System.Drawing.Size(0, 690);
            dockSiteRight.Location = new System.Drawing.Point(890, 0);
            dockSiteRight.Size = new System.Drawing.Size(0, 690);
            toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 690);
            toolBarDockSiteRight.Location = new System.Drawing.Point(890, 0);
            toolBarDockSiteRight.Size = new System.Drawing.Size(0, 690);
            toolBarDockSiteTop.Size = new System.Drawing.Size(890, 0);
            toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 690);
            toolBarDockSiteBottom.Size = new System.Drawing.Size(890, 0);
            ecCle0.Size = new System.Drawing.Size(230, 22);
            dgvMaterialEquality.AllowExpandButtons = false;
            dgvMaterialEquality.AllowUserToAddRows = false;
            dgvMaterialEquality.AllowUserToChangeEditGrid = true;
            dgvMaterialEquality.AllowUserToDeleteRows = true;
            dgvMaterialEquality.AllowUserToResizeColumns = true;
            dgvMaterialEquality.AllowUserToResizeRows = false;
            dgvMaterialEquality.AutoGenerateColumns = false;
            dgvMaterialEquality.BackgroundColor = Color.White;
            dgvMaterialEquality.CanEditGrid = true;
            dgvMaterialEquality.CanShowToolBar = true;
            dgvMaterialEquality.ColumnHeaderVisible = true;
            dgvMaterialEquality.DataMember = "";
            dgvMaterialEquality.DataSource = bsMaterialEqualityTable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font(global::bl.bfi(26763), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvMaterialEquality.DefaultCellStyle = dataGridViewCellStyle1;
            dgvMaterialEquality.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvMaterialEquality.EditGrid = false;
            dgvMaterialEquality.EnableButtonNewInBar = true;
            dgvMaterialEquality.EnableButtonSupprInBar = true;
            dgvMaterialEquality.EnableWaitAnim = false;
            dgvMaterialEquality.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            dgvMaterialEquality.Location = new System.Drawing.Point(0, 0);
            dgvMaterialEquality.Margin = new System.Windows.Forms.Padding(4);
            dgvMaterialEquality.MultiSelect = true;
            dgvMaterialEquality.Name = (global::bl.bfi(28542));
            dgvMaterialEquality.RowHeadersVisible = true;
            dgvMaterialEquality.RowTemplateHeight = 24;
            dgvMaterialEquality.SaveConfig = true;
            dgvMaterialEquality.ShowColumnContextMenu = true;
            dgvMaterialEquality.ShowToolBar = false;
            dgvMaterialEquality.Size = new System.Drawing.Size(890, 649);
            dgvMaterialEquality.SortString = null;
            dgvMaterialEquality.SupportFiltering = false;
            dgvMaterialEquality.TabIndex = 7;
            dgvMaterialEquality.VirtualMode = false;
            bsMaterialEqualityTable.AllowNew = true;
            bsMaterialEqualityTable.DataSource = typeof(NormeLin.Base.MaterialEquality.MaterialEquality_Table);
            base.HelpId = 219;
            base.Icon = ((System.Drawing.Icon)(resources.GetObject((global::bl.bfi(28474)))));
            this.MinimumSize = new System.Drawing.Size(890, 690);
            base.Name = (global::bl.bfi(28436));
            base.PnlRechercheVisible = PnlRechercheStatus.Ouvert;
            base.Size = new System.Drawing.Size(890, 690);
            base.Titre = (global::bl.bfi(26848));
            base.Controls.SetChildIndex(toolBarDockSiteBottom, 0);
            base.Controls.SetChildIndex(toolBarDockSiteTop, 0);
            base.Controls.SetChildIndex(toolBarDockSiteRight, 0);
            base.Controls.SetChildIndex(toolBarDockSiteLeft, 0);
            base.Controls.SetChildIndex(dockSiteRight, 0);
            base.Controls.SetChildIndex(dockSiteLeft, 0);
            base.Controls.SetChildIndex(dockSiteBottom, 0);
            base.Controls.SetChildIndex(dockSiteTop, 0);
            base.Controls.SetChildIndex(tsButtonBar, 0);
            base.Controls.SetChildIndex(pnlRecherche, 0);
            base.Controls.SetChildIndex(pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(tsButtonBar)).EndInit();
            pnlRecherche.ResumeLayout(false);
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgvMaterialEquality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsMaterialEqualityTable)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
