using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base.Enums;
using DevComponents.DotNetBar.Layout;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base
{
	[DesignTimeVisible(false)]
	public class FormSolrozoCamConfiguration : FormStandard
	{
		public FormSolrozoCamConfiguration()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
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
			components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSolrozoCamConfiguration));
			dockingExtender = new ElnoRa.SpDockingExtender();
			tsGeneral = new DevComponents.DotNetBar.TabStrip();
			tabItem2 = new DevComponents.DotNetBar.TabItem(components);
			gpGeneral = new DevComponents.DotNetBar.Controls.GroupPanel();
			groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			cbDatabase = new ElnoRa.SpComboBox();
			cbUser = new ElnoRa.SpComboBox();
			btnCheckCnx = new DevComponents.DotNetBar.ButtonX();
			tbPassword = new ElnoRa.SPTextBox();
			lblPassword = new DevComponents.DotNetBar.LabelX();
			lblUser = new DevComponents.DotNetBar.LabelX();
			tbBackupDate = new ElnoRa.SPTextBox();
			tbServer = new ElnoRa.SPTextBox();
			pgbExpress = new DevComponents.DotNetBar.Controls.ProgressBarX();
			lblBackupDate = new DevComponents.DotNetBar.LabelX();
			lblDatabase = new DevComponents.DotNetBar.LabelX();
			lblServer = new DevComponents.DotNetBar.LabelX();
			tbVersion = new ElnoRa.SPTextBox();
			lblDirectory = new DevComponents.DotNetBar.LabelX();
			lblSizeTemporaryTable = new DevComponents.DotNetBar.LabelX();
			lblStatOld = new DevComponents.DotNetBar.LabelX();
			tiAdministration = new DevComponents.DotNetBar.TabItem(components);
			tiInformation = new DevComponents.DotNetBar.TabItem(components);
			tabItem1 = new DevComponents.DotNetBar.TabItem(components);
			buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
			tsBtnSolrozoCamManager = new DevComponents.DotNetBar.ButtonItem();
			((System.ComponentModel.ISupportInitialize)(tsButtonBar)).BeginInit();
			pnlRecherche.SuspendLayout();
			pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(errorProviderForm)).BeginInit();
			gpGeneral.SuspendLayout();
			groupPanel1.SuspendLayout();
			SuspendLayout();
			// 
			// tsButtonBar
			// 
			tsButtonBar.Size = new System.Drawing.Size(1118, 43);
			dockingExtender.GetSpDockProperties(tsButtonBar).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(tsButtonBar).DockPanel = null;
			dockingExtender.GetSpDockProperties(tsButtonBar).ImageIndex = -1;
			dockingExtender.GetSpDockProperties(tsButtonBar).StateButton = null;
			// 
			// pnlRecherche
			// 
			dockingExtender.GetSpDockProperties(pnlRecherche).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(pnlRecherche).DockPanel = null;
			dockingExtender.GetSpDockProperties(pnlRecherche).ImageIndex = -1;
			dockingExtender.GetSpDockProperties(pnlRecherche).StateButton = null;
			pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlRecherche.Style.Border = eBorderType.SingleLine;
			pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlRecherche.Style.GradientAngle = 90;
			// 
			// pnlPrincipal
			// 
			pnlPrincipal.Controls.Add(gpGeneral);
			pnlPrincipal.Controls.Add(tsGeneral);
			pnlPrincipal.Location = new System.Drawing.Point(0, 43);
			pnlPrincipal.Size = new System.Drawing.Size(1118, 417);
			dockingExtender.GetSpDockProperties(pnlPrincipal).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(pnlPrincipal).DockPanel = null;
			dockingExtender.GetSpDockProperties(pnlPrincipal).ImageIndex = -1;
			dockingExtender.GetSpDockProperties(pnlPrincipal).StateButton = null;
			pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlPrincipal.Style.Border = eBorderType.SingleLine;
			pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlPrincipal.Style.GradientAngle = 90;
			// 
			// lblCle0
			// 
			// 
			// 
			// 
			lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
			dockingExtender.GetSpDockProperties(lblCle0).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(lblCle0).DockPanel = null;
			dockingExtender.GetSpDockProperties(lblCle0).ImageIndex = -1;
			dockingExtender.GetSpDockProperties(lblCle0).StateButton = null;
			// 
			// tsBtnTools
			// 
			tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			tsBtnSolrozoCamManager});
			// 
			// lblCle1
			// 
			// 
			// 
			// 
			lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
			dockingExtender.GetSpDockProperties(lblCle1).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(lblCle1).DockPanel = null;
			dockingExtender.GetSpDockProperties(lblCle1).ImageIndex = -1;
			dockingExtender.GetSpDockProperties(lblCle1).StateButton = null;
			// 
			// ecCle1
			// 
			dockingExtender.GetSpDockProperties(ecCle1).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(ecCle1).DockPanel = null;
			dockingExtender.GetSpDockProperties(ecCle1).ImageIndex = -1;
			dockingExtender.GetSpDockProperties(ecCle1).StateButton = null;
			// 
			// dockSiteTop
			// 
			dockSiteTop.Size = new System.Drawing.Size(1118, 0);
			dockingExtender.GetSpDockProperties(dockSiteTop).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(dockSiteTop).DockPanel = null;
			dockingExtender.GetSpDockProperties(dockSiteTop).ImageIndex = -1;
			dockingExtender.GetSpDockProperties(dockSiteTop).StateButton = null;
			// 
			// dockSiteBottom
			// 
			dockSiteBottom.Location = new System.Drawing.Point(0, 460);
			dockSiteBottom.Size = new System.Drawing.Size(1118, 0);
			dockingExtender.GetSpDockProperties(dockSiteBottom).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(dockSiteBottom).DockPanel = null;
			dockingExtender.GetSpDockProperties(dockSiteBottom).ImageIndex = -1;
			dockingExtender.GetSpDockProperties(dockSiteBottom).StateButton = null;
			// 
			// dockSiteLeft
			// 
			dockSiteLeft.Size = new System.Drawing.Size(0, 460);
			dockingExtender.GetSpDockProperties(dockSiteLeft).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(dockSiteLeft).DockPanel = null;
			dockingExtender.GetSpDockProperties(dockSiteLeft).ImageIndex = -1;
			dockingExtender.GetSpDockProperties(dockSiteLeft).StateButton = null;
			// 
			// dockSiteRight
			// 
			dockSiteRight.Location = new System.Drawing.Point(1118, 0);
			dockSiteRight.Size = new System.Drawing.Size(0, 460);
			dockingExtender.GetSpDockProperties(dockSiteRight).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(dockSiteRight).DockPanel = null;
			dockingExtender.GetSpDockProperties(dockSiteRight).ImageIndex = -1;
			dockingExtender.GetSpDockProperties(dockSiteRight).StateButton = null;
			// 
			// toolBarDockSiteLeft
			// 
			toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 460);
			dockingExtender.GetSpDockProperties(toolBarDockSiteLeft).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(toolBarDockSiteLeft).DockPanel = null;
			dockingExtender.GetSpDockProperties(toolBarDockSiteLeft).ImageIndex = -1;
			dockingExtender.GetSpDockProperties(toolBarDockSiteLeft).StateButton = null;
			// 
			// toolBarDockSiteRight
			// 
			toolBarDockSiteRight.Location = new System.Drawing.Point(1118, 0);
			toolBarDockSiteRight.Size = new System.Drawing.Size(0, 460);
			dockingExtender.GetSpDockProperties(toolBarDockSiteRight).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(toolBarDockSiteRight).DockPanel = null;
			dockingExtender.GetSpDockProperties(toolBarDockSiteRight).ImageIndex = -1;
			dockingExtender.GetSpDockProperties(toolBarDockSiteRight).StateButton = null;
			// 
			// toolBarDockSiteTop
			// 
			toolBarDockSiteTop.Size = new System.Drawing.Size(1118, 0);
			dockingExtender.GetSpDockProperties(toolBarDockSiteTop).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(toolBarDockSiteTop).DockPanel = null;
			dockingExtender.GetSpDockProperties(toolBarDockSiteTop).ImageIndex = -1;
			dockingExtender.GetSpDockProperties(toolBarDockSiteTop).StateButton = null;
			// 
			// toolBarDockSiteBottom
			// 
			toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 460);
			toolBarDockSiteBottom.Size = new System.Drawing.Size(1118, 0);
			dockingExtender.GetSpDockProperties(toolBarDockSiteBottom).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(toolBarDockSiteBottom).DockPanel = null;
			dockingExtender.GetSpDockProperties(toolBarDockSiteBottom).ImageIndex = -1;
			dockingExtender.GetSpDockProperties(toolBarDockSiteBottom).StateButton = null;
			// 
			// ecCle0
			// 
			dockingExtender.GetSpDockProperties(ecCle0).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(ecCle0).DockPanel = null;
			dockingExtender.GetSpDockProperties(ecCle0).ImageIndex = -1;
			dockingExtender.GetSpDockProperties(ecCle0).StateButton = null;
			// 
			// dockingExtender
			// 
			dockingExtender.FormDockingMode = ElnoRa.DockingMode.None;
			// 
			// tsGeneral
			// 
			tsGeneral.AutoSelectAttachedControl = true;
			tsGeneral.CanReorderTabs = false;
			tsGeneral.CloseButtonVisible = false;
			tsGeneral.ColorScheme.TabBackground = Color.Transparent;
			tsGeneral.ColorScheme.TabBackground2 = Color.Transparent;
			tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new BackgroundColorBlend[]{
			new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0f),
			new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45f),
			new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45f),
			new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1f)});
			tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new BackgroundColorBlend[]{
			new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0f),
			new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45f),
			new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45f),
			new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1f)});
			tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new BackgroundColorBlend[]{
			new DevComponents.DotNetBar.BackgroundColorBlend(Color.White, 0f),
			new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45f),
			new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45f),
			new DevComponents.DotNetBar.BackgroundColorBlend(Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1f)});
			tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
			tsGeneral.ForeColor = System.Drawing.Color.Black;
			tsGeneral.Location = new System.Drawing.Point(1, 1);
			tsGeneral.Name = "tsGeneral";
			tsGeneral.Padding = new System.Windows.Forms.Padding(3);
			tsGeneral.SelectedTab = tabItem2;
			tsGeneral.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
			tsGeneral.Size = new System.Drawing.Size(1116, 27);
			dockingExtender.GetSpDockProperties(tsGeneral).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(tsGeneral).DockPanel = null;
			dockingExtender.GetSpDockProperties(tsGeneral).ImageIndex = 0;
			dockingExtender.GetSpDockProperties(tsGeneral).StateButton = null;
			tsGeneral.Style = eTabStripStyle.Office2007Document;
			tsGeneral.TabAlignment = eTabStripAlignment.Left;
			tsGeneral.TabIndex = 0;
			tsGeneral.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
			tsGeneral.Tabs.Add(tabItem2);
			tsGeneral.Tabs.Add(tiAdministration);
			// 
			// tabItem2
			// 
			tabItem2.AttachedControl = gpGeneral;
			tabItem2.Name = "tabItem2";
			tabItem2.Text = "Infos tables";
			// 
			// gpGeneral
			// 
			gpGeneral.BackColor = Color.FromArgb(255, 255, 255);
			gpGeneral.CanvasColor = SystemColors.Control;
			gpGeneral.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			gpGeneral.Controls.Add(groupPanel1);
			gpGeneral.Controls.Add(lblSizeTemporaryTable);
			gpGeneral.Controls.Add(lblStatOld);
			gpGeneral.DisabledBackColor = Color.Empty;
			gpGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			gpGeneral.Location = new System.Drawing.Point(1, 28);
			gpGeneral.Name = "en";
			gpGeneral.Size = new System.Drawing.Size(1116, 388);
			dockingExtender.GetSpDockProperties(gpGeneral).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(gpGeneral).DockPanel = null;
			dockingExtender.GetSpDockProperties(gpGeneral).ImageIndex = 0;
			dockingExtender.GetSpDockProperties(gpGeneral).StateButton = null;
			// 
			// 
			// 
			gpGeneral.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			gpGeneral.Style.BackColorGradientAngle = 90;
			gpGeneral.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			gpGeneral.Style.BorderBottom = eStyleBorderType.Solid;
			gpGeneral.Style.BorderBottomWidth = 1;
			gpGeneral.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			gpGeneral.Style.BorderLeft = eStyleBorderType.Solid;
			gpGeneral.Style.BorderLeftWidth = 1;
			gpGeneral.Style.BorderRight = eStyleBorderType.Solid;
			gpGeneral.Style.BorderRightWidth = 1;
			gpGeneral.Style.BorderTopWidth = 1;
			gpGeneral.Style.CornerDiameter = 4;
			gpGeneral.Style.CornerType = eCornerType.Square;
			gpGeneral.Style.TextAlignment = eStyleTextAlignment.Center;
			gpGeneral.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			gpGeneral.Style.TextLineAlignment = eStyleTextAlignment.Near;
			// 
			// 
			// 
			gpGeneral.StyleMouseDown.CornerType = eCornerType.Square;
			// 
			// 
			// 
			gpGeneral.StyleMouseOver.CornerType = eCornerType.Square;
			gpGeneral.TabIndex = 1;
			// 
			// groupPanel1
			// 
			groupPanel1.BackColor = Color.FromArgb(255, 255, 255);
			groupPanel1.CanvasColor = SystemColors.Control;
			groupPanel1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			groupPanel1.Controls.Add(cbDatabase);
			groupPanel1.Controls.Add(cbUser);
			groupPanel1.Controls.Add(btnCheckCnx);
			groupPanel1.Controls.Add(tbPassword);
			groupPanel1.Controls.Add(lblPassword);
			groupPanel1.Controls.Add(lblUser);
			groupPanel1.Controls.Add(tbBackupDate);
			groupPanel1.Controls.Add(tbServer);
			groupPanel1.Controls.Add(pgbExpress);
			groupPanel1.Controls.Add(lblBackupDate);
			groupPanel1.Controls.Add(lblDatabase);
			groupPanel1.Controls.Add(lblServer);
			groupPanel1.Controls.Add(tbVersion);
			groupPanel1.Controls.Add(lblDirectory);
			groupPanel1.DisabledBackColor = Color.Empty;
			groupPanel1.Location = new System.Drawing.Point(12, 6);
			groupPanel1.Name = "groupPanel1";
			groupPanel1.Size = new System.Drawing.Size(699, 234);
			dockingExtender.GetSpDockProperties(groupPanel1).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(groupPanel1).DockPanel = null;
			dockingExtender.GetSpDockProperties(groupPanel1).ImageIndex = 0;
			dockingExtender.GetSpDockProperties(groupPanel1).StateButton = null;
			// 
			// 
			// 
			groupPanel1.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			groupPanel1.Style.BackColorGradientAngle = 90;
			groupPanel1.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			groupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
			groupPanel1.Style.BorderBottomWidth = 1;
			groupPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			groupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
			groupPanel1.Style.BorderLeftWidth = 1;
			groupPanel1.Style.BorderRight = eStyleBorderType.Solid;
			groupPanel1.Style.BorderRightWidth = 1;
			groupPanel1.Style.BorderTop = eStyleBorderType.Solid;
			groupPanel1.Style.BorderTopWidth = 1;
			groupPanel1.Style.CornerDiameter = 4;
			groupPanel1.Style.CornerType = eCornerType.Rounded;
			groupPanel1.Style.TextAlignment = eStyleTextAlignment.Center;
			groupPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			groupPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
			// 
			// 
			// 
			groupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
			// 
			// 
			// 
			groupPanel1.StyleMouseOver.CornerType = eCornerType.Square;
			groupPanel1.TabIndex = 17;
			// 
			// cbDatabase
			// 
			cbDatabase.DisplayMember = "Text";
			cbDatabase.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			cbDatabase.ForeColor = System.Drawing.Color.Black;
			cbDatabase.FormattingEnabled = true;
			cbDatabase.ItemHeight = 14;
			cbDatabase.Location = new System.Drawing.Point(153, 61);
			cbDatabase.Name = "cbDatabase";
			cbDatabase.Size = new System.Drawing.Size(365, 20);
			dockingExtender.GetSpDockProperties(cbDatabase).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(cbDatabase).DockPanel = null;
			dockingExtender.GetSpDockProperties(cbDatabase).ImageIndex = -1;
			dockingExtender.GetSpDockProperties(cbDatabase).StateButton = null;
			cbDatabase.Style = eDotNetBarStyle.StyleManagerControlled;
			cbDatabase.TabIndex = 2;
			// 
			// cbUser
			// 
			cbUser.DisplayMember = "Text";
			cbUser.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			cbUser.ForeColor = System.Drawing.Color.Black;
			cbUser.FormattingEnabled = true;
			cbUser.ItemHeight = 14;
			cbUser.Location = new System.Drawing.Point(153, 90);
			cbUser.Name = "cbUser";
			cbUser.Size = new System.Drawing.Size(365, 20);
			dockingExtender.GetSpDockProperties(cbUser).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(cbUser).DockPanel = null;
			dockingExtender.GetSpDockProperties(cbUser).ImageIndex = -1;
			dockingExtender.GetSpDockProperties(cbUser).StateButton = null;
			cbUser.Style = eDotNetBarStyle.StyleManagerControlled;
			cbUser.TabIndex = 3;
			// 
			// btnCheckCnx
			// 
			btnCheckCnx.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			btnCheckCnx.ColorTable = eButtonColor.OrangeWithBackground;
			btnCheckCnx.Location = new System.Drawing.Point(524, 91);
			btnCheckCnx.Name = "btnCheckCnx";
			btnCheckCnx.Size = new System.Drawing.Size(103, 23);
			dockingExtender.GetSpDockProperties(btnCheckCnx).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(btnCheckCnx).DockPanel = null;
			dockingExtender.GetSpDockProperties(btnCheckCnx).ImageIndex = 0;
			dockingExtender.GetSpDockProperties(btnCheckCnx).StateButton = null;
			btnCheckCnx.Style = eDotNetBarStyle.StyleManagerControlled;
			btnCheckCnx.TabIndex = 4;
			btnCheckCnx.Text = "&Vérifier la connexion";
			// 
			// tbPassword
			// 
			// 
			// 
			// 
			tbPassword.Border.Class = "TextBoxBorder";
			tbPassword.Border.CornerType = eCornerType.Square;
			tbPassword.DisabledBackColor = Color.White;
			tbPassword.FocusHighlightColor = SystemColors.Window;
			tbPassword.FocusHighlightEnabled = true;
			tbPassword.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			tbPassword.Location = new System.Drawing.Point(153, 33);
			tbPassword.Name = "tbPassword";
			tbPassword.PasswordChar = '*';
			tbPassword.Size = new System.Drawing.Size(365, 20);
			dockingExtender.GetSpDockProperties(tbPassword).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(tbPassword).DockPanel = null;
			dockingExtender.GetSpDockProperties(tbPassword).ImageIndex = 0;
			dockingExtender.GetSpDockProperties(tbPassword).StateButton = null;
			tbPassword.TabIndex = 1;
			tbPassword.TabStop = false;
			// 
			// lblPassword
			// 
			lblPassword.BackColor = Color.Transparent;
			// 
			// 
			// 
			lblPassword.BackgroundStyle.CornerType = eCornerType.Square;
			lblPassword.Location = new System.Drawing.Point(3, 32);
			lblPassword.Name = "lblPassword";
			lblPassword.Size = new System.Drawing.Size(121, 23);
			dockingExtender.GetSpDockProperties(lblPassword).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(lblPassword).DockPanel = null;
			dockingExtender.GetSpDockProperties(lblPassword).ImageIndex = 0;
			dockingExtender.GetSpDockProperties(lblPassword).StateButton = null;
			lblPassword.TabIndex = 2;
			lblPassword.Text = "Mot de passe :";
			// 
			// lblUser
			// 
			lblUser.BackColor = Color.Transparent;
			// 
			// 
			// 
			lblUser.BackgroundStyle.CornerType = eCornerType.Square;
			lblUser.Location = new System.Drawing.Point(3, 90);
			lblUser.Name = "eo";
			lblUser.Size = new System.Drawing.Size(121, 23);
			dockingExtender.GetSpDockProperties(lblUser).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(lblUser).DockPanel = null;
			dockingExtender.GetSpDockProperties(lblUser).ImageIndex = 0;
			dockingExtender.GetSpDockProperties(lblUser).StateButton = null;
			lblUser.TabIndex = 6;
			lblUser.Text = "Utilisateur :";
			// 
			// tbBackupDate
			// 
			// 
			// 
			// 
			tbBackupDate.Border.Class = "TextBoxBorder";
			tbBackupDate.Border.CornerType = eCornerType.Square;
			tbBackupDate.DisabledBackColor = Color.White;
			tbBackupDate.FocusHighlightColor = SystemColors.Control;
			tbBackupDate.FocusHighlightEnabled = true;
			tbBackupDate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			tbBackupDate.Location = new System.Drawing.Point(153, 150);
			tbBackupDate.Name = "tbBackupDate";
			tbBackupDate.ReadOnly = true;
			tbBackupDate.Size = new System.Drawing.Size(149, 20);
			dockingExtender.GetSpDockProperties(tbBackupDate).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(tbBackupDate).DockPanel = null;
			dockingExtender.GetSpDockProperties(tbBackupDate).ImageIndex = 0;
			dockingExtender.GetSpDockProperties(tbBackupDate).StateButton = null;
			tbBackupDate.TabIndex = 12;
			tbBackupDate.TabStop = false;
			// 
			// tbServer
			// 
			// 
			// 
			// 
			tbServer.Border.Class = "TextBoxBorder";
			tbServer.Border.CornerType = eCornerType.Square;
			tbServer.DisabledBackColor = Color.White;
			tbServer.FocusHighlightColor = SystemColors.Window;
			tbServer.FocusHighlightEnabled = true;
			tbServer.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			tbServer.Location = new System.Drawing.Point(153, 4);
			tbServer.Name = "tbServer";
			tbServer.Size = new System.Drawing.Size(365, 20);
			dockingExtender.GetSpDockProperties(tbServer).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(tbServer).DockPanel = null;
			dockingExtender.GetSpDockProperties(tbServer).ImageIndex = 0;
			dockingExtender.GetSpDockProperties(tbServer).StateButton = null;
			tbServer.TabIndex = 0;
			tbServer.TabStop = false;
			// 
			// pgbExpress
			// 
			// 
			// 
			// 
			pgbExpress.BackgroundStyle.CornerType = eCornerType.Square;
			pgbExpress.Location = new System.Drawing.Point(308, 150);
			pgbExpress.Name = "pgbExpress";
			pgbExpress.Size = new System.Drawing.Size(210, 23);
			dockingExtender.GetSpDockProperties(pgbExpress).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(pgbExpress).DockPanel = null;
			dockingExtender.GetSpDockProperties(pgbExpress).ImageIndex = 0;
			dockingExtender.GetSpDockProperties(pgbExpress).StateButton = null;
			pgbExpress.TabIndex = 5;
			pgbExpress.TabStop = false;
			pgbExpress.TextVisible = true;
			pgbExpress.Visible = false;
			// 
			// lblBackupDate
			// 
			lblBackupDate.BackColor = Color.Transparent;
			// 
			// 
			// 
			lblBackupDate.BackgroundStyle.CornerType = eCornerType.Square;
			lblBackupDate.Location = new System.Drawing.Point(3, 149);
			lblBackupDate.Name = "ep";
			lblBackupDate.Size = new System.Drawing.Size(121, 23);
			dockingExtender.GetSpDockProperties(lblBackupDate).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(lblBackupDate).DockPanel = null;
			dockingExtender.GetSpDockProperties(lblBackupDate).ImageIndex = 0;
			dockingExtender.GetSpDockProperties(lblBackupDate).StateButton = null;
			lblBackupDate.TabIndex = 11;
			lblBackupDate.Text = "Dernière copie de sauvegarde :";
			// 
			// lblDatabase
			// 
			lblDatabase.BackColor = Color.Transparent;
			// 
			// 
			// 
			lblDatabase.BackgroundStyle.CornerType = eCornerType.Square;
			lblDatabase.Location = new System.Drawing.Point(3, 61);
			lblDatabase.Name = "eq";
			lblDatabase.Size = new System.Drawing.Size(121, 23);
			dockingExtender.GetSpDockProperties(lblDatabase).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(lblDatabase).DockPanel = null;
			dockingExtender.GetSpDockProperties(lblDatabase).ImageIndex = 0;
			dockingExtender.GetSpDockProperties(lblDatabase).StateButton = null;
			lblDatabase.TabIndex = 4;
			lblDatabase.Text = "Base de données :";
			// 
			// lblServer
			// 
			lblServer.BackColor = Color.Transparent;
			// 
			// 
			// 
			lblServer.BackgroundStyle.CornerType = eCornerType.Square;
			lblServer.Location = new System.Drawing.Point(3, 3);
			lblServer.Name = "er";
			lblServer.Size = new System.Drawing.Size(121, 23);
			dockingExtender.GetSpDockProperties(lblServer).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(lblServer).DockPanel = null;
			dockingExtender.GetSpDockProperties(lblServer).ImageIndex = 0;
			dockingExtender.GetSpDockProperties(lblServer).StateButton = null;
			lblServer.TabIndex = 0;
			lblServer.Text = "Serveur :";
			// 
			// tbVersion
			// 
			// 
			// 
			// 
			tbVersion.Border.Class = "TextBoxBorder";
			tbVersion.Border.CornerType = eCornerType.Square;
			tbVersion.DisabledBackColor = Color.White;
			tbVersion.FocusHighlightColor = SystemColors.Control;
			tbVersion.FocusHighlightEnabled = true;
			tbVersion.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			tbVersion.Location = new System.Drawing.Point(153, 120);
			tbVersion.Name = "tbVersion";
			tbVersion.ReadOnly = true;
			tbVersion.Size = new System.Drawing.Size(365, 20);
			dockingExtender.GetSpDockProperties(tbVersion).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(tbVersion).DockPanel = null;
			dockingExtender.GetSpDockProperties(tbVersion).ImageIndex = 0;
			dockingExtender.GetSpDockProperties(tbVersion).StateButton = null;
			tbVersion.TabIndex = 10;
			tbVersion.TabStop = false;
			// 
			// lblDirectory
			// 
			lblDirectory.BackColor = Color.Transparent;
			// 
			// 
			// 
			lblDirectory.BackgroundStyle.CornerType = eCornerType.Square;
			lblDirectory.Location = new System.Drawing.Point(3, 119);
			lblDirectory.Name = "es";
			lblDirectory.Size = new System.Drawing.Size(121, 23);
			dockingExtender.GetSpDockProperties(lblDirectory).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(lblDirectory).DockPanel = null;
			dockingExtender.GetSpDockProperties(lblDirectory).ImageIndex = 0;
			dockingExtender.GetSpDockProperties(lblDirectory).StateButton = null;
			lblDirectory.TabIndex = 9;
			lblDirectory.Text = "Répertoire :";
			// 
			// lblSizeTemporaryTable
			// 
			// 
			// 
			// 
			lblSizeTemporaryTable.BackgroundStyle.CornerType = eCornerType.Square;
			lblSizeTemporaryTable.Location = new System.Drawing.Point(145, 348);
			lblSizeTemporaryTable.Name = "lblSizeTemporaryTable";
			lblSizeTemporaryTable.Size = new System.Drawing.Size(365, 23);
			dockingExtender.GetSpDockProperties(lblSizeTemporaryTable).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(lblSizeTemporaryTable).DockPanel = null;
			dockingExtender.GetSpDockProperties(lblSizeTemporaryTable).ImageIndex = 0;
			dockingExtender.GetSpDockProperties(lblSizeTemporaryTable).StateButton = null;
			lblSizeTemporaryTable.TabIndex = 15;
			// 
			// lblStatOld
			// 
			// 
			// 
			// 
			lblStatOld.BackgroundStyle.CornerType = eCornerType.Square;
			lblStatOld.Location = new System.Drawing.Point(145, 319);
			lblStatOld.Name = "lblStatOld";
			lblStatOld.Size = new System.Drawing.Size(365, 23);
			dockingExtender.GetSpDockProperties(lblStatOld).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(lblStatOld).DockPanel = null;
			dockingExtender.GetSpDockProperties(lblStatOld).ImageIndex = 0;
			dockingExtender.GetSpDockProperties(lblStatOld).StateButton = null;
			lblStatOld.TabIndex = 14;
			// 
			// tiAdministration
			// 
			tiAdministration.Name = "tiAdministration";
			tiAdministration.Text = "Administration";
			tiAdministration.Visible = false;
			// 
			// tiInformation
			// 
			tiInformation.Name = "tiInformation";
			tiInformation.Text = "Infos tables";
			// 
			// tabItem1
			// 
			tabItem1.Name = "tabItem1";
			tabItem1.Text = "Infos tables";
			// 
			// buttonItem1
			// 
			buttonItem1.ButtonStyle = eButtonStyle.ImageAndText;
			buttonItem1.Icon = (Icon)resources.GetObject("buttonItem1.Icon");
			buttonItem1.Name = "buttonItem1";
			buttonItem1.Text = "Gestionnaire de caméras";
			// 
			// tsBtnSolrozoCamManager
			// 
			tsBtnSolrozoCamManager.ButtonStyle = eButtonStyle.ImageAndText;
			tsBtnSolrozoCamManager.Icon = (Icon)resources.GetObject("tsBtnSolrozoCamManager.Icon");
			tsBtnSolrozoCamManager.Name = "tsBtnSolrozoCamManager";
			tsBtnSolrozoCamManager.Text = "Gestionnaire de caméras";
			// 
			// FormSolrozoCamConfiguration
			// 
			ActiveKey2 = false;
			this.DockingExtender = dockingExtender;
			this.HelpId = 238;
			this.Name = "FormSolrozoCamConfiguration";
			PnlRechercheVisible = PnlRechercheStatus.Visible;
			Size = new System.Drawing.Size(1118, 460);
			dockingExtender.GetSpDockProperties(this).ConfigSerializationName = "";
			dockingExtender.GetSpDockProperties(this).DockPanel = null;
			dockingExtender.GetSpDockProperties(this).ImageIndex = -1;
			dockingExtender.GetSpDockProperties(this).StateButton = null;
			Titre = "Configuration SolrozoCam";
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
			((System.ComponentModel.ISupportInitialize)(tsButtonBar)).EndInit();
			pnlRecherche.ResumeLayout(false);
			pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(errorProviderForm)).EndInit();
			gpGeneral.ResumeLayout(false);
			groupPanel1.ResumeLayout(false);
			ResumeLayout(false);
		}

		private IContainer components = null;

		private ElnoRa.SpDockingExtender dockingExtender;

		internal DevComponents.DotNetBar.TabItem tiInformation;

		internal DevComponents.DotNetBar.TabItem tabItem1;

		internal DevComponents.DotNetBar.TabStrip tsGeneral;

		internal DevComponents.DotNetBar.TabItem tabItem2;

		internal DevComponents.DotNetBar.TabItem tiAdministration;

		private DevComponents.DotNetBar.Controls.GroupPanel gpGeneral;

		internal DevComponents.DotNetBar.LabelX lblSizeTemporaryTable;

		internal DevComponents.DotNetBar.LabelX lblStatOld;

		internal DevComponents.DotNetBar.ButtonX btnCheckCnx;

		internal SPTextBox tbPassword;

		private DevComponents.DotNetBar.LabelX lblPassword;

		private DevComponents.DotNetBar.LabelX lblUser;

		internal SPTextBox tbBackupDate;

		internal SPTextBox tbServer;

		internal DevComponents.DotNetBar.Controls.ProgressBarX pgbExpress;

		private DevComponents.DotNetBar.LabelX lblBackupDate;

		private DevComponents.DotNetBar.LabelX lblDatabase;

		private DevComponents.DotNetBar.LabelX lblServer;

		internal SPTextBox tbVersion;

		private DevComponents.DotNetBar.LabelX lblDirectory;

		internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;

		internal DevComponents.DotNetBar.ButtonItem buttonItem1;

		internal DevComponents.DotNetBar.ButtonItem tsBtnSolrozoCamManager;

		internal SpComboBox cbUser;

		internal SpComboBox cbDatabase;
	}
}
