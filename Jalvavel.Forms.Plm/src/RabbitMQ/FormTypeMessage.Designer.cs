namespace Jalvavel.Forms.Plm.RabbitMQ
{
	partial class FormTypeMessage
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelMessageType = new DevComponents.DotNetBar.PanelEx();
			this.tbxTextDuration = new ElnoRa.TexteBoxMesure();
			this.bsMessageType = new System.Windows.Forms.BindingSource(this.components);
			this.cbSelectPriority = new ElnoRa.SpComboBox();
			this.cbSelectType = new ElnoRa.SpComboBox();
			this.cbSelectColor = new ElnoRa.SpComboBox();
			this.btnPreview = new DevComponents.DotNetBar.ButtonX();
			this.labelX4 = new DevComponents.DotNetBar.LabelX();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.tbTitle = new ElnoRa.SPTextBox();
			this.labelTitle = new DevComponents.DotNetBar.LabelX();
			((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
			this.panelMessageType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsMessageType)).BeginInit();
			this.SuspendLayout();
			// 
			// tsButtonBar
			// 
			this.tsButtonBar.Size = new System.Drawing.Size(774, 43);
			// 
			// pnlRecherche
			// 
			this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlRecherche.Style.GradientAngle = 90;
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.panelMessageType);
			this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
			this.pnlPrincipal.Size = new System.Drawing.Size(774, 261);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// lblCle0
			// 
			this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// lblCle1
			// 
			this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// dockSiteTop
			// 
			this.dockSiteTop.Size = new System.Drawing.Size(774, 0);
			// 
			// dockSiteBottom
			// 
			this.dockSiteBottom.Location = new System.Drawing.Point(0, 304);
			this.dockSiteBottom.Size = new System.Drawing.Size(774, 0);
			// 
			// dockSiteLeft
			// 
			this.dockSiteLeft.Size = new System.Drawing.Size(0, 304);
			// 
			// dockSiteRight
			// 
			this.dockSiteRight.Location = new System.Drawing.Point(774, 0);
			this.dockSiteRight.Size = new System.Drawing.Size(0, 304);
			// 
			// toolBarDockSiteLeft
			// 
			this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 304);
			// 
			// toolBarDockSiteRight
			// 
			this.toolBarDockSiteRight.Location = new System.Drawing.Point(774, 0);
			this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 304);
			// 
			// toolBarDockSiteTop
			// 
			this.toolBarDockSiteTop.Size = new System.Drawing.Size(774, 0);
			// 
			// toolBarDockSiteBottom
			// 
			this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 304);
			this.toolBarDockSiteBottom.Size = new System.Drawing.Size(774, 0);
			// 
			// ecCle0
			// 
			this.ecCle0.AutoCreation = true;
			this.ecCle0.Champ = "";
			this.ecCle0.ChampCle = "";
			this.ecCle0.Table = "";
			// 
			// panelMessageType
			// 
			this.panelMessageType.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelMessageType.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelMessageType.Controls.Add(this.tbxTextDuration);
			this.panelMessageType.Controls.Add(this.cbSelectPriority);
			this.panelMessageType.Controls.Add(this.cbSelectType);
			this.panelMessageType.Controls.Add(this.cbSelectColor);
			this.panelMessageType.Controls.Add(this.btnPreview);
			this.panelMessageType.Controls.Add(this.labelX4);
			this.panelMessageType.Controls.Add(this.labelX3);
			this.panelMessageType.Controls.Add(this.labelX2);
			this.panelMessageType.Controls.Add(this.labelX1);
			this.panelMessageType.Controls.Add(this.tbTitle);
			this.panelMessageType.Controls.Add(this.labelTitle);
			this.panelMessageType.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelMessageType.Location = new System.Drawing.Point(22, 20);
			this.panelMessageType.Name = "";
			this.panelMessageType.Size = new System.Drawing.Size(733, 224);
			this.panelMessageType.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelMessageType.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelMessageType.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelMessageType.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelMessageType.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.panelMessageType.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelMessageType.Style.GradientAngle = 90;
			this.panelMessageType.TabIndex = 14;
			// 
			// tbxTextDuration
			// 
			this.tbxTextDuration.BackColor = System.Drawing.Color.Transparent;
			this.tbxTextDuration.DataBindings.Add(new System.Windows.Forms.Binding("", this.bsMessageType, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbxTextDuration.Location = new System.Drawing.Point(136, 46);
			this.tbxTextDuration.Margin = new System.Windows.Forms.Padding(0);
			this.tbxTextDuration.MaximumSize = new System.Drawing.Size(1000, 20);
			this.tbxTextDuration.MaximumValue = 3600D;
			this.tbxTextDuration.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbxTextDuration.MinimumValue = 0D;
			this.tbxTextDuration.Name = "";
			this.tbxTextDuration.Size = new System.Drawing.Size(98, 20);
			this.tbxTextDuration.SP_Nb_Decimale = 0;
			this.tbxTextDuration.SP_Type = ValvoNia.Base.Enums.MeasurementType.Time;
			this.tbxTextDuration.SP_Type_Int = 7;
			this.tbxTextDuration.TabIndex = 1;
			this.tbxTextDuration.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbxTextDuration.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// bsMessageType
			// 
			this.bsMessageType.AllowNew = false;
			this.bsMessageType.DataSource = typeof(NormeLin.Base.Messagerie.MessageType_Row);
			// 
			// cbSelectPriority
			// 
			this.cbSelectPriority.DataBindings.Add(new System.Windows.Forms.Binding("", this.bsMessageType, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbSelectPriority.DisplayMember = "";
			this.cbSelectPriority.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbSelectPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSelectPriority.ForeColor = System.Drawing.Color.Black;
			this.cbSelectPriority.FormattingEnabled = true;
			this.cbSelectPriority.ItemHeight = 14;
			this.cbSelectPriority.Location = new System.Drawing.Point(136, 74);
			this.cbSelectPriority.Name = "";
			this.cbSelectPriority.Size = new System.Drawing.Size(266, 20);
			this.cbSelectPriority.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbSelectPriority.TabIndex = 2;
			this.cbSelectPriority.ValueMember = "";
			// 
			// cbSelectType
			// 
			this.cbSelectType.DataBindings.Add(new System.Windows.Forms.Binding("", this.bsMessageType, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbSelectType.DisplayMember = "";
			this.cbSelectType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbSelectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSelectType.ForeColor = System.Drawing.Color.Black;
			this.cbSelectType.FormattingEnabled = true;
			this.cbSelectType.ItemHeight = 14;
			this.cbSelectType.Location = new System.Drawing.Point(136, 102);
			this.cbSelectType.Name = "";
			this.cbSelectType.Size = new System.Drawing.Size(266, 20);
			this.cbSelectType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbSelectType.TabIndex = 3;
			this.cbSelectType.ValueMember = "";
			// 
			// cbSelectColor
			// 
			this.cbSelectColor.DataBindings.Add(new System.Windows.Forms.Binding("", this.bsMessageType, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbSelectColor.DisplayMember = "";
			this.cbSelectColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbSelectColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSelectColor.ForeColor = System.Drawing.Color.Black;
			this.cbSelectColor.FormattingEnabled = true;
			this.cbSelectColor.ItemHeight = 14;
			this.cbSelectColor.Location = new System.Drawing.Point(136, 130);
			this.cbSelectColor.Name = "";
			this.cbSelectColor.Size = new System.Drawing.Size(266, 20);
			this.cbSelectColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbSelectColor.TabIndex = 4;
			this.cbSelectColor.ValueMember = "";
			// 
			// btnPreview
			// 
			this.btnPreview.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnPreview.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnPreview.Location = new System.Drawing.Point(456, 18);
			this.btnPreview.Name = "";
			this.btnPreview.Size = new System.Drawing.Size(100, 24);
			this.btnPreview.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnPreview.TabIndex = 5;
			this.btnPreview.Text = "";
			// 
			// labelX4
			// 
			this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX4.Location = new System.Drawing.Point(13, 127);
			this.labelX4.Name = "";
			this.labelX4.Size = new System.Drawing.Size(117, 23);
			this.labelX4.TabIndex = 5;
			this.labelX4.Text = "";
			// 
			// labelX3
			// 
			this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX3.Location = new System.Drawing.Point(13, 99);
			this.labelX3.Name = "";
			this.labelX3.Size = new System.Drawing.Size(117, 23);
			this.labelX3.TabIndex = 4;
			this.labelX3.Text = "";
			// 
			// labelX2
			// 
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX2.Location = new System.Drawing.Point(13, 71);
			this.labelX2.Name = "";
			this.labelX2.Size = new System.Drawing.Size(117, 23);
			this.labelX2.TabIndex = 3;
			this.labelX2.Text = "";
			// 
			// labelX1
			// 
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1.Location = new System.Drawing.Point(13, 43);
			this.labelX1.Name = "";
			this.labelX1.Size = new System.Drawing.Size(117, 23);
			this.labelX1.TabIndex = 2;
			this.labelX1.Text = "";
			// 
			// tbTitle
			// 
			this.tbTitle.BackColor = System.Drawing.Color.White;
			this.tbTitle.Border.Class = "";
			this.tbTitle.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbTitle.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbTitle.DataBindings.Add(new System.Windows.Forms.Binding("", this.bsMessageType, "", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbTitle.DisabledBackColor = System.Drawing.Color.White;
			this.tbTitle.ForeColor = System.Drawing.Color.Black;
			this.tbTitle.Location = new System.Drawing.Point(136, 18);
			this.tbTitle.Name = "";
			this.tbTitle.Size = new System.Drawing.Size(266, 20);
			this.tbTitle.TabIndex = 0;
			// 
			// labelTitle
			// 
			this.labelTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelTitle.Location = new System.Drawing.Point(13, 15);
			this.labelTitle.Name = "";
			this.labelTitle.Size = new System.Drawing.Size(117, 23);
			this.labelTitle.TabIndex = 2;
			this.labelTitle.Text = "";
			// 
			// FormTypeMessage
			// 
			this.ActiveKey2 = false;
			this.FermetureSurAutreSaisie = true;
			this.MinimumSize = new System.Drawing.Size(774, 304);
			this.Name = "";
			this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Invisible;
			this.Size = new System.Drawing.Size(774, 304);
			this.Titre = "";
			this.UseMessageButton = false;
			this.UseToolsMenu = false;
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
			((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
			this.pnlRecherche.ResumeLayout(false);
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
			this.panelMessageType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bsMessageType)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevComponents.DotNetBar.PanelEx panelMessageType;
		internal ElnoRa.SPTextBox tbTitle;
		private DevComponents.DotNetBar.LabelX labelTitle;
		internal System.Windows.Forms.BindingSource bsMessageType;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DevComponents.DotNetBar.LabelX labelX4;
		private DevComponents.DotNetBar.LabelX labelX3;
		private DevComponents.DotNetBar.LabelX labelX2;
		internal DevComponents.DotNetBar.ButtonX btnPreview;
		internal ElnoRa.SpComboBox cbSelectColor;
		internal ElnoRa.SpComboBox cbSelectType;
		internal ElnoRa.SpComboBox cbSelectPriority;
		internal ElnoRa.TexteBoxMesure tbxTextDuration;
	}
}
