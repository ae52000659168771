namespace Jalvavel.Forms.Plm {
	[System.ComponentModel.DesignTimeVisible(false)]
	public sealed class FormFolding : Jalvavel.Forms.Data.FormStandard {

		#region Variables

		private System.ComponentModel.IContainer components;

		internal DevComponents.DotNetBar.PanelEx pnlButtons;
		private DevComponents.DotNetBar.LabelX labelX6;
		internal DevComponents.DotNetBar.ButtonX btnAddCatPre;
		internal DevComponents.DotNetBar.ButtonX btnAddAllCatPre;
		internal DevComponents.DotNetBar.ButtonX btnDelCatPre;
		internal DevComponents.DotNetBar.Controls.DataGridViewX dgvFoldingParameters;
		internal System.Windows.Forms.BindingSource unfoldTableBindingSource;
		internal System.Windows.Forms.BindingSource foldTypeCollectionBindingSource;
		internal DevComponents.DotNetBar.LabelX lblError;
		private ElnoRa.SPProfileCategoryColumn unfolingCATColumn;
		private ElnoRa.SP_TextBoxDataGridViewColumn typePliColumn;
		private ElnoRa.SP_TextBoxDataGridViewColumn parameterDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewComboBoxColumn dgvColTypePli;
		private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn minAngleDoubleInput;
		private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn maxAngleDoubleInput;
		private ElnoRa.SPTextBoxMesureColumn folingRayDataGridViewTextBoxColumn;
		private ElnoRa.SPTextBoxMesureColumn kFactorDataGridViewTextBoxColumn;
		private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn tKFDataGridViewTextBoxColumn;

		#endregion

		public FormFolding() {
			this.InitializeComponent();
		}

		#region Methods

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (this.components != null)
					this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Graphical component generate

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFolding));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.components = new System.ComponentModel.Container();
			this.pnlButtons = new DevComponents.DotNetBar.PanelEx();
			this.lblError = new DevComponents.DotNetBar.LabelX();
			this.btnDelCatPre = new DevComponents.DotNetBar.ButtonX();
			this.btnAddAllCatPre = new DevComponents.DotNetBar.ButtonX();
			this.labelX6 = new DevComponents.DotNetBar.LabelX();
			this.btnAddCatPre = new DevComponents.DotNetBar.ButtonX();
			this.dgvFoldingParameters = new DevComponents.DotNetBar.Controls.DataGridViewX();
			this.unfolingCATColumn = new ElnoRa.SPProfileCategoryColumn();
			this.parameterDataGridViewTextBoxColumn = new ElnoRa.SP_TextBoxDataGridViewColumn();
			this.typePliColumn = new ElnoRa.SP_TextBoxDataGridViewColumn();
			this.dgvColTypePli = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.foldTypeCollectionBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.minAngleDoubleInput = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
			this.maxAngleDoubleInput = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
			this.folingRayDataGridViewTextBoxColumn = new ElnoRa.SPTextBoxMesureColumn();
			this.kFactorDataGridViewTextBoxColumn = new ElnoRa.SPTextBoxMesureColumn();
			this.tKFDataGridViewTextBoxColumn = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
			this.unfoldTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvFoldingParameters)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.foldTypeCollectionBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.unfoldTableBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// tsButtonBar
			// 
			this.tsButtonBar.Size = new System.Drawing.Size(993, 41);
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.dgvFoldingParameters);
			this.pnlPrincipal.Controls.Add(this.pnlButtons);
			this.pnlPrincipal.Size = new System.Drawing.Size(993, 442);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// pnlRecherche
			// 
			this.pnlRecherche.Size = new System.Drawing.Size(993, 30);
			this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlRecherche.Style.GradientAngle = 90;
			// 
			// lblCle0
			// 
			this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCle0.Text = "Folding Parameters";
			// 
			// dockSiteBottom
			// 
			this.dockSiteBottom.Location = new System.Drawing.Point(0, 513);
			this.dockSiteBottom.Size = new System.Drawing.Size(993, 0);
			// 
			// dockSiteLeft
			// 
			this.dockSiteLeft.Size = new System.Drawing.Size(0, 513);
			// 
			// dockSiteTop
			// 
			this.dockSiteTop.Size = new System.Drawing.Size(993, 0);
			// 
			// toolBarDockSiteLeft
			// 
			this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 513);
			// 
			// toolBarDockSiteTop
			// 
			this.toolBarDockSiteTop.Size = new System.Drawing.Size(993, 0);
			// 
			// toolBarDockSiteBottom
			// 
			this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 513);
			this.toolBarDockSiteBottom.Size = new System.Drawing.Size(993, 0);
			// 
			// ecCle0
			// 
			this.ecCle0.Champ = "idPliMetalFoldingParameters";
			this.ecCle0.ChampCle = "name";
			this.ecCle0.ModeRequete = true;
			this.ecCle0.Table = "[aut].[fn_FoldingParameters]";
			this.ecCle0.Titre = "Folding Parameters";
			// 
			// dockSiteRight
			// 
			this.dockSiteRight.Location = new System.Drawing.Point(993, 0);
			this.dockSiteRight.Size = new System.Drawing.Size(0, 513);
			// 
			// toolBarDockSiteRight
			// 
			this.toolBarDockSiteRight.Location = new System.Drawing.Point(993, 0);
			this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 513);
			// 
			// lblCle1
			// 
			this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// pnlButtons
			// 
			this.pnlButtons.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlButtons.Controls.Add(this.lblError);
			this.pnlButtons.Controls.Add(this.btnDelCatPre);
			this.pnlButtons.Controls.Add(this.btnAddAllCatPre);
			this.pnlButtons.Controls.Add(this.labelX6);
			this.pnlButtons.Controls.Add(this.btnAddCatPre);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlButtons.Location = new System.Drawing.Point(0, 0);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(993, 30);
			this.pnlButtons.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlButtons.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlButtons.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlButtons.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlButtons.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlButtons.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlButtons.Style.GradientAngle = 90;
			this.pnlButtons.TabIndex = 0;
			this.pnlButtons.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// lblError
			// 
			this.lblError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblError.Location = new System.Drawing.Point(4, 4);
			this.lblError.Name = "lblError";
			this.lblError.Size = new System.Drawing.Size(19, 23);
			this.lblError.TabIndex = 4;
			// 
			// btnDelCatPre
			// 
			this.btnDelCatPre.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnDelCatPre.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnDelCatPre.Image = ((System.Drawing.Image)(resources.GetObject("btnDelCatPre.Image")));
			this.btnDelCatPre.Location = new System.Drawing.Point(271, 2);
			this.btnDelCatPre.Name = "btnDelCatPre";
			this.btnDelCatPre.Size = new System.Drawing.Size(25, 25);
			this.btnDelCatPre.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnDelCatPre.TabIndex = 3;
			this.btnDelCatPre.Tooltip = "Delete all column";
			// 
			// btnAddAllCatPre
			// 
			this.btnAddAllCatPre.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnAddAllCatPre.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnAddAllCatPre.Image = ((System.Drawing.Image)(resources.GetObject("btnAddAllCatPre.Image")));
			this.btnAddAllCatPre.Location = new System.Drawing.Point(240, 2);
			this.btnAddAllCatPre.Name = "btnAddAllCatPre";
			this.btnAddAllCatPre.Size = new System.Drawing.Size(25, 25);
			this.btnAddAllCatPre.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnAddAllCatPre.TabIndex = 2;
			this.btnAddAllCatPre.Tooltip = "Put all preset column";
			// 
			// labelX6
			// 
			this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX6.Location = new System.Drawing.Point(55, 4);
			this.labelX6.Name = "labelX6";
			this.labelX6.Size = new System.Drawing.Size(148, 23);
			this.labelX6.TabIndex = 1;
			this.labelX6.Text = "Cat. Preset :";
			this.labelX6.TextAlignment = System.Drawing.StringAlignment.Center;
			// 
			// btnAddCatPre
			// 
			this.btnAddCatPre.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnAddCatPre.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnAddCatPre.Image = ((System.Drawing.Image)(resources.GetObject("btnAddCatPre.Image")));
			this.btnAddCatPre.Location = new System.Drawing.Point(209, 2);
			this.btnAddCatPre.Name = "btnAddCatPre";
			this.btnAddCatPre.Size = new System.Drawing.Size(25, 25);
			this.btnAddCatPre.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnAddCatPre.TabIndex = 0;
			this.btnAddCatPre.Tooltip = "Put all preset column";
			// 
			// dgvFoldingParameters
			// 
			this.dgvFoldingParameters.AllowUserToAddRows = false;
			this.dgvFoldingParameters.AllowUserToResizeColumns = false;
			this.dgvFoldingParameters.AllowUserToResizeRows = false;
			this.dgvFoldingParameters.AutoGenerateColumns = false;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.dgvFoldingParameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.unfolingCATColumn,
            this.parameterDataGridViewTextBoxColumn,
            this.typePliColumn,
            this.dgvColTypePli,
            this.minAngleDoubleInput,
            this.maxAngleDoubleInput,
            this.folingRayDataGridViewTextBoxColumn,
            this.kFactorDataGridViewTextBoxColumn,
            this.tKFDataGridViewTextBoxColumn});
			this.dgvFoldingParameters.DataSource = this.unfoldTableBindingSource;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvFoldingParameters.DefaultCellStyle = dataGridViewCellStyle1;
			this.dgvFoldingParameters.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvFoldingParameters.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this.dgvFoldingParameters.Location = new System.Drawing.Point(0, 30);
			this.dgvFoldingParameters.Name = "dgvFoldingParameters";
			this.dgvFoldingParameters.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dgvFoldingParameters.RowTemplate.Height = 30;
			this.dgvFoldingParameters.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvFoldingParameters.Size = new System.Drawing.Size(993, 412);
			this.dgvFoldingParameters.TabIndex = 1;
			this.dgvFoldingParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvFoldingParameters.BackgroundColor = System.Drawing.Color.White;
			// 
			// unfolingCATColumn
			// 
			this.unfolingCATColumn.DataPropertyName = "idPliMetalFoldingParameters";
			this.unfolingCATColumn.HeaderText = "PreSet : ";
			this.unfolingCATColumn.Name = "unfolingCATColumn";
			this.unfolingCATColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.unfolingCATColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.unfolingCATColumn.NullValue = true;
			// 
			// parameterDataGridViewTextBoxColumn
			// 
			this.parameterDataGridViewTextBoxColumn.DataPropertyName = "name";
			this.parameterDataGridViewTextBoxColumn.ForbiddenChar = null;
			this.parameterDataGridViewTextBoxColumn.HeaderText = "Parameter";
			this.parameterDataGridViewTextBoxColumn.MaxLength = 0;
			this.parameterDataGridViewTextBoxColumn.Name = "parameterDataGridViewTextBoxColumn";
			this.parameterDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.parameterDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// typePliColumn
			// 
			this.typePliColumn.DataPropertyName = "type";
			this.typePliColumn.ForbiddenChar = null;
			this.typePliColumn.HeaderText = "Type";
			this.typePliColumn.MaxLength = 0;
			this.typePliColumn.Name = "typePliColumn";
			this.typePliColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.typePliColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// dgvColTypePli
			// 
			this.dgvColTypePli.DataPropertyName = "typePli";
			this.dgvColTypePli.DataSource = this.foldTypeCollectionBindingSource;
			this.dgvColTypePli.DisplayMember = "Name";
			this.dgvColTypePli.HeaderText = "Bending |Unfolding";
			this.dgvColTypePli.Name = "typePliDataGridViewTextBoxColumn";
			this.dgvColTypePli.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvColTypePli.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.dgvColTypePli.ValueMember = "Value";
			// 
			// foldTypeCollectionBindingSource
			// 
			this.foldTypeCollectionBindingSource.DataSource = typeof(ValvoNia.Cad.Cam3D.TradComboList.FoldTypeCollection);
			// 
			// minAngleDoubleInput
			// 
			this.minAngleDoubleInput.BackgroundStyle.Class = "DataGridViewNumericBorder";
			this.minAngleDoubleInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.minAngleDoubleInput.DataPropertyName = "angleMin";
			this.minAngleDoubleInput.HeaderText = "Angle Min.";
			this.minAngleDoubleInput.Increment = 1D;
			this.minAngleDoubleInput.MaxValue = 180D;
			this.minAngleDoubleInput.MinValue = -180D;
			this.minAngleDoubleInput.Name = "minAngleDoubleInput";
			this.minAngleDoubleInput.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// maxAngleDoubleInput
			// 
			this.maxAngleDoubleInput.BackgroundStyle.Class = "DataGridViewNumericBorder";
			this.maxAngleDoubleInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.maxAngleDoubleInput.DataPropertyName = "angleMax";
			this.maxAngleDoubleInput.HeaderText = "Angle Max.";
			this.maxAngleDoubleInput.Increment = 1D;
			this.maxAngleDoubleInput.MaxValue = 180D;
			this.maxAngleDoubleInput.MinValue = -180D;
			this.maxAngleDoubleInput.Name = "maxAngleDoubleInput";
			this.maxAngleDoubleInput.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// folingRayDataGridViewTextBoxColumn
			// 
			this.folingRayDataGridViewTextBoxColumn.AffichageUnite = false;
			this.folingRayDataGridViewTextBoxColumn.DataPropertyName = "r";
			this.folingRayDataGridViewTextBoxColumn.DataPropertyUniteName = "";
			this.folingRayDataGridViewTextBoxColumn.HeaderText = "Foling Ray";
			this.folingRayDataGridViewTextBoxColumn.Name = "folingRayDataGridViewTextBoxColumn";
			this.folingRayDataGridViewTextBoxColumn.NbDecimale = 2;
			this.folingRayDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.folingRayDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.folingRayDataGridViewTextBoxColumn.Type = ValvoNia.Base.Enums.MeasurementType.Meter;
			this.folingRayDataGridViewTextBoxColumn.Unite = ValvoNia.Base.Enums.Unite.Mm;
			this.folingRayDataGridViewTextBoxColumn.VideSiZero = true;
			// 
			// kFactorDataGridViewTextBoxColumn
			// 
			this.kFactorDataGridViewTextBoxColumn.AffichageUnite = false;
			this.kFactorDataGridViewTextBoxColumn.DataPropertyName = "k";
			this.kFactorDataGridViewTextBoxColumn.DataPropertyUniteName = "";
			this.kFactorDataGridViewTextBoxColumn.HeaderText = "K-Factor";
			this.kFactorDataGridViewTextBoxColumn.Name = "kFactorDataGridViewTextBoxColumn";
			this.kFactorDataGridViewTextBoxColumn.NbDecimale = 2;
			this.kFactorDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.kFactorDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.kFactorDataGridViewTextBoxColumn.Type = ValvoNia.Base.Enums.MeasurementType.Meter;
			this.kFactorDataGridViewTextBoxColumn.Unite = ValvoNia.Base.Enums.Unite.Mm;
			this.kFactorDataGridViewTextBoxColumn.VideSiZero = true;
			// 
			// tKFDataGridViewTextBoxColumn
			// 
			this.tKFDataGridViewTextBoxColumn.BackgroundStyle.Class = "DataGridViewNumericBorder";
			this.tKFDataGridViewTextBoxColumn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tKFDataGridViewTextBoxColumn.DataPropertyName = "t";
			this.tKFDataGridViewTextBoxColumn.HeaderText = "Delta";
			this.tKFDataGridViewTextBoxColumn.Increment = 0.1D;
			this.tKFDataGridViewTextBoxColumn.MaxValue = 9999D;
			this.tKFDataGridViewTextBoxColumn.MinValue = -9999D;
			this.tKFDataGridViewTextBoxColumn.Name = "tKFDataGridViewTextBoxColumn";
			this.tKFDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// unfoldTableBindingSource
			// 
			this.unfoldTableBindingSource.DataSource = typeof(NormeLin.Plm.FoldingParameters.FoldingParameters_Table);
			// 
			// FormFolding
			// 
			this.ActiveKey2 = false;
			this.HelpId = (short)(136);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.LabelKey1 = "Folding Parameters";
			this.Name = "FormFolding";
			this.Size = new System.Drawing.Size(993, 513);
			this.Titre = "DevComponents.DotNetBar.Controls.Folding";
			((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
			this.pnlRecherche.ResumeLayout(false);
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
			this.pnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvFoldingParameters)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.foldTypeCollectionBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.unfoldTableBindingSource)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
