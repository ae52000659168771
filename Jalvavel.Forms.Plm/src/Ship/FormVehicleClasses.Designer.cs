namespace Jalvavel.Forms.Plm.Ship

{

	[global::System.ComponentModel.DesignTimeVisible(false)]
	public class FormVehicleClasses :
		Jalvavel.Forms.Data.FormStandard
	
	{

		private global::System.ComponentModel.IContainer components;
		private global::DevComponents.DotNetBar.Controls.GroupPanel grpPanelCommon;
		private global::DevComponents.DotNetBar.LabelX labelX7;
		private global::DevComponents.DotNetBar.LabelX lblVol;
		private global::DevComponents.DotNetBar.LabelX lblLen;
		private global::DevComponents.DotNetBar.LabelX lblName;
		private global::DevComponents.DotNetBar.LabelX labelX3;
		internal global::ElnoRa.TexteBoxMesure tbmWgt;
		internal global::ElnoRa.TexteBoxMesure tbmVol;
		internal global::ElnoRa.TexteBoxMesure tbmLen;
		internal global::ElnoRa.SPTextBox tbxName;
		internal global::ElnoRa.SpComboBox ccbMode;
		internal global::System.Windows.Forms.BindingSource vehicleClass_TableBindingSource;
		private global::DevComponents.DotNetBar.Controls.GroupPanel glpPanel1;

		public FormVehicleClasses()
		{

			this.InitializeComponent();

		}

	
		protected override void Dispose(


				bool disposing)
		{

			if (disposing)


			{

				if (this.components != null)



				{

					this.components.Dispose();


				}


			}

			base.Dispose(disposing);


		}

		private void InitializeComponent()
		{

			this.components = new global::System.ComponentModel.Container();

			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormVehicleClasses));
			this.grpPanelCommon = new global::DevComponents.DotNetBar.Controls.GroupPanel();
			this.glpPanel1 = new global::DevComponents.DotNetBar.Controls.GroupPanel();
			this.tbmLen = new global::ElnoRa.TexteBoxMesure();
			this.vehicleClass_TableBindingSource = new global::System.Windows.Forms.BindingSource(this.components);
			this.lblLen = new global::DevComponents.DotNetBar.LabelX();
			this.tbmVol = new global::ElnoRa.TexteBoxMesure();
			this.labelX7 = new global::DevComponents.DotNetBar.LabelX();
			this.lblVol = new global::DevComponents.DotNetBar.LabelX();
			this.tbmWgt = new global::ElnoRa.TexteBoxMesure();
			this.ccbMode = new global::ElnoRa.SpComboBox();
			this.labelX3 = new global::DevComponents.DotNetBar.LabelX();
			this.lblName = new global::DevComponents.DotNetBar.LabelX();
			this.tbxName = new global::ElnoRa.SPTextBox();
			((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();

			this.pnlRecherche.SuspendLayout();

			this.pnlPrincipal.SuspendLayout();

			((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();

			this.grpPanelCommon.SuspendLayout();

			this.glpPanel1.SuspendLayout();

			((global::System.ComponentModel.ISupportInitialize)(this.vehicleClass_TableBindingSource)).BeginInit();

			this.SuspendLayout();

			this.tsButtonBar.Size = new global::System.Drawing.Size(770, 41);

			this.pnlRecherche.Size = new global::System.Drawing.Size(770, 30);

			this.pnlRecherche.Style.Alignment = global::System.Drawing.StringAlignment.Center;

			this.pnlRecherche.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;

			this.pnlRecherche.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;

			this.pnlRecherche.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;

			this.pnlRecherche.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;

			this.pnlRecherche.Style.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Bottom;

			this.pnlRecherche.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;

			this.pnlRecherche.Style.GradientAngle = 90;

			this.pnlPrincipal.Controls.Add(this.grpPanelCommon);

			this.pnlPrincipal.Size = new global::System.Drawing.Size(770, 266);

			this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;

			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;

			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;

			this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;

			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;

			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;

			this.pnlPrincipal.Style.GradientAngle = 90;

			this.lblCle0.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;

			this.lblCle0.Text = aps.aicm(310374);

			this.lblCle1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;

			this.ecCle1.Champ = aps.aicm(307251);

			this.ecCle1.ChampCle = aps.aicm(307263);

			this.ecCle1.Table = aps.aicm(307210);

			this.dockSiteTop.Size = new global::System.Drawing.Size(770, 0);

			this.dockSiteBottom.Location = new global::System.Drawing.Point(0, 337);

			this.dockSiteBottom.Size = new global::System.Drawing.Size(770, 0);

			this.dockSiteLeft.Size = new global::System.Drawing.Size(0, 337);

			this.dockSiteRight.Location = new global::System.Drawing.Point(770, 0);

			this.dockSiteRight.Size = new global::System.Drawing.Size(0, 337);

			this.toolBarDockSiteLeft.Size = new global::System.Drawing.Size(0, 337);

			this.toolBarDockSiteRight.Location = new global::System.Drawing.Point(770, 0);

			this.toolBarDockSiteRight.Size = new global::System.Drawing.Size(0, 337);

			this.toolBarDockSiteTop.Size = new global::System.Drawing.Size(770, 0);

			this.toolBarDockSiteBottom.Location = new global::System.Drawing.Point(0, 337);

			this.toolBarDockSiteBottom.Size = new global::System.Drawing.Size(770, 0);

			this.ecCle0.AutoCreation = true;

			this.ecCle0.Champ = aps.aicm(307251);

			this.ecCle0.ChampCle = aps.aicm(307263);

			this.ecCle0.Table = aps.aicm(307210);

			this.ecCle0.Titre = aps.aicm(307299);

			this.grpPanelCommon.CanvasColor = global::System.Drawing.SystemColors.Control;

			this.grpPanelCommon.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			this.grpPanelCommon.Controls.Add(this.glpPanel1);

			this.grpPanelCommon.Controls.Add(this.ccbMode);

			this.grpPanelCommon.Controls.Add(this.labelX3);

			this.grpPanelCommon.Controls.Add(this.lblName);

			this.grpPanelCommon.Controls.Add(this.tbxName);

			this.grpPanelCommon.Location = new global::System.Drawing.Point(10, 13);

			this.grpPanelCommon.Margin = new global::System.Windows.Forms.Padding(10);

			this.grpPanelCommon.Name = aps.aicm(307337);

			this.grpPanelCommon.Padding = new global::System.Windows.Forms.Padding(10);

			this.grpPanelCommon.Size = new global::System.Drawing.Size(565, 238);

			this.grpPanelCommon.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;

			this.grpPanelCommon.Style.BackColorGradientAngle = 90;

			this.grpPanelCommon.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;

			this.grpPanelCommon.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;

			this.grpPanelCommon.Style.BorderBottomWidth = 1;

			this.grpPanelCommon.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;

			this.grpPanelCommon.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;

			this.grpPanelCommon.Style.BorderLeftWidth = 1;

			this.grpPanelCommon.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;

			this.grpPanelCommon.Style.BorderRightWidth = 1;

			this.grpPanelCommon.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;

			this.grpPanelCommon.Style.BorderTopWidth = 1;

			this.grpPanelCommon.Style.CornerDiameter = 4;

			this.grpPanelCommon.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;

			this.grpPanelCommon.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;

			this.grpPanelCommon.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;

			this.grpPanelCommon.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;

			this.grpPanelCommon.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;

			this.grpPanelCommon.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;

			this.grpPanelCommon.TabIndex = 0;

			this.glpPanel1.CanvasColor = global::System.Drawing.SystemColors.Control;

			this.glpPanel1.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			this.glpPanel1.Controls.Add(this.tbmLen);

			this.glpPanel1.Controls.Add(this.lblLen);

			this.glpPanel1.Controls.Add(this.tbmVol);

			this.glpPanel1.Controls.Add(this.labelX7);

			this.glpPanel1.Controls.Add(this.lblVol);

			this.glpPanel1.Controls.Add(this.tbmWgt);

			this.glpPanel1.Location = new global::System.Drawing.Point(13, 88);

			this.glpPanel1.Name = aps.aicm(307534);

			this.glpPanel1.Size = new global::System.Drawing.Size(299, 131);

			this.glpPanel1.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;

			this.glpPanel1.Style.BackColorGradientAngle = 90;

			this.glpPanel1.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;

			this.glpPanel1.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;

			this.glpPanel1.Style.BorderBottomWidth = 1;

			this.glpPanel1.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;

			this.glpPanel1.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;

			this.glpPanel1.Style.BorderLeftWidth = 1;

			this.glpPanel1.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;

			this.glpPanel1.Style.BorderRightWidth = 1;

			this.glpPanel1.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;

			this.glpPanel1.Style.BorderTopWidth = 1;

			this.glpPanel1.Style.CornerDiameter = 4;

			this.glpPanel1.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;

			this.glpPanel1.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;

			this.glpPanel1.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;

			this.glpPanel1.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;

			this.glpPanel1.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;

			this.glpPanel1.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;

			this.glpPanel1.TabIndex = 11;

			this.glpPanel1.Text = aps.aicm(307669);

			this.tbmLen.BackColor = global::System.Drawing.Color.Transparent;

			this.tbmLen.DataBindings.Add(new global::System.Windows.Forms.Binding(aps.aicm(307232), this.vehicleClass_TableBindingSource, aps.aicm(307239), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));

			this.tbmLen.Location = new global::System.Drawing.Point(110, 15);

			this.tbmLen.Margin = new global::System.Windows.Forms.Padding(0);

			this.tbmLen.MaximumSize = new global::System.Drawing.Size(1000, 100);

			this.tbmLen.MinimumSize = new global::System.Drawing.Size(60, 20);

			this.tbmLen.Name = aps.aicm(311143);

			this.tbmLen.Size = new global::System.Drawing.Size(140, 20);

			this.tbmLen.TabIndex = 2;

			this.tbmLen.TextBoxBackColor = global::System.Drawing.SystemColors.Window;

			this.vehicleClass_TableBindingSource.DataSource = typeof(global::NormeLin.Plm.Ship.VehicleClass.VehicleClass_Row);

			this.lblLen.AutoSize = true;

			this.lblLen.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;

			this.lblLen.Location = new global::System.Drawing.Point(12, 18);

			this.lblLen.Name = aps.aicm(307450);

			this.lblLen.Size = new global::System.Drawing.Size(49, 15);

			this.lblLen.TabIndex = 4;

			this.lblLen.Text = aps.aicm(307403);

			this.tbmVol.BackColor = global::System.Drawing.Color.Transparent;

			this.tbmVol.DataBindings.Add(new global::System.Windows.Forms.Binding(aps.aicm(307232), this.vehicleClass_TableBindingSource, aps.aicm(311090), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));

			this.tbmVol.Location = new global::System.Drawing.Point(110, 45);

			this.tbmVol.Margin = new global::System.Windows.Forms.Padding(0);

			this.tbmVol.MaximumSize = new global::System.Drawing.Size(1000, 100);

			this.tbmVol.MinimumSize = new global::System.Drawing.Size(60, 20);

			this.tbmVol.Name = aps.aicm(307521);

			this.tbmVol.Size = new global::System.Drawing.Size(140, 20);

			this.tbmVol.SP_Type = global::ValvoNia.Base.Enums.MeasurementType.Volume;

			this.tbmVol.SP_Type_Int = 6;

			this.tbmVol.TabIndex = 3;

			this.tbmVol.TextBoxBackColor = global::System.Drawing.SystemColors.Window;

			this.labelX7.AutoSize = true;

			this.labelX7.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;

			this.labelX7.Location = new global::System.Drawing.Point(12, 78);

			this.labelX7.Name = aps.aicm(307697);

			this.labelX7.Size = new global::System.Drawing.Size(30, 15);

			this.labelX7.TabIndex = 8;

			this.labelX7.Text = aps.aicm(307656);

			this.lblVol.AutoSize = true;

			this.lblVol.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;

			this.lblVol.Location = new global::System.Drawing.Point(12, 48);

			this.lblVol.Name = aps.aicm(307662);

			this.lblVol.Size = new global::System.Drawing.Size(40, 15);

			this.lblVol.TabIndex = 6;

			this.lblVol.Text = aps.aicm(310026);

			this.tbmWgt.BackColor = global::System.Drawing.Color.Transparent;

			this.tbmWgt.DataBindings.Add(new global::System.Windows.Forms.Binding(aps.aicm(307232), this.vehicleClass_TableBindingSource, aps.aicm(309801), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));

			this.tbmWgt.Location = new global::System.Drawing.Point(110, 75);

			this.tbmWgt.Margin = new global::System.Windows.Forms.Padding(0);

			this.tbmWgt.MaximumSize = new global::System.Drawing.Size(1000, 100);

			this.tbmWgt.MinimumSize = new global::System.Drawing.Size(60, 20);

			this.tbmWgt.Name = aps.aicm(309768);

			this.tbmWgt.Size = new global::System.Drawing.Size(140, 20);

			this.tbmWgt.SP_Type = global::ValvoNia.Base.Enums.MeasurementType.Poids;

			this.tbmWgt.SP_Type_Int = 1;

			this.tbmWgt.TabIndex = 4;

			this.tbmWgt.TextBoxBackColor = global::System.Drawing.SystemColors.Window;

			this.ccbMode.DataBindings.Add(new global::System.Windows.Forms.Binding(aps.aicm(307348), this.vehicleClass_TableBindingSource, aps.aicm(307433), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));

			this.ccbMode.DisplayMember = aps.aicm(307445);

			this.ccbMode.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;

			this.ccbMode.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;

			this.ccbMode.FormattingEnabled = true;

			this.ccbMode.ItemHeight = 14;

			this.ccbMode.Location = new global::System.Drawing.Point(117, 58);

			this.ccbMode.Name = aps.aicm(310294);

			this.ccbMode.Size = new global::System.Drawing.Size(186, 20);

			this.ccbMode.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			this.ccbMode.TabIndex = 1;

			this.labelX3.AutoSize = true;

			this.labelX3.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;

			this.labelX3.Location = new global::System.Drawing.Point(19, 61);

			this.labelX3.Name = aps.aicm(310302);

			this.labelX3.Size = new global::System.Drawing.Size(30, 15);

			this.labelX3.TabIndex = 10;

			this.labelX3.Text = aps.aicm(310466);

			this.lblName.AutoSize = true;

			this.lblName.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;

			this.lblName.Location = new global::System.Drawing.Point(19, 22);

			this.lblName.Name = aps.aicm(310471);

			this.lblName.Size = new global::System.Drawing.Size(26, 15);

			this.lblName.TabIndex = 2;

			this.lblName.Text = aps.aicm(310492);

			this.tbxName.Border.Class = aps.aicm(310056);

			this.tbxName.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;

			this.tbxName.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;

			this.tbxName.DataBindings.Add(new global::System.Windows.Forms.Binding(aps.aicm(307445), this.vehicleClass_TableBindingSource, aps.aicm(307251), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));

			this.tbxName.Location = new global::System.Drawing.Point(117, 19);

			this.tbxName.Name = aps.aicm(310361);

			this.tbxName.Size = new global::System.Drawing.Size(186, 20);

			this.tbxName.TabIndex = 0;

			base.ActiveKey2 = false;

			base.HelpId = 73;

			base.Icon = ((global::System.Drawing.Icon)(resources.GetObject(aps.aicm(310433))));

			base.LabelKey1 = aps.aicm(310374);

			this.MinimumSize = new global::System.Drawing.Size(770, 337);

			base.Name = aps.aicm(310390);

			base.Size = new global::System.Drawing.Size(770, 337);

			base.Titre = aps.aicm(310345);

			((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();

			this.pnlRecherche.ResumeLayout(false);

			this.pnlPrincipal.ResumeLayout(false);

			((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();

			this.grpPanelCommon.ResumeLayout(false);

			this.grpPanelCommon.PerformLayout();

			this.glpPanel1.ResumeLayout(false);

			this.glpPanel1.PerformLayout();

			((global::System.ComponentModel.ISupportInitialize)(this.vehicleClass_TableBindingSource)).EndInit();

			this.ResumeLayout(false);

		}
	}
}
