namespace Jalvavel.Forms.Plm.Stock
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.Editors;
    using global::ElnoRa;
    using global::Jalvavel.Forms.Data;

    public class FormStockArticleBookings : FormStandardForApi
    {
        private IContainer components;
        internal LabelX lblTracking;
        internal SPTextBox tbxTrackingNumber;
        internal LabelX lblPlateOffcut;
        internal SPTextBox tbxPlateOffcutName;
        internal SP_DataGridView dgvBookings;
        internal BindingSource bsBookings;
        internal TexteBoxMesure tbmWidth;
        internal LabelX lblWidth;
        internal LabelX lblLength;
        internal TexteBoxMesure tbmLength;
        internal SPTextBox tbxStockArtName;
        private LabelX labelX1;
        internal ButtonItem btnRefresh;

        public FormStockArticleBookings()
        {
            InitializeComponent_1();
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



        private void InitializeComponent_1()
        {
            components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormStockArticleBookings));
            lblTracking = new LabelX();
            tbxTrackingNumber = new SPTextBox();
            lblPlateOffcut = new LabelX();
            tbxPlateOffcutName = new SPTextBox();
            dgvBookings = new SP_DataGridView();
            bsBookings = new BindingSource(components);
            tbmWidth = new TexteBoxMesure();
            lblWidth = new LabelX();
            lblLength = new LabelX();
            tbmLength = new TexteBoxMesure();
            tbxStockArtName = new SPTextBox();
            labelX1 = new LabelX();
            btnRefresh = new ButtonItem();
            ((ISupportInitialize)tsButtonBar).BeginInit();
            pnlRecherche.SuspendLayout();
            pnlPrincipal.SuspendLayout();
            ((ISupportInitialize)errorProviderForm).BeginInit();
            ((ISupportInitialize)dgvBookings).BeginInit();
            ((ISupportInitialize)bsBookings).BeginInit();
            SuspendLayout();

            //
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 450);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(835, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 450);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(835, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 450);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(835, 0);
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(835, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 450);
            this.dockSiteBottom.Size = new System.Drawing.Size(835, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 450);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(835, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 450);
            // 
            // ecCle0
            // 
            this.ecCle0.ManageCompany = true;

            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(835, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(835, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(lblTracking);
            this.pnlPrincipal.Controls.Add(tbxTrackingNumber);
            this.pnlPrincipal.Controls.Add(lblPlateOffcut);
            this.pnlPrincipal.Controls.Add(tbxPlateOffcutName);
            this.pnlPrincipal.Controls.Add(dgvBookings);
            this.pnlPrincipal.Controls.Add(tbmWidth);
            this.pnlPrincipal.Controls.Add(lblWidth);
            this.pnlPrincipal.Controls.Add(lblLength);
            this.pnlPrincipal.Controls.Add(tbmLength);
            this.pnlPrincipal.Controls.Add(tbxStockArtName);
            this.pnlPrincipal.Controls.Add(labelX1);
            this.pnlPrincipal.Size = new System.Drawing.Size(835, 377);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;

            // 
            // lblTracking
            // 
            this.lblTracking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTracking.Location = new System.Drawing.Point(549, 6);
            this.lblTracking.Name = "lblTracking";
            this.lblTracking.Size = new System.Drawing.Size(97, 23);
            this.lblTracking.TabIndex = 105;
            this.lblTracking.Text = "Numéro de Tracking";
            // 
            // tbxTrackingNumber
            // 
            this.tbxTrackingNumber.Border.Class = "TextBoxBorder";
            this.tbxTrackingNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxTrackingNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxTrackingNumber.DisabledBackColor = System.Drawing.Color.White;
            this.tbxTrackingNumber.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxTrackingNumber.FocusHighlightEnabled = true;
            this.tbxTrackingNumber.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            
            this.tbxTrackingNumber.Location = new System.Drawing.Point(652, 6);
            this.tbxTrackingNumber.MaxLength = 80;
            this.tbxTrackingNumber.Name = "tbxTrackingNumber";
            this.tbxTrackingNumber.ReadOnly = true;
            this.tbxTrackingNumber.Size = new System.Drawing.Size(119, 20);
            this.tbxTrackingNumber.TabIndex = 104;
            // 
            // lblPlateOffcut
            // 
            this.lblPlateOffcut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPlateOffcut.Location = new System.Drawing.Point(549, 36);
            this.lblPlateOffcut.Name = "lblPlateOffcut";
            this.lblPlateOffcut.Size = new System.Drawing.Size(97, 23);
            this.lblPlateOffcut.TabIndex = 103;
            this.lblPlateOffcut.Text = "Chute";
            // 
            // tbxPlateOffcutName
            // 
            this.tbxPlateOffcutName.Border.Class = "TextBoxBorder";
            this.tbxPlateOffcutName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxPlateOffcutName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxPlateOffcutName.DisabledBackColor = System.Drawing.Color.White;
            this.tbxPlateOffcutName.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxPlateOffcutName.FocusHighlightEnabled = true;
            this.tbxPlateOffcutName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            
            this.tbxPlateOffcutName.Location = new System.Drawing.Point(652, 36);
            this.tbxPlateOffcutName.MaxLength = 80;
            this.tbxPlateOffcutName.Name = "tbxPlateOffcutName";
            this.tbxPlateOffcutName.ReadOnly = true;
            this.tbxPlateOffcutName.Size = new System.Drawing.Size(119, 20);
            this.tbxPlateOffcutName.TabIndex = 102;

            // 
            // dgvBookings
            // 
            this.dgvBookings.AllowExpandButtons = false;
            this.dgvBookings.AllowUserToAddRows = false;
            this.dgvBookings.AllowUserToChangeEditGrid = true;
            this.dgvBookings.AllowUserToDeleteRows = false;
            this.dgvBookings.AllowUserToResizeColumns = true;
            this.dgvBookings.AllowUserToResizeRows = false;
            this.dgvBookings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvBookings.AutoGenerateColumns = false;
            this.dgvBookings.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvBookings.CanEditGrid = false;
            this.dgvBookings.CanShowToolBar = true;
            this.dgvBookings.ColumnHeaderVisible = true;
            this.dgvBookings.DataMember = "";
            this.dgvBookings.DataSource = this.bsBookings;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBookings.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvBookings.EditGrid = false;
            this.dgvBookings.EnableButtonNewInBar = true;
            this.dgvBookings.EnableButtonSupprInBar = true;
            this.dgvBookings.EnableWaitAnim = false;
            this.dgvBookings.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvBookings.Location = new System.Drawing.Point(6, 65);
            this.dgvBookings.Margin = new System.Windows.Forms.Padding(4);
            this.dgvBookings.MultiSelect = true;
            this.dgvBookings.Name = "dgvBookings";
            this.dgvBookings.RowHeadersVisible = true;
            this.dgvBookings.SaveConfig = true;
            this.dgvBookings.ShowColumnContextMenu = true;
            this.dgvBookings.ShowToolBar = true;
            this.dgvBookings.Size = new System.Drawing.Size(823, 307);
            this.dgvBookings.SortString = null;
            this.dgvBookings.StringAlphaNumeric = true;
            this.dgvBookings.SupportFiltering = false;
            this.dgvBookings.TabIndex = 101;
            this.dgvBookings.TradContext = 0;
            this.dgvBookings.VirtualMode = false;
            // 
            // tbmWidth
            // 
            this.tbmWidth.BackColor = System.Drawing.Color.Transparent;
            this.tbmWidth.Location = new System.Drawing.Point(402, 35);
            this.tbmWidth.Margin = new System.Windows.Forms.Padding(0);
            this.tbmWidth.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmWidth.MaximumValue = 99999;
            this.tbmWidth.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmWidth.Name = "tbmWidth";
            this.tbmWidth.ReadOnly = true;
            this.tbmWidth.Size = new System.Drawing.Size(133, 20);
            this.tbmWidth.TabIndex = 100;
            this.tbmWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmWidth.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblWidth
            // 
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWidth.Location = new System.Drawing.Point(302, 34);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(97, 23);
            this.lblWidth.TabIndex = 99;
            this.lblWidth.Text = "Largeur";
            // 
            // lblLength
            // 
            this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLength.Location = new System.Drawing.Point(54, 35);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(97, 23);
            this.lblLength.TabIndex = 97;
            this.lblLength.Text = "Longueur";
            // 
            // tbmLength
            // 
            this.tbmLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmLength.Location = new System.Drawing.Point(157, 36);
            this.tbmLength.MandatoryField = true;
            this.tbmLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmLength.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmLength.MaximumValue = 99999;
            this.tbmLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmLength.Name = "tbmLength";
            this.tbmLength.ReadOnly = true;
            this.tbmLength.Size = new System.Drawing.Size(134, 20);
            this.tbmLength.TabIndex = 98;
            this.tbmLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbxStockArtName
            // 
            this.tbxStockArtName.Border.Class = "TextBoxBorder";
            this.tbxStockArtName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxStockArtName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxStockArtName.DisabledBackColor = System.Drawing.Color.White;
            this.tbxStockArtName.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbxStockArtName.FocusHighlightEnabled = true;
            this.tbxStockArtName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            
            this.tbxStockArtName.Location = new System.Drawing.Point(157, 6);
            this.tbxStockArtName.MaxLength = 80;
            this.tbxStockArtName.Name = "tbxStockArtName";
            this.tbxStockArtName.ReadOnly = true;
            this.tbxStockArtName.Size = new System.Drawing.Size(360, 20);
            this.tbxStockArtName.TabIndex = 95;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(54, 5);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(97, 23);
            this.labelX1.TabIndex = 96;
            this.labelX1.Text = "Réservations";

            // 
            // btnRefresh
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Category = "Standard";
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(eShortcut.F5);
            this.btnRefresh.Text = "Actualiser (F5)";
            this.btnRefresh.Tooltip = "Actualiser (F5)";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new BaseItem[] { btnRefresh });

            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Réservations";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;


            // 
            // FormArticleBookings
            // 
            this.ActiveKey2 = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "";
            this.MinimumSize = new System.Drawing.Size(835, 450);
            this.Name = "FormArticleBookings";
            this.Size = new System.Drawing.Size(835, 450);
            this.Title = "Fiche réservations d'article";
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((ISupportInitialize)tsButtonBar).EndInit();
            pnlRecherche.ResumeLayout(false);
            pnlPrincipal.ResumeLayout(false);
            ((ISupportInitialize)errorProviderForm).EndInit();
            ((ISupportInitialize)dgvBookings).EndInit();
            ((ISupportInitialize)bsBookings).EndInit();
            ResumeLayout(false);



        }
    }
}
