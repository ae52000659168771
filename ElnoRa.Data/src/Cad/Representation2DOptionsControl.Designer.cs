namespace ElnoRa.Data.Cad {
	partial class Representation2DOptionsControl {
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Désallocation des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.dataGridViewX1 = new SP_DataGridViewX();
			this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
			this.cbFixedGap = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.lblViewGap = new DevComponents.DotNetBar.LabelX();
			this.unitTextBoxX1 = new TexteBoxMesure();
			this.buttonVueDessus = new DevComponents.DotNetBar.ButtonX();
			this.buttonVueInferieure = new DevComponents.DotNetBar.ButtonX();
			this.buttonShowRightSide = new DevComponents.DotNetBar.ButtonX();
			this.ButtonVueArrière = new DevComponents.DotNetBar.ButtonX();
			this.TopButton = new DevComponents.DotNetBar.ButtonX();
			this.BackButton = new DevComponents.DotNetBar.ButtonX();
			this.buttonHideAllSection = new DevComponents.DotNetBar.ButtonX();
			this.buttonWireFrameConfig = new DevComponents.DotNetBar.ButtonX();
			this.panelEx1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).BeginInit();
			this.panelEx2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
			this.panelEx1.Controls.Add(this.dataGridViewX1);
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx1.Location = new System.Drawing.Point(0, 137);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(506, 222);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 1;
			// 
			// dataGridViewX1
			// 
			this.dataGridViewX1.AllowUserToAddRows = false;
			this.dataGridViewX1.AllowUserToDeleteRows = false;
			this.dataGridViewX1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle24.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle24.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle24.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle24.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle24.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewX1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle24;
			this.dataGridViewX1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			dataGridViewCellStyle25.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle25.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle25.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle25.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewX1.DefaultCellStyle = dataGridViewCellStyle25;
			this.dataGridViewX1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewX1.EnableHeadersVisualStyles = false;
			this.dataGridViewX1.EnableWaitAnim = false;
			this.dataGridViewX1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.dataGridViewX1.Location = new System.Drawing.Point(0, 0);
			this.dataGridViewX1.Name = "dataGridViewX1";
			this.dataGridViewX1.OverSelection = false;
			dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle26.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle26.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle26.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle26.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle26.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle26.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewX1.RowHeadersDefaultCellStyle = dataGridViewCellStyle26;
			this.dataGridViewX1.Size = new System.Drawing.Size(506, 222);
			this.dataGridViewX1.TabIndex = 9;
			this.dataGridViewX1.TradContext = 0;
			this.dataGridViewX1.CurrentCellDirtyStateChanged += new System.EventHandler(this.ShowDataIfAnyError);
			// 
			// panelEx2
			// 
			this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
			this.panelEx2.Controls.Add(this.cbFixedGap);
			this.panelEx2.Controls.Add(this.checkBoxX1);
			this.panelEx2.Controls.Add(this.lblViewGap);
			this.panelEx2.Controls.Add(this.unitTextBoxX1);
			this.panelEx2.Controls.Add(this.buttonVueDessus);
			this.panelEx2.Controls.Add(this.buttonVueInferieure);
			this.panelEx2.Controls.Add(this.buttonShowRightSide);
			this.panelEx2.Controls.Add(this.ButtonVueArrière);
			this.panelEx2.Controls.Add(this.TopButton);
			this.panelEx2.Controls.Add(this.BackButton);
			this.panelEx2.Controls.Add(this.buttonHideAllSection);
			this.panelEx2.Controls.Add(this.buttonWireFrameConfig);
			this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEx2.Location = new System.Drawing.Point(0, 0);
			this.panelEx2.Name = "panelEx2";
			this.panelEx2.Size = new System.Drawing.Size(506, 137);
			this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx2.Style.GradientAngle = 90;
			this.panelEx2.TabIndex = 5;
			// 
			// cbFixedGap
			// 
			this.cbFixedGap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbFixedGap.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.cbFixedGap.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource1, "AutomaticFaceGap", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbFixedGap.Location = new System.Drawing.Point(150, 96);
			this.cbFixedGap.Name = "cbFixedGap";
			this.cbFixedGap.Size = new System.Drawing.Size(47, 23);
			this.cbFixedGap.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
			this.cbFixedGap.TabIndex = 11;
			this.cbFixedGap.Text = "Set: ";
			// 
			// checkBoxX1
			// 
			this.checkBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.checkBoxX1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.checkBoxX1.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource1, "ShowAllSections", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.checkBoxX1.Location = new System.Drawing.Point(22, 96);
			this.checkBoxX1.Name = "checkBoxX1";
			this.checkBoxX1.Size = new System.Drawing.Size(113, 23);
			this.checkBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
			this.checkBoxX1.TabIndex = 10;
			this.checkBoxX1.Text = "Display all sections";
			this.checkBoxX1.CheckedChanged += new System.EventHandler(this.cbFixedGap_CheckedChanged);
			// 
			// bindingSource1
			// 
			this.bindingSource1.DataSource = typeof(ValvoNia.Cad.Graphics.Options.Representation2DOptions);
			// 
			// lblViewGap
			// 
			this.lblViewGap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblViewGap.Location = new System.Drawing.Point(3, 70);
			this.lblViewGap.Name = "lblViewGap";
			this.lblViewGap.Size = new System.Drawing.Size(85, 23);
			this.lblViewGap.TabIndex = 9;
			this.lblViewGap.Text = "Gap with view";
			// 
			// unitTextBoxX1
			// 
			this.unitTextBoxX1.BackColor = System.Drawing.Color.Transparent;
			this.unitTextBoxX1.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bindingSource1, "FaceGap", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.unitTextBoxX1.Location = new System.Drawing.Point(200, 99);
			this.unitTextBoxX1.Margin = new System.Windows.Forms.Padding(0);
			this.unitTextBoxX1.MaximumSize = new System.Drawing.Size(1000, 20);
			this.unitTextBoxX1.MinimumSize = new System.Drawing.Size(60, 20);
			this.unitTextBoxX1.Name = "unitTextBoxX1";
			this.unitTextBoxX1.ObjectValue = 100D;
			this.unitTextBoxX1.Size = new System.Drawing.Size(182, 20);
			this.unitTextBoxX1.SP_Val = 100D;
			this.unitTextBoxX1.TabIndex = 8;
			this.unitTextBoxX1.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.unitTextBoxX1.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// buttonVueDessus
			// 
			this.buttonVueDessus.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonVueDessus.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.buttonVueDessus.Location = new System.Drawing.Point(388, 32);
			this.buttonVueDessus.Name = "buttonVueDessus";
			this.buttonVueDessus.Size = new System.Drawing.Size(113, 23);
			this.buttonVueDessus.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
			this.buttonVueDessus.TabIndex = 7;
			this.buttonVueDessus.Text = "Bottom View";
			this.buttonVueDessus.Click += new System.EventHandler(this.buttonBack_Click);
			// 
			// buttonVueInferieure
			// 
			this.buttonVueInferieure.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonVueInferieure.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.buttonVueInferieure.Location = new System.Drawing.Point(269, 32);
			this.buttonVueInferieure.Name = "buttonVueInferieure";
			this.buttonVueInferieure.Size = new System.Drawing.Size(113, 23);
			this.buttonVueInferieure.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
			this.buttonVueInferieure.TabIndex = 6;
			this.buttonVueInferieure.Text = "Right View";
			this.buttonVueInferieure.Click += new System.EventHandler(this.TopButton_Click);
			// 
			// buttonShowRightSide
			// 
			this.buttonShowRightSide.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonShowRightSide.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.buttonShowRightSide.Location = new System.Drawing.Point(150, 32);
			this.buttonShowRightSide.Name = "buttonShowRightSide";
			this.buttonShowRightSide.Size = new System.Drawing.Size(113, 23);
			this.buttonShowRightSide.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
			this.buttonShowRightSide.TabIndex = 5;
			this.buttonShowRightSide.Text = "Top View";
			this.buttonShowRightSide.Click += new System.EventHandler(this.FrontButton_Click);
			// 
			// ButtonVueArrière
			// 
			this.ButtonVueArrière.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.ButtonVueArrière.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.ButtonVueArrière.Location = new System.Drawing.Point(269, 3);
			this.ButtonVueArrière.Name = "ButtonVueArrière";
			this.ButtonVueArrière.Size = new System.Drawing.Size(113, 23);
			this.ButtonVueArrière.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
			this.ButtonVueArrière.TabIndex = 3;
			this.ButtonVueArrière.Text = "View front";
			this.ButtonVueArrière.Click += new System.EventHandler(this.BotomButton_Click);
			// 
			// TopButton
			// 
			this.TopButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.TopButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.TopButton.Location = new System.Drawing.Point(388, 3);
			this.TopButton.Name = "TopButton";
			this.TopButton.Size = new System.Drawing.Size(113, 23);
			this.TopButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
			this.TopButton.TabIndex = 4;
			this.TopButton.Text = "Rear View";
			this.TopButton.Click += new System.EventHandler(this.LeftButton_Click);
			// 
			// BackButton
			// 
			this.BackButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.BackButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.BackButton.Location = new System.Drawing.Point(150, 3);
			this.BackButton.Name = "BackButton";
			this.BackButton.Size = new System.Drawing.Size(113, 23);
			this.BackButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
			this.BackButton.TabIndex = 2;
			this.BackButton.Text = "View left";
			this.BackButton.Click += new System.EventHandler(this.buttonShowRightSide_Click);
			// 
			// buttonHideAllSection
			// 
			this.buttonHideAllSection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonHideAllSection.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.buttonHideAllSection.Location = new System.Drawing.Point(3, 32);
			this.buttonHideAllSection.Name = "buttonHideAllSection";
			this.buttonHideAllSection.Size = new System.Drawing.Size(113, 23);
			this.buttonHideAllSection.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
			this.buttonHideAllSection.TabIndex = 1;
			this.buttonHideAllSection.Text = "All textured";
			this.buttonHideAllSection.Click += new System.EventHandler(this.buttonHideAllSection_Click);
			// 
			// buttonWireFrameConfig
			// 
			this.buttonWireFrameConfig.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonWireFrameConfig.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.buttonWireFrameConfig.Location = new System.Drawing.Point(3, 3);
			this.buttonWireFrameConfig.Name = "buttonWireFrameConfig";
			this.buttonWireFrameConfig.Size = new System.Drawing.Size(113, 23);
			this.buttonWireFrameConfig.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
			this.buttonWireFrameConfig.TabIndex = 0;
			this.buttonWireFrameConfig.Text = "All wireframes";
			this.buttonWireFrameConfig.Click += new System.EventHandler(this.buttonWireFrameConfig_Click);
			// 
			// Representation2DOptionsControl
			// 
			this.Controls.Add(this.panelEx1);
			this.Controls.Add(this.panelEx2);
			this.Name = "Representation2DOptionsControl";
			this.Size = new System.Drawing.Size(506, 359);
			this.panelEx1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
			this.panelEx2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			this.ResumeLayout(false);
		}
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private SP_DataGridViewX dataGridViewX1;
		private DevComponents.DotNetBar.PanelEx panelEx2;
		private TexteBoxMesure unitTextBoxX1;
		private DevComponents.DotNetBar.ButtonX buttonVueDessus;
		private DevComponents.DotNetBar.ButtonX buttonVueInferieure;
		private DevComponents.DotNetBar.ButtonX buttonShowRightSide;
		private DevComponents.DotNetBar.ButtonX ButtonVueArrière;
		private DevComponents.DotNetBar.ButtonX TopButton;
		private DevComponents.DotNetBar.ButtonX BackButton;
		private DevComponents.DotNetBar.ButtonX buttonHideAllSection;
		private DevComponents.DotNetBar.ButtonX buttonWireFrameConfig;
		private System.Windows.Forms.BindingSource bindingSource1;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbFixedGap;
		private DevComponents.DotNetBar.LabelX lblViewGap;
	}
}
