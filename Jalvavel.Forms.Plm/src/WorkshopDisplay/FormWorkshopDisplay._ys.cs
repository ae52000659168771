/*
 * Lays out a form on top of FormStandard: a text box bound to a configuration row, a list of
 * values, a list of current values with up and down buttons, add and remove buttons between them,
 * and a details panel. All setup happens in InitializeComponent, which the constructor calls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.WorkshopDisplay
{
	/// <summary>
	/// Form for naming a workshop display configuration and ordering the values it shows; controls
	/// are built in InitializeComponent and only laid out here, with no event handlers attached.
	/// </summary>
	[DesignTimeVisible(false)]
	public class FormWorkshopDisplay : FormStandard
	{
		public FormWorkshopDisplay()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			// components is null if InitializeComponent never ran, so the check avoids disposing a
			// missing container.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			// The base dispose must still run when disposing is false.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each BeginInit or SuspendLayout here is paired with an EndInit or ResumeLayout at the
		/// end. Every SetChildIndex call moves its control to index 0, so pnlPrincipal, set last,
		/// ends frontmost.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormWorkshopDisplay));
			this.btnUp = new ButtonItem();
			this.btnDown = new ButtonItem();
			this.pnlWorkshop = new PanelEx();
			this.lblConf = new LabelX();
			this.txtConf = new TextBoxX();
			this.bsConf = new BindingSource(this.components);
			this.sdValues = new SelectedDetails();
			this.pnlValues = new PanelEx();
			this.lvValues = new ListViewEx();
			this.ValuesName = new ColumnHeader();
			this.pnlCurrentValues = new PanelEx();
			this.pnlCurrentValuesList = new PanelEx();
			this.lvCurrentValues = new ListViewEx();
			this.CurrentValuesName = new ColumnHeader();
			this.Temps = new ColumnHeader();
			this.Proprietes = new ColumnHeader();
			this.Commentaire = new ColumnHeader();
			this.bar1 = new Bar();
			this.itemContainerButtons = new ItemContainer();
			this.btnRemoveValues = new ButtonX();
			this.btnAddValues = new ButtonX();
			((ISupportInitialize)this.tsButtonBar).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((ISupportInitialize)this.errorProviderForm).BeginInit();
			this.pnlWorkshop.SuspendLayout();
			((ISupportInitialize)this.bsConf).BeginInit();
			this.pnlValues.SuspendLayout();
			this.pnlCurrentValues.SuspendLayout();
			this.pnlCurrentValuesList.SuspendLayout();
			((ISupportInitialize)this.bar1).BeginInit();
			base.SuspendLayout();
			this.tsButtonBar.Size = new Size(1358, 43);
			this.pnlRecherche.Size = new Size(1358, 30);
			this.pnlRecherche.Style.Alignment = StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlRecherche.Style.Border = eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.BorderSide = (eBorderSide.Left | eBorderSide.Top | eBorderSide.Bottom);
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlRecherche.Style.GradientAngle = 90;
			this.pnlPrincipal.Controls.Add(this.pnlWorkshop);
			this.pnlPrincipal.Padding = new Padding(20);
			this.pnlPrincipal.Size = new Size(1358, 509);
			this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = (eBorderSide.Left | eBorderSide.Top | eBorderSide.Bottom);
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			base.lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
			base.lblCle0.Text = aps.aicm(142639);
			base.lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
			base.lblCle1.Text = aps.aicm(143030);
			this.ecCle1.AutoCreation = true;
			this.ecCle1.Champ = aps.aicm(142647);
			this.ecCle1.ChampCle = aps.aicm(142655);
			this.ecCle1.MaxLength = 15;
			this.ecCle1.ModeRequete = true;
			this.ecCle1.Table = aps.aicm(142603);
			this.ecCle1.Titre = aps.aicm(143030);
			base.dockSiteTop.Size = new Size(1358, 0);
			base.dockSiteBottom.Location = new Point(0, 582);
			base.dockSiteBottom.Size = new Size(1358, 0);
			base.dockSiteLeft.Size = new Size(0, 582);
			base.dockSiteRight.Location = new Point(1358, 0);
			base.dockSiteRight.Size = new Size(0, 582);
			base.toolBarDockSiteLeft.Size = new Size(0, 582);
			base.toolBarDockSiteRight.Location = new Point(1358, 0);
			base.toolBarDockSiteRight.Size = new Size(0, 582);
			base.toolBarDockSiteTop.Size = new Size(1358, 0);
			base.toolBarDockSiteBottom.Location = new Point(0, 582);
			base.toolBarDockSiteBottom.Size = new Size(1358, 0);
			this.ecCle0.Champ = aps.aicm(142024);
			this.ecCle0.ChampCle = aps.aicm(141585);
			this.ecCle0.Table = aps.aicm(141679);
			this.ecCle0.Titre = aps.aicm(142639);
			this.btnUp.Icon = (Icon)componentResourceManager.GetObject("btnUp.Icon");
			this.btnUp.Name = "btnUp";
			this.btnDown.Icon = (Icon)componentResourceManager.GetObject("btnDown.Icon");
			this.btnDown.Name = "btnDown";
			this.pnlWorkshop.AutoScroll = true;
			this.pnlWorkshop.AutoScrollMargin = new Size(10, 10);
			this.pnlWorkshop.CanvasColor = SystemColors.Control;
			this.pnlWorkshop.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.pnlWorkshop.Controls.Add(this.lblConf);
			this.pnlWorkshop.Controls.Add(this.txtConf);
			this.pnlWorkshop.Controls.Add(this.sdValues);
			this.pnlWorkshop.Controls.Add(this.pnlValues);
			this.pnlWorkshop.Controls.Add(this.pnlCurrentValues);
			this.pnlWorkshop.Controls.Add(this.btnRemoveValues);
			this.pnlWorkshop.Controls.Add(this.btnAddValues);
			this.pnlWorkshop.DisabledBackColor = Color.Empty;
			this.pnlWorkshop.Dock = DockStyle.Fill;
			this.pnlWorkshop.Location = new Point(20, 20);
			this.pnlWorkshop.Name = "pnlWorkshop";
			this.pnlWorkshop.Size = new Size(1318, 469);
			this.pnlWorkshop.Style.Alignment = StringAlignment.Center;
			this.pnlWorkshop.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlWorkshop.Style.Border = eBorderType.SingleLine;
			this.pnlWorkshop.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlWorkshop.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlWorkshop.Style.GradientAngle = 90;
			this.pnlWorkshop.TabIndex = 10;
			this.lblConf.AccessibleRole = AccessibleRole.StaticText;
			this.lblConf.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblConf.Location = new Point(21, 12);
			this.lblConf.Name = "lblConf";
			this.lblConf.Size = new Size(93, 20);
			this.lblConf.TabIndex = 47;
			this.lblConf.Text = aps.aicm(143030);
			this.lblConf.UseWaitCursor = false;
			this.txtConf.BackColor = Color.White;
			this.txtConf.Border.Class = aps.aicm(142980);
			this.txtConf.Border.CornerType = eCornerType.Square;
			this.txtConf.CharacterCasing = CharacterCasing.Upper;
			this.txtConf.DataBindings.Add(new Binding(aps.aicm(142050), this.bsConf, aps.aicm(142647), true, DataSourceUpdateMode.OnPropertyChanged));
			this.txtConf.DisabledBackColor = Color.White;
			this.txtConf.ForeColor = Color.Black;
			this.txtConf.Location = new Point(120, 12);
			this.txtConf.MaxLength = 15;
			this.txtConf.Name = aps.aicm(142066);
			this.txtConf.PreventEnterBeep = true;
			this.txtConf.Size = new Size(140, 20);
			this.txtConf.TabIndex = 46;
			this.bsConf.DataSource = typeof(NormeLin.Plm.WorkshopDisplay.WorkshopDisplay_Row);
			this.sdValues.CpyId = 0;
			this.sdValues.DrawingStatus = false;
			this.sdValues.Item = null;
			this.sdValues.Location = new Point(960, 46);
			this.sdValues.Name = aps.aicm(142931);
			this.sdValues.Size = new Size(230, 364);
			this.sdValues.TabIndex = 39;
			this.pnlValues.CanvasColor = SystemColors.Control;
			this.pnlValues.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.pnlValues.Controls.Add(this.lvValues);
			this.pnlValues.DisabledBackColor = Color.Empty;
			this.pnlValues.Location = new Point(20, 45);
			this.pnlValues.Name = aps.aicm(143012);
			this.pnlValues.Padding = new Padding(1);
			this.pnlValues.Size = new Size(240, 365);
			this.pnlValues.Style.Alignment = StringAlignment.Center;
			this.pnlValues.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlValues.Style.Border = eBorderType.SingleLine;
			this.pnlValues.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlValues.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlValues.Style.GradientAngle = 90;
			this.pnlValues.TabIndex = 25;
			this.lvValues.AllowDrop = true;
			this.lvValues.BackColor = Color.White;
			this.lvValues.Border.Class = aps.aicm(143047);
			this.lvValues.Border.CornerType = eCornerType.Square;
			this.lvValues.Columns.AddRange(new ColumnHeader[]
			{
				this.ValuesName
			});
			this.lvValues.DisabledBackColor = Color.Empty;
			this.lvValues.Dock = DockStyle.Fill;
			this.lvValues.ForeColor = Color.Black;
			this.lvValues.FullRowSelect = true;
			this.lvValues.HideSelection = false;
			this.lvValues.Location = new Point(1, 1);
			this.lvValues.Name = aps.aicm(141654);
			this.lvValues.ShowItemToolTips = false;
			this.lvValues.Size = new Size(238, 363);
			this.lvValues.TabIndex = 19;
			this.lvValues.TileSize = new Size(316, 20);
			this.lvValues.UseCompatibleStateImageBehavior = false;
			this.lvValues.View = View.Details;
			this.ValuesName.Text = aps.aicm(141730);
			this.ValuesName.Width = 200;
			this.pnlCurrentValues.CanvasColor = SystemColors.Control;
			this.pnlCurrentValues.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.pnlCurrentValues.Controls.Add(this.pnlCurrentValuesList);
			this.pnlCurrentValues.Controls.Add(this.bar1);
			this.pnlCurrentValues.DisabledBackColor = Color.Empty;
			this.pnlCurrentValues.Location = new Point(345, 45);
			this.pnlCurrentValues.Name = aps.aicm(145354);
			this.pnlCurrentValues.Size = new Size(590, 365);
			this.pnlCurrentValues.Style.Alignment = StringAlignment.Center;
			this.pnlCurrentValues.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlCurrentValues.Style.Border = eBorderType.SingleLine;
			this.pnlCurrentValues.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlCurrentValues.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlCurrentValues.Style.GradientAngle = 90;
			this.pnlCurrentValues.TabIndex = 24;
			this.pnlCurrentValues.Text = aps.aicm(142289);
			this.pnlCurrentValuesList.CanvasColor = SystemColors.Control;
			this.pnlCurrentValuesList.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.pnlCurrentValuesList.Controls.Add(this.lvCurrentValues);
			this.pnlCurrentValuesList.DisabledBackColor = Color.Empty;
			this.pnlCurrentValuesList.Dock = DockStyle.Fill;
			this.pnlCurrentValuesList.Location = new Point(0, 0);
			this.pnlCurrentValuesList.Name = aps.aicm(141857);
			this.pnlCurrentValuesList.Padding = new Padding(1);
			this.pnlCurrentValuesList.Size = new Size(559, 365);
			this.pnlCurrentValuesList.Style.Alignment = StringAlignment.Center;
			this.pnlCurrentValuesList.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlCurrentValuesList.Style.Border = eBorderType.SingleLine;
			this.pnlCurrentValuesList.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlCurrentValuesList.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlCurrentValuesList.Style.GradientAngle = 90;
			this.pnlCurrentValuesList.TabIndex = 25;
			this.pnlCurrentValuesList.Text = aps.aicm(143062);
			this.lvCurrentValues.AllowDrop = true;
			this.lvCurrentValues.BackColor = Color.White;
			this.lvCurrentValues.Border.Class = aps.aicm(143047);
			this.lvCurrentValues.Border.CornerType = eCornerType.Square;
			this.lvCurrentValues.Columns.AddRange(new ColumnHeader[]
			{
				this.CurrentValuesName,
				this.Temps,
				this.Proprietes,
				this.Commentaire
			});
			this.lvCurrentValues.DisabledBackColor = Color.Empty;
			this.lvCurrentValues.Dock = DockStyle.Fill;
			this.lvCurrentValues.ForeColor = Color.Black;
			this.lvCurrentValues.FullRowSelect = true;
			this.lvCurrentValues.HideSelection = false;
			this.lvCurrentValues.Location = new Point(1, 1);
			this.lvCurrentValues.Name = aps.aicm(143071);
			this.lvCurrentValues.ShowItemToolTips = false;
			this.lvCurrentValues.Size = new Size(557, 363);
			this.lvCurrentValues.TabIndex = 22;
			this.lvCurrentValues.TileSize = new Size(316, 20);
			this.lvCurrentValues.UseCompatibleStateImageBehavior = false;
			this.lvCurrentValues.View = View.Details;
			this.CurrentValuesName.Text = aps.aicm(144900);
			this.CurrentValuesName.Width = 185;
			this.Temps.Text = aps.aicm(145084);
			this.Proprietes.Text = aps.aicm(145036);
			this.Proprietes.Width = 160;
			this.Commentaire.Text = aps.aicm(145132);
			this.Commentaire.Width = 150;
			this.bar1.AntiAlias = true;
			this.bar1.BackColor = Color.Transparent;
			this.bar1.Dock = DockStyle.Right;
			this.bar1.DockOrientation = eOrientation.Vertical;
			this.bar1.Font = new Font(aps.aicm(145102), 9f);
			this.bar1.IsMaximized = false;
			this.bar1.Items.AddRange(new BaseItem[]
			{
				this.itemContainerButtons
			});
			this.bar1.ItemSpacing = 20;
			this.bar1.Location = new Point(559, 0);
			this.bar1.Name = aps.aicm(141878);
			this.bar1.PaddingBottom = 2;
			this.bar1.PaddingRight = 2;
			this.bar1.PaddingTop = 2;
			this.bar1.Size = new Size(31, 365);
			this.bar1.Stretch = true;
			this.bar1.Style = eDotNetBarStyle.StyleManagerControlled;
			this.bar1.TabIndex = 20;
			this.bar1.TabStop = false;
			this.bar1.Text = aps.aicm(141878);
			this.itemContainerButtons.BackgroundStyle.CornerType = eCornerType.Square;
			this.itemContainerButtons.BeginGroup = true;
			this.itemContainerButtons.LayoutOrientation = eOrientation.Vertical;
			this.itemContainerButtons.Name = aps.aicm(142994);
			this.itemContainerButtons.SubItems.AddRange(new BaseItem[]
			{
				this.btnUp,
				this.btnDown
			});
			this.itemContainerButtons.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.itemContainerButtons.TitleStyle.CornerType = eCornerType.Square;
			this.btnRemoveValues.AccessibleRole = AccessibleRole.PushButton;
			this.btnRemoveValues.BackgroundImageLayout = ImageLayout.Zoom;
			this.btnRemoveValues.ColorTable = eButtonColor.OrangeWithBackground;
			this.btnRemoveValues.Image = (Image)componentResourceManager.GetObject("btnRemoveValues.Image");
			this.btnRemoveValues.Location = new Point(280, 226);
			this.btnRemoveValues.Name = aps.aicm(143073);
			this.btnRemoveValues.Size = new Size(45, 45);
			this.btnRemoveValues.TabIndex = 21;
			this.btnRemoveValues.TabStop = false;
			this.btnAddValues.AccessibleRole = AccessibleRole.PushButton;
			this.btnAddValues.BackgroundImageLayout = ImageLayout.Zoom;
			this.btnAddValues.ColorTable = eButtonColor.OrangeWithBackground;
			this.btnAddValues.Image = (Image)componentResourceManager.GetObject("btnAddValues.Image");
			this.btnAddValues.Location = new Point(280, 145);
			this.btnAddValues.Name = aps.aicm(141703);
			this.btnAddValues.Size = new Size(45, 45);
			this.btnAddValues.TabIndex = 20;
			this.btnAddValues.TabStop = false;
			base.LabelKey1 = aps.aicm(142639);
			base.LabelKey2 = aps.aicm(143030);
			this.MinimumSize = new Size(730, 510);
			base.Name = "FormWorkshopDisplay";
			base.Size = new Size(1358, 582);
			base.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
			base.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
			base.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
			base.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
			base.Controls.SetChildIndex(this.dockSiteRight, 0);
			base.Controls.SetChildIndex(this.dockSiteLeft, 0);
			base.Controls.SetChildIndex(this.dockSiteBottom, 0);
			base.Controls.SetChildIndex(this.dockSiteTop, 0);
			base.Controls.SetChildIndex(this.tsButtonBar, 0);
			base.Controls.SetChildIndex(this.pnlRecherche, 0);
			base.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((ISupportInitialize)this.tsButtonBar).EndInit();
			this.pnlRecherche.ResumeLayout(false);
			this.pnlPrincipal.ResumeLayout(false);
			((ISupportInitialize)this.errorProviderForm).EndInit();
			this.pnlWorkshop.ResumeLayout(false);
			((ISupportInitialize)this.bsConf).EndInit();
			this.pnlValues.ResumeLayout(false);
			this.pnlCurrentValues.ResumeLayout(false);
			this.pnlCurrentValuesList.ResumeLayout(false);
			((ISupportInitialize)this.bar1).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Created in InitializeComponent; it owns bsConf, so Dispose releases both.
		/// </summary>
		private IContainer components;

		internal ButtonItem btnUp;

		internal ButtonItem btnDown;

		internal PanelEx pnlWorkshop;

		private PanelEx pnlValues;

		internal ListViewEx lvValues;

		internal ColumnHeader ValuesName;

		private PanelEx pnlCurrentValues;

		private PanelEx pnlCurrentValuesList;

		internal ListViewEx lvCurrentValues;

		internal ColumnHeader CurrentValuesName;

		private Bar bar1;

		private ItemContainer itemContainerButtons;

		internal ButtonX btnRemoveValues;

		internal ButtonX btnAddValues;

		internal SelectedDetails sdValues;

		internal LabelX lblConf;

		/// <summary>
		/// Uppercased and capped at 15 characters, the same limit as ecCle1, and it writes back
		/// through bsConf on each change.
		/// </summary>
		private TextBoxX txtConf;

		/// <summary>
		/// Bound to WorkshopDisplay_Row as a type, so txtConf has no data until a row is supplied.
		/// </summary>
		internal BindingSource bsConf;

		internal ColumnHeader Temps;

		internal ColumnHeader Proprietes;

		internal ColumnHeader Commentaire;
	}
}
