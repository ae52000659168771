namespace Jalvavel.Interfaces.Plm.Kiss.Import {
	public class FormImportOptions : Jalvavel.Forms.Data.Link.FormBaseImportOptions {
		private System.ComponentModel.IContainer components;

		internal System.Windows.Forms.BindingSource bsOptions;

		private ElnoRa.SPTextBox tbPrefix;

		private DevComponents.DotNetBar.LabelX lblPrefix;

		internal DevComponents.DotNetBar.LabelX lbFormatTemplate;

		private DevComponents.DotNetBar.LabelX lblFormat;

		internal DevComponents.DotNetBar.TabStrip tsOptions;

		internal DevComponents.DotNetBar.TabItem tiOptions;

		internal DevComponents.DotNetBar.PanelEx pnlOptions;

		private DevComponents.DotNetBar.LabelX lblProductPrefix;

		private ElnoRa.SPTextBox tbProductPrefix;

		internal ElnoRa.UnitPicker upImportUnit;

		private DevComponents.DotNetBar.LabelX lblGeometry;

		internal DevComponents.DotNetBar.Controls.CheckBoxX chkDstv;

		internal DevComponents.DotNetBar.Controls.CheckBoxX chkDrawing;

		private DevComponents.DotNetBar.LabelX lblSequences;

		internal DevComponents.DotNetBar.TabItem tiDstv;

		private DevComponents.DotNetBar.PanelEx pnlDstv;

		internal ElnoRa.Data.Cad.DstvOptionsControl dstvOptionsControl;

		internal DevComponents.DotNetBar.Controls.CheckBoxX cbxProjectName;

		internal DevComponents.DotNetBar.Controls.CheckBoxX chkCheckFile;

		private DevComponents.DotNetBar.LabelX lblCheckFIle;

		private DevComponents.DotNetBar.LabelX lblIgnorePrefix;

		private ElnoRa.SPTextBox tbIgnorePrefix;

		internal DevComponents.DotNetBar.Controls.CheckBoxX chkPhaseJob;

		internal DevComponents.DotNetBar.Controls.CheckBoxX chkCheckDstvFiles;

		private DevComponents.DotNetBar.PanelEx pnlProperties;

		internal ElnoRa.SP_DataGridView dgvProperties;

		internal DevComponents.DotNetBar.TabItem tiProperties;

		internal System.Windows.Forms.BindingSource bsProperties;

		public FormImportOptions() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			bsOptions = new System.Windows.Forms.BindingSource(components);
			tbPrefix = new ElnoRa.SPTextBox();
			lblPrefix = new DevComponents.DotNetBar.LabelX();
			lblFormat = new DevComponents.DotNetBar.LabelX();
			lbFormatTemplate = new DevComponents.DotNetBar.LabelX();
			tsOptions = new DevComponents.DotNetBar.TabStrip();
			tiProperties = new DevComponents.DotNetBar.TabItem(components);
			pnlProperties = new DevComponents.DotNetBar.PanelEx();
			dgvProperties = new ElnoRa.SP_DataGridView();
			bsProperties = new System.Windows.Forms.BindingSource(components);
			tiOptions = new DevComponents.DotNetBar.TabItem(components);
			pnlOptions = new DevComponents.DotNetBar.PanelEx();
			chkCheckDstvFiles = new DevComponents.DotNetBar.Controls.CheckBoxX();
			chkPhaseJob = new DevComponents.DotNetBar.Controls.CheckBoxX();
			lblIgnorePrefix = new DevComponents.DotNetBar.LabelX();
			tbIgnorePrefix = new ElnoRa.SPTextBox();
			chkCheckFile = new DevComponents.DotNetBar.Controls.CheckBoxX();
			lblCheckFIle = new DevComponents.DotNetBar.LabelX();
			cbxProjectName = new DevComponents.DotNetBar.Controls.CheckBoxX();
			chkDrawing = new DevComponents.DotNetBar.Controls.CheckBoxX();
			lblSequences = new DevComponents.DotNetBar.LabelX();
			chkDstv = new DevComponents.DotNetBar.Controls.CheckBoxX();
			lblGeometry = new DevComponents.DotNetBar.LabelX();
			upImportUnit = new ElnoRa.UnitPicker();
			lblProductPrefix = new DevComponents.DotNetBar.LabelX();
			tbProductPrefix = new ElnoRa.SPTextBox();
			tiDstv = new DevComponents.DotNetBar.TabItem(components);
			pnlDstv = new DevComponents.DotNetBar.PanelEx();
			dstvOptionsControl = new ElnoRa.Data.Cad.DstvOptionsControl();
			((System.ComponentModel.ISupportInitialize)stateBar).BeginInit();
			pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)bsOptions).BeginInit();
			pnlProperties.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dgvProperties).BeginInit();
			((System.ComponentModel.ISupportInitialize)bsProperties).BeginInit();
			pnlOptions.SuspendLayout();
			pnlDstv.SuspendLayout();
			SuspendLayout();
			stateBar.Location = new System.Drawing.Point(0, 366);
			stateBar.Size = new System.Drawing.Size(502, 42);
			pnlPrincipal.Controls.Add(pnlProperties);
			pnlPrincipal.Controls.Add(pnlDstv);
			pnlPrincipal.Controls.Add(pnlOptions);
			pnlPrincipal.Controls.Add(tsOptions);
			pnlPrincipal.Size = new System.Drawing.Size(502, 366);
			pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlPrincipal.Style.BackColor1.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)51;
			pnlPrincipal.Style.BackColor2.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)52;
			pnlPrincipal.Style.Border = (DevComponents.DotNetBar.eBorderType)1;
			pnlPrincipal.Style.BorderColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)53;
			pnlPrincipal.Style.BorderSide = (DevComponents.DotNetBar.eBorderSide)7;
			pnlPrincipal.Style.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
			pnlPrincipal.Style.GradientAngle = 90;
			bsOptions.DataSource = typeof(ImportOptions);
			tbPrefix.Border.Class = ih.ffq(18118);
			tbPrefix.Border.CornerType = (DevComponents.DotNetBar.eCornerType)1;
			tbPrefix.DataBindings.Add(new System.Windows.Forms.Binding(ih.ffq(14703), this.bsOptions, ih.ffq(15853), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			tbPrefix.Location = new System.Drawing.Point(176, 74);
			tbPrefix.MaxLength = 255;
			tbPrefix.Name = ih.ffq(15410);
			tbPrefix.PreventEnterBeep = true;
			tbPrefix.Size = new System.Drawing.Size(311, 20);
			tbPrefix.TabIndex = 4;
			lblPrefix.BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType)1;
			lblPrefix.Location = new System.Drawing.Point(12, 74);
			lblPrefix.Name = ih.ffq(13091);
			lblPrefix.Size = new System.Drawing.Size(141, 23);
			lblPrefix.TabIndex = 3;
			lblPrefix.Text = ih.ffq(13261);
			lblFormat.BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType)1;
			lblFormat.Location = new System.Drawing.Point(12, 161);
			lblFormat.Name = ih.ffq(14350);
			lblFormat.Size = new System.Drawing.Size(70, 23);
			lblFormat.TabIndex = 9;
			lblFormat.Text = ih.ffq(14356);
			lbFormatTemplate.BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType)1;
			lbFormatTemplate.Location = new System.Drawing.Point(88, 161);
			lbFormatTemplate.Name = ih.ffq(14379);
			lbFormatTemplate.Size = new System.Drawing.Size(70, 23);
			lbFormatTemplate.TabIndex = 10;
			lbFormatTemplate.Text = ih.ffq(14392);
			tsOptions.AutoSelectAttachedControl = true;
			tsOptions.CanReorderTabs = true;
			tsOptions.CloseButtonVisible = false;
			tsOptions.Dock = System.Windows.Forms.DockStyle.Top;
			tsOptions.Location = new System.Drawing.Point(0, 0);
			tsOptions.Name = ih.ffq(13187);
			tsOptions.SelectedTab = tiProperties;
			tsOptions.SelectedTabFont = new System.Drawing.Font(ih.ffq(13207), 8.25f, System.Drawing.FontStyle.Bold);
			tsOptions.Size = new System.Drawing.Size(502, 27);
			tsOptions.Style = (DevComponents.DotNetBar.eTabStripStyle)11;
			tsOptions.TabAlignment = (DevComponents.DotNetBar.eTabStripAlignment)2;
			tsOptions.TabIndex = 0;
			tsOptions.TabLayoutType = (DevComponents.DotNetBar.eTabLayoutType)3;
			tsOptions.Tabs.Add(tiOptions);
			tsOptions.Tabs.Add(tiDstv);
			tsOptions.Tabs.Add(tiProperties);
			tsOptions.Text = ih.ffq(14640);
			tiProperties.AttachedControl = pnlProperties;
			tiProperties.Name = ih.ffq(14654);
			tiProperties.Text = ih.ffq(14795);
			pnlProperties.CanvasColor = System.Drawing.SystemColors.Control;
			pnlProperties.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
			pnlProperties.Controls.Add(dgvProperties);
			pnlProperties.DisabledBackColor = System.Drawing.Color.Empty;
			pnlProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlProperties.Location = new System.Drawing.Point(0, 27);
			pnlProperties.Name = ih.ffq(14806);
			pnlProperties.Size = new System.Drawing.Size(502, 339);
			pnlProperties.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlProperties.Style.BackColor1.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)51;
			pnlProperties.Style.BackColor2.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)52;
			pnlProperties.Style.Border = (DevComponents.DotNetBar.eBorderType)1;
			pnlProperties.Style.BorderColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)53;
			pnlProperties.Style.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
			pnlProperties.Style.GradientAngle = 90;
			pnlProperties.TabIndex = 24;
			dgvProperties.AllowExpandButtons = false;
			dgvProperties.AllowUserToAddRows = true;
			dgvProperties.AllowUserToChangeEditGrid = true;
			dgvProperties.AllowUserToDeleteRows = true;
			dgvProperties.AllowUserToResizeColumns = true;
			dgvProperties.AllowUserToResizeRows = false;
			dgvProperties.AutoGenerateColumns = false;
			dgvProperties.BackgroundColor = System.Drawing.SystemColors.AppWorkspace;
			dgvProperties.CanEditGrid = true;
			dgvProperties.CanShowToolBar = true;
			dgvProperties.ColumnHeaderVisible = true;
			dgvProperties.DataMember = "";
			dgvProperties.DataSource = bsProperties;
			dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle.Font = new System.Drawing.Font(ih.ffq(13207), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			dgvProperties.DefaultCellStyle = dataGridViewCellStyle;
			dgvProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			dgvProperties.EditGrid = true;
			dgvProperties.EnableButtonNewInBar = true;
			dgvProperties.EnableButtonSupprInBar = true;
			dgvProperties.EnableWaitAnim = false;
			dgvProperties.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
			dgvProperties.Location = new System.Drawing.Point(0, 0);
			dgvProperties.Margin = new System.Windows.Forms.Padding(4);
			dgvProperties.MultiSelect = false;
			dgvProperties.Name = ih.ffq(14630);
			dgvProperties.RowHeadersVisible = true;
			dgvProperties.SaveConfig = false;
			dgvProperties.ShowColumnContextMenu = true;
			dgvProperties.ShowToolBar = false;
			dgvProperties.Size = new System.Drawing.Size(502, 339);
			dgvProperties.SortString = null;
			dgvProperties.StringAlphaNumeric = true;
			dgvProperties.SupportFiltering = false;
			dgvProperties.TabIndex = 0;
			dgvProperties.VirtualMode = false;
			bsProperties.DataMember = ih.ffq(14597);
			bsProperties.DataSource = bsOptions;
			tiOptions.AttachedControl = pnlOptions;
			tiOptions.Name = ih.ffq(14608);
			tiOptions.Text = ih.ffq(14622);
			pnlOptions.CanvasColor = System.Drawing.SystemColors.Control;
			pnlOptions.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
			pnlOptions.Controls.Add(chkCheckDstvFiles);
			pnlOptions.Controls.Add(chkPhaseJob);
			pnlOptions.Controls.Add(lblIgnorePrefix);
			pnlOptions.Controls.Add(tbIgnorePrefix);
			pnlOptions.Controls.Add(chkCheckFile);
			pnlOptions.Controls.Add(lblCheckFIle);
			pnlOptions.Controls.Add(cbxProjectName);
			pnlOptions.Controls.Add(chkDrawing);
			pnlOptions.Controls.Add(lblSequences);
			pnlOptions.Controls.Add(chkDstv);
			pnlOptions.Controls.Add(lblGeometry);
			pnlOptions.Controls.Add(upImportUnit);
			pnlOptions.Controls.Add(lblProductPrefix);
			pnlOptions.Controls.Add(tbProductPrefix);
			pnlOptions.Controls.Add(lblPrefix);
			pnlOptions.Controls.Add(tbPrefix);
			pnlOptions.Controls.Add(lbFormatTemplate);
			pnlOptions.Controls.Add(lblFormat);
			pnlOptions.DisabledBackColor = System.Drawing.Color.Empty;
			pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlOptions.Location = new System.Drawing.Point(0, 27);
			pnlOptions.Name = ih.ffq(15254);
			pnlOptions.Size = new System.Drawing.Size(502, 339);
			pnlOptions.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlOptions.Style.BackColor1.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)51;
			pnlOptions.Style.BackColor2.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)52;
			pnlOptions.Style.Border = (DevComponents.DotNetBar.eBorderType)1;
			pnlOptions.Style.BorderColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)53;
			pnlOptions.Style.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
			pnlOptions.Style.GradientAngle = 90;
			pnlOptions.TabIndex = 1;
			chkCheckDstvFiles.BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType)1;
			chkCheckDstvFiles.DataBindings.Add(new System.Windows.Forms.Binding(ih.ffq(17434), this.bsOptions, ih.ffq(15166), true));
			chkCheckDstvFiles.DataBindings.Add(new System.Windows.Forms.Binding(ih.ffq(14410), this.bsOptions, ih.ffq(14418), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			chkCheckDstvFiles.Location = new System.Drawing.Point(268, 190);
			chkCheckDstvFiles.Name = ih.ffq(15146);
			chkCheckDstvFiles.Size = new System.Drawing.Size(219, 23);
			chkCheckDstvFiles.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
			chkCheckDstvFiles.TabIndex = 13;
			chkCheckDstvFiles.Text = ih.ffq(15114);
			chkPhaseJob.BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType)1;
			chkPhaseJob.DataBindings.Add(new System.Windows.Forms.Binding(ih.ffq(17434), this.bsOptions, ih.ffq(15203), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			chkPhaseJob.Location = new System.Drawing.Point(176, 277);
			chkPhaseJob.Name = ih.ffq(15127);
			chkPhaseJob.Size = new System.Drawing.Size(145, 23);
			chkPhaseJob.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
			chkPhaseJob.TabIndex = 17;
			chkPhaseJob.Text = ih.ffq(18128);
			lblIgnorePrefix.BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType)1;
			lblIgnorePrefix.Location = new System.Drawing.Point(12, 103);
			lblIgnorePrefix.Name = ih.ffq(14662);
			lblIgnorePrefix.Size = new System.Drawing.Size(141, 23);
			lblIgnorePrefix.TabIndex = 5;
			lblIgnorePrefix.Text = ih.ffq(14686);
			tbIgnorePrefix.Border.Class = ih.ffq(18118);
			tbIgnorePrefix.Border.CornerType = (DevComponents.DotNetBar.eCornerType)1;
			tbIgnorePrefix.DataBindings.Add(new System.Windows.Forms.Binding(ih.ffq(14703), this.bsOptions, ih.ffq(14710), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			tbIgnorePrefix.Location = new System.Drawing.Point(176, 103);
			tbIgnorePrefix.MaxLength = 255;
			tbIgnorePrefix.Name = ih.ffq(15313);
			tbIgnorePrefix.PreventEnterBeep = true;
			tbIgnorePrefix.Size = new System.Drawing.Size(311, 20);
			tbIgnorePrefix.TabIndex = 6;
			chkCheckFile.BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType)1;
			chkCheckFile.DataBindings.Add(new System.Windows.Forms.Binding(ih.ffq(17434), this.bsOptions, ih.ffq(15337), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			chkCheckFile.Location = new System.Drawing.Point(176, 45);
			chkCheckFile.Name = ih.ffq(15356);
			chkCheckFile.Size = new System.Drawing.Size(100, 23);
			chkCheckFile.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
			chkCheckFile.TabIndex = 2;
			lblCheckFIle.BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType)1;
			lblCheckFIle.Location = new System.Drawing.Point(12, 45);
			lblCheckFIle.Name = ih.ffq(14726);
			lblCheckFIle.Size = new System.Drawing.Size(141, 23);
			lblCheckFIle.TabIndex = 1;
			lblCheckFIle.Text = ih.ffq(14739);
			cbxProjectName.BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType)1;
			cbxProjectName.DataBindings.Add(new System.Windows.Forms.Binding(ih.ffq(17434), this.bsOptions, ih.ffq(14759), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			cbxProjectName.DataBindings.Add(new System.Windows.Forms.Binding(ih.ffq(14410), this.bsOptions, ih.ffq(14418), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			cbxProjectName.Location = new System.Drawing.Point(176, 219);
			cbxProjectName.Name = ih.ffq(14426);
			cbxProjectName.Size = new System.Drawing.Size(210, 23);
			cbxProjectName.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
			cbxProjectName.TabIndex = 14;
			cbxProjectName.Text = ih.ffq(14437);
			chkDrawing.BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType)1;
			chkDrawing.DataBindings.Add(new System.Windows.Forms.Binding(ih.ffq(17434), this.bsOptions, ih.ffq(17992), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			chkDrawing.Location = new System.Drawing.Point(176, 248);
			chkDrawing.Name = ih.ffq(18023);
			chkDrawing.Size = new System.Drawing.Size(145, 23);
			chkDrawing.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
			chkDrawing.TabIndex = 16;
			chkDrawing.Text = ih.ffq(18033);
			lblSequences.BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType)1;
			lblSequences.Location = new System.Drawing.Point(12, 248);
			lblSequences.Name = ih.ffq(18042);
			lblSequences.Size = new System.Drawing.Size(141, 23);
			lblSequences.TabIndex = 15;
			lblSequences.Text = ih.ffq(17976);
			chkDstv.BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType)1;
			chkDstv.DataBindings.Add(new System.Windows.Forms.Binding(ih.ffq(17434), this.bsOptions, ih.ffq(14418), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			chkDstv.Location = new System.Drawing.Point(176, 190);
			chkDstv.Name = ih.ffq(13235);
			chkDstv.Size = new System.Drawing.Size(100, 23);
			chkDstv.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
			chkDstv.TabIndex = 12;
			chkDstv.Text = ih.ffq(13243);
			lblGeometry.BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType)1;
			lblGeometry.Location = new System.Drawing.Point(12, 190);
			lblGeometry.Name = ih.ffq(12871);
			lblGeometry.Size = new System.Drawing.Size(141, 23);
			lblGeometry.TabIndex = 11;
			lblGeometry.Text = ih.ffq(12884);
			upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding(ih.ffq(12811), this.bsOptions, ih.ffq(12816), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			upImportUnit.Location = new System.Drawing.Point(237, 6);
			upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
			upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
			upImportUnit.Name = ih.ffq(14816);
			upImportUnit.Size = new System.Drawing.Size(250, 20);
			upImportUnit.SP_Type = (ValvoNia.Base.Enums.MeasurementType)0;
			upImportUnit.SP_Unite = (ValvoNia.Base.Enums.Unite)0;
			upImportUnit.SP_UniteObject = 0;
			upImportUnit.TabIndex = 0;
			lblProductPrefix.BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType)1;
			lblProductPrefix.Location = new System.Drawing.Point(12, 132);
			lblProductPrefix.Name = ih.ffq(14835);
			lblProductPrefix.Size = new System.Drawing.Size(141, 23);
			lblProductPrefix.TabIndex = 7;
			lblProductPrefix.Text = ih.ffq(14533);
			tbProductPrefix.Border.Class = ih.ffq(18118);
			tbProductPrefix.Border.CornerType = (DevComponents.DotNetBar.eCornerType)1;
			tbProductPrefix.DataBindings.Add(new System.Windows.Forms.Binding(ih.ffq(14703), this.bsOptions, ih.ffq(14563), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			tbProductPrefix.Location = new System.Drawing.Point(176, 132);
			tbProductPrefix.MaxLength = 255;
			tbProductPrefix.Name = ih.ffq(14589);
			tbProductPrefix.PreventEnterBeep = true;
			tbProductPrefix.Size = new System.Drawing.Size(311, 20);
			tbProductPrefix.TabIndex = 8;
			tiDstv.AttachedControl = pnlDstv;
			tiDstv.Name = ih.ffq(14488);
			tiDstv.Text = ih.ffq(15198);
			pnlDstv.CanvasColor = System.Drawing.SystemColors.Control;
			pnlDstv.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
			pnlDstv.Controls.Add(dstvOptionsControl);
			pnlDstv.DisabledBackColor = System.Drawing.Color.Empty;
			pnlDstv.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlDstv.Location = new System.Drawing.Point(0, 27);
			pnlDstv.Name = ih.ffq(15276);
			pnlDstv.Size = new System.Drawing.Size(502, 339);
			pnlDstv.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlDstv.Style.BackColor1.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)51;
			pnlDstv.Style.BackColor2.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)52;
			pnlDstv.Style.Border = (DevComponents.DotNetBar.eBorderType)1;
			pnlDstv.Style.BorderColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)53;
			pnlDstv.Style.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
			pnlDstv.Style.GradientAngle = 90;
			pnlDstv.TabIndex = 17;
			dstvOptionsControl.BorderSide = (DevComponents.DotNetBar.eBorderSide)0;
			dstvOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			dstvOptionsControl.DstvOptions = null;
			dstvOptionsControl.IsTransparent = true;
			dstvOptionsControl.Location = new System.Drawing.Point(0, 0);
			dstvOptionsControl.MinimumSize = new System.Drawing.Size(270, 70);
			dstvOptionsControl.Name = ih.ffq(15292);
			dstvOptionsControl.Size = new System.Drawing.Size(502, 339);
			dstvOptionsControl.TabIndex = 5;
			ClientSize = new System.Drawing.Size(502, 408);
			Name = ih.ffq(15690);
			this.ShowInTaskbar = false;
			Controls.SetChildIndex(stateBar, 0);
			Controls.SetChildIndex(pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)stateBar).EndInit();
			pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)bsOptions).EndInit();
			pnlProperties.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)dgvProperties).EndInit();
			((System.ComponentModel.ISupportInitialize)bsProperties).EndInit();
			pnlOptions.ResumeLayout(false);
			pnlDstv.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
