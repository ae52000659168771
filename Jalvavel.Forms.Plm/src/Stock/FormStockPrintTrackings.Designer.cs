using System.Windows.Forms;
using System.Drawing;
using ElnoRa;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
namespace Jalvavel.Forms.Plm.Stock
{
    partial class FormStockPrintTrackings
    {

        //Form remplace la méthode Dispose pour nettoyer la liste des composants.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components is object)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Requise par le Concepteur Windows Form
        private System.ComponentModel.IContainer components;

        //REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
        //Elle peut être modifiée en utilisant le Concepteur Windows Form.  
        //Ne la modifiez pas en utilisant l'éditeur de code.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockPrintTrackings));
            pnlTrackings = new PanelEx();
            dgvTrackings = new SP_DataGridView();
            bsTrackings = new System.Windows.Forms.BindingSource(components);
            lblStatus = new LabelX();
            toolBarSelect = new Bar();
            icSelect = new ItemContainer();
            btnSelect = new ButtonItem();
            btnUnSelect = new ButtonItem();
            btnInvert = new ButtonItem();
            ilCheckBoxImages = new System.Windows.Forms.ImageList(components);
            tsButtonBar.BeginInit();
            pnlRecherche.SuspendLayout();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)errorProviderForm).BeginInit();
            pnlTrackings.SuspendLayout();
            var dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            ((System.ComponentModel.ISupportInitialize)dgvTrackings).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bsTrackings).BeginInit();
            ((System.ComponentModel.ISupportInitialize)toolBarSelect).BeginInit();
            SuspendLayout();
            // 
            // tsButtonBar
            //	
            tsButtonBar.Size = new System.Drawing.Size(1100, 43);
            // 
            // pnlRecherche
            //
            pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            //
            pnlPrincipal.Controls.Add(pnlTrackings);
            pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            pnlPrincipal.Size = new System.Drawing.Size(1100, 507);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            // 
            // ecCle0
            // 
            ecCle0.ManageCompany = true;
            // 
            // lblCle1
            //
            lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblCle0
            // 
            lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblCle0.Text = "label1";
            // 
            // toolBarDockSiteLeft
            //
            toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 550);
            // 
            // toolBarDockSiteRight
            //
            toolBarDockSiteRight.Location = new System.Drawing.Point(1100, 0);
            toolBarDockSiteRight.Size = new System.Drawing.Size(0, 550);
            // 
            // toolBarDockSiteTop
            //
            toolBarDockSiteTop.Size = new System.Drawing.Size(1100, 0);
            // 
            // toolBarDockSiteBottom
            //
            toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 550);
            toolBarDockSiteBottom.Size = new System.Drawing.Size(1100, 0);
            // 
            // dockSiteTop
            //
            dockSiteTop.Size = new System.Drawing.Size(1100, 0);
            // 
            // dockSiteBottom
            //
            dockSiteBottom.Location = new System.Drawing.Point(0, 550);
            dockSiteBottom.Size = new System.Drawing.Size(1100, 0);
            // 
            // dockSiteLeft
            //
            dockSiteLeft.Size = new System.Drawing.Size(0, 550);
            // 
            // dockSiteRight
            //
            dockSiteRight.Location = new System.Drawing.Point(1100, 0);
            dockSiteRight.Size = new System.Drawing.Size(0, 550);
            // 
            // pnlTrackings
            // 
            pnlTrackings.CanvasColor = System.Drawing.SystemColors.Control;
            pnlTrackings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            pnlTrackings.Controls.Add(dgvTrackings);
            pnlTrackings.Controls.Add(lblStatus);
            pnlTrackings.Controls.Add(toolBarSelect);
            pnlTrackings.DisabledBackColor = System.Drawing.Color.Empty;
            pnlTrackings.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlTrackings.Location = new System.Drawing.Point(1, 1);
            pnlTrackings.Name = "oki";
            pnlTrackings.Size = new System.Drawing.Size(1098, 505);
            pnlTrackings.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlTrackings.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlTrackings.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlTrackings.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlTrackings.Style.GradientAngle = 90;
            pnlTrackings.TabIndex = 80;
            // 
            // dgvTrackings
            //
            this.dgvTrackings.AllowExpandButtons = false;
            dgvTrackings.AllowUserToAddRows = false;
            dgvTrackings.AllowUserToChangeEditGrid = true;
            dgvTrackings.AllowUserToDeleteRows = false;
            dgvTrackings.AllowUserToResizeColumns = true;
            dgvTrackings.AllowUserToResizeRows = false;
            dgvTrackings.AutoGenerateColumns = false;
            dgvTrackings.BackgroundColor = System.Drawing.Color.White;
            dgvTrackings.CanEditGrid = false;
            dgvTrackings.CanShowToolBar = true;
            dgvTrackings.ColumnHeaderVisible = true;
            dgvTrackings.DataMember = "";
            dgvTrackings.DataSource = bsTrackings;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new System.Drawing.Font(aps.aicm(225749), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvTrackings.DefaultCellStyle = dataGridViewCellStyle2;
            dgvTrackings.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvTrackings.EditGrid = false;
            dgvTrackings.EnableButtonNewInBar = true;
            dgvTrackings.EnableButtonSupprInBar = true;
            dgvTrackings.EnableWaitAnim = false;
            dgvTrackings.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dgvTrackings.Location = new System.Drawing.Point(0, 27);
            dgvTrackings.ManualConfigMode = false;
            dgvTrackings.Margin = new System.Windows.Forms.Padding(4);
            dgvTrackings.MultiSelect = true;
            dgvTrackings.Name = "dgvTrackings";
            dgvTrackings.OverridedParent = null;
            dgvTrackings.RowHeadersVisible = true;
            dgvTrackings.SaveConfig = true;
            dgvTrackings.ShowColumnContextMenu = true;
            dgvTrackings.ShowToolBar = true;
            dgvTrackings.Size = new System.Drawing.Size(1098, 455);
            dgvTrackings.SortString = null;
            dgvTrackings.StringAlphaNumeric = true;
            dgvTrackings.SupportFiltering = false;
            dgvTrackings.SupportMove = false;
            dgvTrackings.TabIndex = 77;
            dgvTrackings.TradContext = 0;
            dgvTrackings.VirtualMode = false;
            // 
            // lblStatus
            // 
            lblStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            lblStatus.Location = new System.Drawing.Point(0, 482);
            lblStatus.Name = aps.aicm(225842);
            lblStatus.PaddingLeft = 10;
            lblStatus.Size = new System.Drawing.Size(1098, 23);
            lblStatus.TabIndex = 79;
            lblStatus.Text = "      ";
            // 
            // toolBarSelect
            //
            toolBarSelect.AntiAlias = true;
            toolBarSelect.BackColor = Color.Transparent;
            toolBarSelect.Dock = DockStyle.Top;
            toolBarSelect.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            toolBarSelect.Font = new Font(aps.aicm(225580), 9F);
            toolBarSelect.IsMaximized = false;
            toolBarSelect.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { icSelect });
            toolBarSelect.Location = new Point(0, 0);
            toolBarSelect.Margin = new Padding(0);
            toolBarSelect.Name = aps.aicm(225589);
            toolBarSelect.RoundCorners = false;
            toolBarSelect.Size = new Size(1098, 27);
            toolBarSelect.Stretch = true;
            toolBarSelect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            toolBarSelect.TabIndex = 78;
            toolBarSelect.TabStop = false;
            toolBarSelect.Text = aps.aicm(225539);
            // 
            // icSelect
            //
            icSelect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            icSelect.BeginGroup = true;
            icSelect.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            icSelect.Name = aps.aicm(225799);
            icSelect.SubItems.AddRange(new BaseItem[] { btnSelect, btnUnSelect, btnInvert });
            icSelect.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            icSelect.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            icSelect.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // btnSelect
            //
            btnSelect.Icon = ((Icon)(resources.GetObject(aps.aicm(225930))));
            btnSelect.Name = aps.aicm(225920);
            btnSelect.Text = aps.aicm(225808);
            btnSelect.Tooltip = aps.aicm(225808);
            // 
            // btnUnSelect
            //
            btnUnSelect.Icon = ((Icon)(resources.GetObject(aps.aicm(225544))));
            btnUnSelect.Name = aps.aicm(225561);
            btnUnSelect.Text = aps.aicm(225646);
            btnUnSelect.Tooltip = aps.aicm(225646);
            // 
            // btnInvert
            //
            btnInvert.Icon = ((Icon)(resources.GetObject(aps.aicm(225658))));
            btnInvert.Name = aps.aicm(225609);
            btnInvert.Text = aps.aicm(225619);
            btnInvert.Tooltip = aps.aicm(225619);
            // 
            // ilCheckBoxImages
            //
            ilCheckBoxImages.ImageStream = ((ImageListStreamer)(resources.GetObject(aps.aicm(225715))));
            ilCheckBoxImages.TransparentColor = System.Drawing.Color.Transparent;
            ilCheckBoxImages.Images.SetKeyName(0, aps.aicm(225680));
            ilCheckBoxImages.Images.SetKeyName(1, aps.aicm(225688));
            ilCheckBoxImages.Images.SetKeyName(2, aps.aicm(225762));
            ilCheckBoxImages.Images.SetKeyName(3, aps.aicm(225770));
            // 
            // FormStockPrintTrackings
            //
            ActiveKey2 = false;
            Icon = ((System.Drawing.Icon)(resources.GetObject(aps.aicm(225945))));
            LabelKey1 = aps.aicm(226020);
            MinimumSize = new System.Drawing.Size(1100, 550);
            Name = aps.aicm(226028);
            SearchPanelVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Collapsed;
            Size = new System.Drawing.Size(1100, 550);
            Title = aps.aicm(225988);
            UseToolsMenu = false;
            Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            Controls.SetChildIndex(this.dockSiteRight, 0);
            Controls.SetChildIndex(this.dockSiteLeft, 0);
            Controls.SetChildIndex(this.dockSiteBottom, 0);
            Controls.SetChildIndex(this.dockSiteTop, 0);
            Controls.SetChildIndex(this.tsButtonBar, 0);
            Controls.SetChildIndex(this.pnlRecherche, 0);
            Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)tsButtonBar).EndInit();
            pnlRecherche.ResumeLayout(false);
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)errorProviderForm).EndInit();
            pnlTrackings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvTrackings).EndInit();
            ((System.ComponentModel.ISupportInitialize)bsTrackings).EndInit();
            ((System.ComponentModel.ISupportInitialize)toolBarSelect).EndInit();
            ResumeLayout(false);

        }

        private PanelEx pnlTrackings;
        internal SP_DataGridView dgvTrackings;
        internal System.Windows.Forms.BindingSource bsTrackings;
        internal System.Windows.Forms.ImageList ilCheckBoxImages;
        internal Bar toolBarSelect;
        private ItemContainer icSelect;
        internal ButtonItem btnSelect;
        internal ButtonItem btnUnSelect;
        internal ButtonItem btnInvert;
        internal LabelX lblStatus;
    }
}
