using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using Jalvavel.Logic;
using ZalneBex.Enums;

namespace Jalvavel.Forms.Plm
{
	[DesignTimeVisible(false)]
	public class FormEmployee : FormEmployeeBase
	{
		private IContainer components;

		public DevComponents.DotNetBar.TabItem tiWorkstation;

		public DevComponents.DotNetBar.PanelEx pnlWorkstation;

		public DevComponents.DotNetBar.ElementStyle elementStyle1;

		public System.Windows.Forms.ImageList ilWorkstationTree;

		public DevComponents.AdvTree.NodeConnector nodeConnector2;

		public DevComponents.DotNetBar.ElementStyle elementStyle2;

		public DevComponents.DotNetBar.ButtonX btnRemoveWorkstation;

		public DevComponents.DotNetBar.ButtonX btnAddWorkstation;

		public SpTreeView tvWorkstation;

		public SpTreeView tvSelectedWorkstation;

		public DevComponents.AdvTree.NodeConnector nodeConnector1;

		internal DevComponents.DotNetBar.Controls.GroupPanel gpAuthorization;

		internal DevComponents.DotNetBar.Controls.CheckBoxX chbOperations;

		internal DevComponents.DotNetBar.Controls.CheckBoxX chbFeedback;

		internal DevComponents.DotNetBar.Controls.CheckBoxX chbAlert;

