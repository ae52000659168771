namespace ElnoRa.Data
{
    partial class FormProductSelect
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProductSelect));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.barBtnAction = new DevComponents.DotNetBar.Bar();
            this.btnChoose = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.panelFilter = new DevComponents.DotNetBar.PanelEx();
            this.btnReset = new DevComponents.DotNetBar.ButtonX();
            this.btnSearch = new DevComponents.DotNetBar.ButtonX();
            this.spProdSelector = new ElnoRa.SP_ProdSelect();
            this.productDicoTreeProvider = new ElnoRa.Data.SP_DBDictTreeProvider(this.components);
            this.dgvListProduct = new ElnoRa.SP_DataGridView();
            this.productViewBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblResultCount = new DevComponents.DotNetBar.LabelItem();
            ((System.ComponentModel.ISupportInitialize)(this.barBtnAction)).BeginInit();
            this.panelFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productViewBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // barBtnAction
            // 
            this.barBtnAction.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.barBtnAction.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barBtnAction.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barBtnAction.IsMaximized = false;
            this.barBtnAction.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblResultCount,
            this.btnChoose,
            this.btnCancel});
            this.barBtnAction.ItemSpacing = 15;
            this.barBtnAction.Location = new System.Drawing.Point(0, 427);
            this.barBtnAction.Name = "barBtnAction";
            this.barBtnAction.RoundCorners = false;
            this.barBtnAction.Size = new System.Drawing.Size(1126, 44);
            this.barBtnAction.Stretch = true;
            this.barBtnAction.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barBtnAction.TabIndex = 11;
            this.barBtnAction.TabStop = false;
            this.barBtnAction.Text = "bar2";
            // 
            // btnChoose
            // 
            this.btnChoose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnChoose.Icon = ((System.Drawing.Icon)(resources.GetObject("btnChoose.Icon")));
            this.btnChoose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnChoose.Name = "btnChoose";
            this.btnChoose.Text = "Choose";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // panelFilter
            // 
            this.panelFilter.Controls.Add(this.btnReset);
            this.panelFilter.Controls.Add(this.btnSearch);
            this.panelFilter.Controls.Add(this.spProdSelector);
            this.panelFilter.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFilter.Location = new System.Drawing.Point(0, 0);
            this.panelFilter.Name = "ql";
            this.panelFilter.Size = new System.Drawing.Size(1126, 165);
            this.panelFilter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelFilter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelFilter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelFilter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelFilter.Style.GradientAngle = 90;
            this.panelFilter.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelFilter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelFilter.TabIndex = 0;
            // 
            // btnReset
            // 
            this.btnReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.btnReset.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.btnReset.Image = ((System.Drawing.Image)(resources.GetObject("qn.Image")));
            this.btnReset.Location = new System.Drawing.Point(993, 57);
            this.btnReset.Name = "qn";
            this.btnReset.Size = new System.Drawing.Size(127, 41);
            this.btnReset.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnReset.TabIndex = 1;
            this.btnReset.Text = "RESET";
            // 
            // btnSearch
            // 
            this.btnSearch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.btnSearch.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("qm.Image")));
            this.btnSearch.Location = new System.Drawing.Point(993, 104);
            this.btnSearch.Name = "qm";
            this.btnSearch.Size = new System.Drawing.Size(127, 41);
            this.btnSearch.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "Search";
            // 
            // spProdSelector
            // 
            this.spProdSelector.BackColor = System.Drawing.Color.Transparent;
            this.spProdSelector.DictTreeProvider = this.productDicoTreeProvider;
            this.spProdSelector.Location = new System.Drawing.Point(4, 4);
            this.spProdSelector.MaximumSize = new System.Drawing.Size(580, 160);
            this.spProdSelector.MinimumSize = new System.Drawing.Size(580, 160);
            this.spProdSelector.Name = "spProdSelector";
            this.spProdSelector.SelectedFunctionalFamilyId = 0;
            this.spProdSelector.Size = new System.Drawing.Size(580, 160);
            this.spProdSelector.TabIndex = 0;
            // 
            // dgvListProduct
            // 
            this.dgvListProduct.AllowExpandButtons = false;
            this.dgvListProduct.AllowUserToAddRows = false;
            this.dgvListProduct.AllowUserToChangeEditGrid = true;
            this.dgvListProduct.AllowUserToDeleteRows = false;
            this.dgvListProduct.AllowUserToResizeColumns = true;
            this.dgvListProduct.AllowUserToResizeRows = false;
            this.dgvListProduct.AutoGenerateColumns = false;
            this.dgvListProduct.BackgroundColor = System.Drawing.Color.White;
            this.dgvListProduct.CanEditGrid = false;
            this.dgvListProduct.CanShowToolBar = true;
            this.dgvListProduct.ColumnHeaderVisible = true;
            this.dgvListProduct.DataMember = "";
            this.dgvListProduct.DataSource = this.productViewBindingSource;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvListProduct.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvListProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvListProduct.EditGrid = false;
            this.dgvListProduct.EnableButtonNewInBar = true;
            this.dgvListProduct.EnableButtonSupprInBar = true;
            this.dgvListProduct.EnableWaitAnim = false;
            this.dgvListProduct.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvListProduct.Location = new System.Drawing.Point(0, 165);
            this.dgvListProduct.ManualConfigMode = false;
            this.dgvListProduct.Margin = new System.Windows.Forms.Padding(4);
            this.dgvListProduct.MultiSelect = true;
            this.dgvListProduct.Name = "dgvListProduct";
            this.dgvListProduct.OverridedParent = null;
            this.dgvListProduct.RowHeadersVisible = false;
            this.dgvListProduct.SaveConfig = true;
            this.dgvListProduct.ShowColumnContextMenu = true;
            this.dgvListProduct.ShowToolBar = false;
            this.dgvListProduct.Size = new System.Drawing.Size(1126, 262);
            this.dgvListProduct.SortString = null;
            this.dgvListProduct.StringAlphaNumeric = true;
            this.dgvListProduct.SupportFiltering = false;
            this.dgvListProduct.SupportMove = false;
            this.dgvListProduct.TabIndex = 1;
            this.dgvListProduct.TradContext = 0;
            this.dgvListProduct.VirtualMode = false;
            // 
            // productViewBindingSource
            // 
            this.productViewBindingSource.DataSource = typeof(NormeLin.Base.ProductView.ProductView_Table);
            // 
            // lblResultCount
            // 
            this.lblResultCount.Name = "qo";
            this.lblResultCount.PaddingLeft = 10;
            this.lblResultCount.Text = "{0} résultat(s) trouvé(s)";
            // 
            // FormProductSelect
            // 
            this.ClientSize = new System.Drawing.Size(1126, 471);
            this.Controls.Add(this.dgvListProduct);
            this.Controls.Add(this.panelFilter);
            this.Controls.Add(this.barBtnAction);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(850, 400);
            this.Name = "FormProductSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select a product";
            ((System.ComponentModel.ISupportInitialize)(this.barBtnAction)).EndInit();
            this.panelFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvListProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productViewBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.DataGridViewTextBoxColumn colFAMNAMEDataGridViewTextBoxColumn;
        internal System.Windows.Forms.DataGridViewTextBoxColumn colPRDNAMEDataGridViewTextBoxColumn;
        internal System.Windows.Forms.DataGridViewTextBoxColumn colPRDCLADataGridViewTextBoxColumn;
        internal System.Windows.Forms.DataGridViewTextBoxColumn colTRTNOMDataGridViewTextBoxColumn;
        internal System.Windows.Forms.DataGridViewTextBoxColumn colPRDNRMDataGridViewTextBoxColumn;
        internal System.Windows.Forms.DataGridViewTextBoxColumn colPRDCODEDataGridViewTextBoxColumn;
        internal System.Windows.Forms.DataGridViewTextBoxColumn colPRDSPEC1DataGridViewTextBoxColumn;
        internal System.Windows.Forms.DataGridViewTextBoxColumn colPRDSPEC2DataGridViewTextBoxColumn;
        internal System.Windows.Forms.DataGridViewTextBoxColumn colPRDSPEC3DataGridViewTextBoxColumn;
        internal System.Windows.Forms.DataGridViewTextBoxColumn colPRDSPEC4DataGridViewTextBoxColumn;
        internal System.Windows.Forms.DataGridViewTextBoxColumn colPRDSPEC5DataGridViewTextBoxColumn;
        internal DevComponents.DotNetBar.Bar barBtnAction;
        internal DevComponents.DotNetBar.ButtonItem btnChoose;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        private DevComponents.DotNetBar.PanelEx panelFilter;
        internal System.Windows.Forms.BindingSource productViewBindingSource;
        internal SP_ProdSelect spProdSelector;
        internal SP_DataGridView dgvListProduct;
        internal SP_DBDictTreeProvider productDicoTreeProvider;
        private DevComponents.DotNetBar.ButtonX btnSearch;
        private DevComponents.DotNetBar.ButtonX btnReset;
        private DevComponents.DotNetBar.LabelItem lblResultCount;
    }
}