		public FormEmployee()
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
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormEmployee));
			this.tiWorkstation = new DevComponents.DotNetBar.TabItem(this.components);
			this.pnlWorkstation = new DevComponents.DotNetBar.PanelEx();
			this.gpAuthorization = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.chbOperations = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chbFeedback = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.btnRemoveWorkstation = new DevComponents.DotNetBar.ButtonX();
			this.btnAddWorkstation = new DevComponents.DotNetBar.ButtonX();
			this.tvSelectedWorkstation = new SpTreeView();
			this.ilWorkstationTree = new System.Windows.Forms.ImageList(this.components);
			this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
			this.tvWorkstation = new SpTreeView();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.chbAlert = new CheckBoxX();
			((System.ComponentModel.ISupportInitialize)this.tsButtonBar).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.errorProviderForm).BeginInit();
			this.pnlWorkstation.SuspendLayout();
			this.gpAuthorization.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.tvSelectedWorkstation).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.tvWorkstation).BeginInit();
			this.SuspendLayout();
			this.pnlCompany.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlCompany.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlCompany.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlCompany.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlCompany.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.pnlCompany.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlCompany.Style.GradientAngle = 90;
			this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlGeneral.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlGeneral.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlGeneral.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlGeneral.Style.GradientAngle = 90;
			this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
			this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
			this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[]
			{
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1f)
			});
			this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[]
			{
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1f)
			});
			this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[]
			{
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1f)
			});
			this.tsGeneral.SelectedTab = this.tiWorkstation;
			this.tsGeneral.Tabs.Add(this.tiWorkstation);
			this.lblTel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.pnlInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlInfo.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlInfo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlInfo.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlInfo.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.pnlInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlInfo.Style.GradientAngle = 90;
			this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlRecherche.Style.GradientAngle = 90;
			this.pnlPrincipal.Controls.Add(this.pnlWorkstation);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.pnlPrincipal.Controls.SetChildIndex(this.tsGeneral, 0);
			this.pnlPrincipal.Controls.SetChildIndex(this.pnlGeneral, 0);
			this.pnlPrincipal.Controls.SetChildIndex(this.pnlCompany, 0);
			this.pnlPrincipal.Controls.SetChildIndex(this.pnlInfo, 0);
			this.pnlPrincipal.Controls.SetChildIndex(this.pnlWorkstation, 0);
			this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// tiWorkstation
			// 
			this.tiWorkstation.AttachedControl = this.pnlWorkstation;
			this.tiWorkstation.Name = "tiWorkstation";
			this.tiWorkstation.Text = Jalvavel.Forms.Plm.Ressources.FormEmployee.tiWorkstation;
			// 
			// pnlWorkstation
			// 
			this.pnlWorkstation.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlWorkstation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlWorkstation.Controls.Add(this.gpAuthorization);
			this.pnlWorkstation.Controls.Add(this.btnRemoveWorkstation);
			this.pnlWorkstation.Controls.Add(this.btnAddWorkstation);
			this.pnlWorkstation.Controls.Add(this.tvSelectedWorkstation);
			this.pnlWorkstation.Controls.Add(this.tvWorkstation);
			this.pnlWorkstation.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlWorkstation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlWorkstation.Location = new System.Drawing.Point(20, 47);
			this.pnlWorkstation.Name = "pnlWorkstation";
			this.pnlWorkstation.Padding = new System.Windows.Forms.Padding(20);
			this.pnlWorkstation.Size = new System.Drawing.Size(910, 380);
			this.pnlWorkstation.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlWorkstation.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlWorkstation.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlWorkstation.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlWorkstation.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.pnlWorkstation.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlWorkstation.Style.GradientAngle = 90;
			this.pnlWorkstation.TabIndex = 8;
			// 
			// gpAuthorization
			// 
			this.gpAuthorization.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.gpAuthorization.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpAuthorization.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.gpAuthorization.Controls.Add(this.chbAlert);
			this.gpAuthorization.Controls.Add(this.chbOperations);
			this.gpAuthorization.Controls.Add(this.chbFeedback);
			this.gpAuthorization.DisabledBackColor = System.Drawing.Color.Empty;
			this.gpAuthorization.Location = new System.Drawing.Point(579, 40);
			this.gpAuthorization.Name = "gpAuthorization";
			this.gpAuthorization.Size = new System.Drawing.Size(119, 85);
			this.gpAuthorization.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpAuthorization.Style.BackColorGradientAngle = 90;
			this.gpAuthorization.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpAuthorization.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpAuthorization.Style.BorderBottomWidth = 1;
			this.gpAuthorization.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpAuthorization.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpAuthorization.Style.BorderLeftWidth = 1;
			this.gpAuthorization.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpAuthorization.Style.BorderRightWidth = 1;
			this.gpAuthorization.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpAuthorization.Style.BorderTopWidth = 1;
			this.gpAuthorization.Style.CornerDiameter = 4;
			this.gpAuthorization.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpAuthorization.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpAuthorization.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpAuthorization.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpAuthorization.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpAuthorization.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpAuthorization.TabIndex = 4;
			// 
			// chbOperations
			// 
			this.chbOperations.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbOperations.Location = new System.Drawing.Point(3, 27);
			this.chbOperations.Name = "chbOperations";
			this.chbOperations.Size = new System.Drawing.Size(100, 23);
			this.chbOperations.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbOperations.TabIndex = 1;
			this.chbOperations.Text = Jalvavel.Forms.Plm.Ressources.FormEmployee.chbOperationsText;
			// 
			// chbFeedback
			// 
			this.chbFeedback.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbFeedback.Location = new System.Drawing.Point(3, 3);
			this.chbFeedback.Name = "chbFeedback";
			this.chbFeedback.Size = new System.Drawing.Size(100, 23);
			this.chbFeedback.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbFeedback.TabIndex = 0;
			this.chbFeedback.Text = Jalvavel.Forms.Plm.Ressources.FormEmployee.chbFeedbackText;
			//
			// btnRemoveWorkstation
			//
			this.btnRemoveWorkstation.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnRemoveWorkstation.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnRemoveWorkstation.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("Jalvavel.Forms.Plm.Ressources.FormEmployee.btnRemoveWorkstation.Image")));
			this.btnRemoveWorkstation.Location = new System.Drawing.Point(275, 197);
			this.btnRemoveWorkstation.Name = "btnRemoveWorkstation";
			this.btnRemoveWorkstation.Size = new System.Drawing.Size(45, 53);
			this.btnRemoveWorkstation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnRemoveWorkstation.TabIndex = 3;
			//
			// btnAddWorkstation
			//
			this.btnAddWorkstation.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnAddWorkstation.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnAddWorkstation.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("Jalvavel.Forms.Plm.Ressources.FormEmployee.btnAddWorkstation.Image")));
			this.btnAddWorkstation.Location = new System.Drawing.Point(275, 86);
			this.btnAddWorkstation.Name = "btnAddWorkstation";
			this.btnAddWorkstation.Size = new System.Drawing.Size(45, 53);
			this.btnAddWorkstation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnAddWorkstation.TabIndex = 2;
			// 
			// tvSelectedWorkstation
			// 
			this.tvSelectedWorkstation.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.tvSelectedWorkstation.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
			this.tvSelectedWorkstation.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
			this.tvSelectedWorkstation.BackgroundStyle.Class = "TreeBorderKey";
			this.tvSelectedWorkstation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tvSelectedWorkstation.DragDropNodeCopyEnabled = false;
			this.tvSelectedWorkstation.EnableMassageOverlay = false;
			this.tvSelectedWorkstation.EnableWaitAnim = false;
			this.tvSelectedWorkstation.ExpandLineColor = System.Drawing.Color.Black;
			this.tvSelectedWorkstation.ExpandNodeOnDoubleClick = true;
			this.tvSelectedWorkstation.ImageList = this.ilWorkstationTree;
			this.tvSelectedWorkstation.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.tvSelectedWorkstation.Location = new System.Drawing.Point(327, 38);
			this.tvSelectedWorkstation.Menu = null;
			this.tvSelectedWorkstation.MessageOverlay = "";
			this.tvSelectedWorkstation.MultiNodeDragCountVisible = false;
			this.tvSelectedWorkstation.MultiNodeDragDropAllowed = false;
			this.tvSelectedWorkstation.MultiSelect = true;
			this.tvSelectedWorkstation.MultiSelectRule = DevComponents.AdvTree.eMultiSelectRule.AnyNode;
			this.tvSelectedWorkstation.Name = "tvSelectedWorkstation";
			this.tvSelectedWorkstation.NodesConnector = this.nodeConnector2;
			this.tvSelectedWorkstation.NodeStyle = this.elementStyle2;
			this.tvSelectedWorkstation.PathSeparator = ";";
			this.tvSelectedWorkstation.Size = new System.Drawing.Size(243, 289);
			this.tvSelectedWorkstation.Styles.Add(this.elementStyle2);
			this.tvSelectedWorkstation.SuspendExpandChanging = false;
			this.tvSelectedWorkstation.TabIndex = 1;
			this.tvSelectedWorkstation.UnfocusedSelectedNodeTextcolor = null;
			// 
			// ilWorkstationTree
			// 
			this.ilWorkstationTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(componentResourceManager.GetObject("Jalvavel.Forms.Plm.Ressources.FormEmployee.ilWorkstationTreeImageStream")));
			this.ilWorkstationTree.TransparentColor = System.Drawing.Color.Transparent;
			this.ilWorkstationTree.Images.SetKeyName(0, "Jalvavel.Forms.Plm.Ressources.FormEmployee.ilWorkstationTree.Images_SetKeyName(0, _");
			// 
			// nodeConnector2
			// 
			this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle2
			// 
			this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle2.Name = Jalvavel.Forms.Plm.Ressources.FormEmployee.elementStyle2Name;
			this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// tvWorkstation
			// 
			this.tvWorkstation.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.tvWorkstation.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
			this.tvWorkstation.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
			this.tvWorkstation.BackgroundStyle.Class = "TreeBorderKey";
			this.tvWorkstation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tvWorkstation.DragDropNodeCopyEnabled = false;
			this.tvWorkstation.EnableMassageOverlay = false;
			this.tvWorkstation.EnableWaitAnim = false;
			this.tvWorkstation.ExpandLineColor = System.Drawing.Color.Black;
			this.tvWorkstation.ExpandNodeOnDoubleClick = true;
			this.tvWorkstation.ImageList = this.ilWorkstationTree;
			this.tvWorkstation.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.tvWorkstation.Location = new System.Drawing.Point(25, 38);
			this.tvWorkstation.Menu = null;
			this.tvWorkstation.MessageOverlay = "";
			this.tvWorkstation.MultiNodeDragCountVisible = false;
			this.tvWorkstation.MultiNodeDragDropAllowed = false;
			this.tvWorkstation.MultiSelect = true;
			this.tvWorkstation.MultiSelectRule = DevComponents.AdvTree.eMultiSelectRule.AnyNode;
			this.tvWorkstation.Name = "tvWorkstation";
			this.tvWorkstation.NodesConnector = this.nodeConnector1;
			this.tvWorkstation.NodeStyle = this.elementStyle1;
			this.tvWorkstation.PathSeparator = ";";
			this.tvWorkstation.Size = new System.Drawing.Size(242, 289);
			this.tvWorkstation.Styles.Add(this.elementStyle1);
			this.tvWorkstation.SuspendExpandChanging = false;
			this.tvWorkstation.TabIndex = 0;
			this.tvWorkstation.Text = "tvWorkstation";
			this.tvWorkstation.UnfocusedSelectedNodeTextcolor = null;
			// 
			// nodeConnector1
			// 
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle1
			// 
			this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle1.Name = "elementStyle1";
			this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// chbAlert
			// 
			this.chbAlert.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbAlert.Location = new System.Drawing.Point(3, 51);
			this.chbAlert.Name = "chbAlert";
			this.chbAlert.Size = new System.Drawing.Size(100, 23);
			this.chbAlert.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbAlert.TabIndex = 2;
			this.chbAlert.Text = "checkBoxX1";
			// 
			// FormEmployee
			// 
			this.Name = "FormEmployee";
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
			((System.ComponentModel.ISupportInitialize)this.tsButtonBar).EndInit();
			this.pnlRecherche.ResumeLayout(false);
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.errorProviderForm).EndInit();
			this.pnlWorkstation.ResumeLayout(false);
			this.gpAuthorization.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.tvSelectedWorkstation).EndInit();
			((System.ComponentModel.ISupportInitialize)this.tvWorkstation).EndInit();
			this.ResumeLayout(false);
		}
	}
}
