/*
 * Builds a WinForms editor screen on FormStandard for one Gadget_Row, laid out as four tabs whose
 * panels all fill the same area. The tab strip shows only the panel attached to the selected tab,
 * starting on the general tab. On that tab the name, type and category fields are bound to the row
 * and update it on every property change. The other three tabs each pair a list of available
 * entries with a list of current entries, with add and remove buttons between them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base.TradCombos;
using ValvoNia.UI;
using NormeLin.Plm;
using NormeLin.Plm.Analysis.Gadget;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Analysis
{
	[DesignTimeVisible(false)]
	public sealed class FormGadget : FormStandard
	{
		private IContainer components;

		/// <summary>
		/// Its DataSource is only the Gadget_Row type, so bound fields stay empty until a real row
		/// is assigned.
		/// </summary>
		internal BindingSource gadgetRowBindingSource;

		internal global::DevComponents.DotNetBar.Controls.GroupPanel gpGeneral;

		internal LabelX lblGadNam;

		internal LabelX lblGadTyp;

		internal LabelX lblGadCat;

		internal ElnoRa.SPTextBox tbGadCat;

		internal TabStrip tabStrip1;

		internal TabItem tiGadget;

		internal TabItem tiFiltre;

		internal ElnoRa.SPTextBox tbGadNam;

		internal global::DevComponents.DotNetBar.Controls.ListViewEx lvCurrentFilter;

		internal ButtonX btnRemoveFilter;

		internal ButtonX btnAddFilter;

		internal global::DevComponents.DotNetBar.Controls.ListViewEx lvFiltrePossible;

		internal ColumnHeader NameCurrentFilter;

		internal ColumnHeader NomFiltrePossible;

		internal global::DevComponents.DotNetBar.Controls.ListViewEx lvCurrentValues;

		internal ColumnHeader CurrentValuesName;

		internal ButtonX btnRemoveValues;

		internal ButtonX btnAddValues;

		internal global::DevComponents.DotNetBar.Controls.ListViewEx lvValues;

		internal ColumnHeader ValuesName;

		internal PanelEx pnlFilter;

		internal PanelEx pnlValeur;

		internal TabItem tiValues;

		internal ElnoRa.SpComboBox cbGadTyp;

		/// <summary>
		/// Item source for the type combo box; the chosen value is written back to the row through
		/// the binding.
		/// </summary>
		internal BindingSource gadgetTypeCollectionBindingSource;

		internal PanelEx pnlRegroup;

		internal global::DevComponents.DotNetBar.Controls.ListViewEx lvCurrentRegroup;

		internal ColumnHeader columnHeader1;

		internal ButtonX btnRemoveRegroup;

		internal ButtonX btnAddRegroup;

		internal global::DevComponents.DotNetBar.Controls.ListViewEx lvRegroup;

		internal ColumnHeader columnHeader2;

		internal TabItem tiRegroup;

		private Bar bar1;

		private PanelEx panelCurrentValues;

		private ItemContainer itemContainer1;

		/// <summary>
		/// Sits with btnDown in the vertical bar docked beside the current values list.
		/// </summary>
		internal ButtonItem btnUp;

		internal ButtonItem btnDown;

		private PanelEx panelCurrentValuesList;

		private PanelEx panelCurrentRegroup;

		private PanelEx panelRegroup;

		private PanelEx panelValues;

		private PanelEx panelCurrentFilter;

		private PanelEx panelFiltrePossible;

		private PanelEx panelGadget;

		internal global::DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;

		internal PictureBox pbType;

		internal ElnoRa.SpComboBox cbComparison;

		internal LabelX lblComparison;

		internal BindingSource gadgetComparisonCollectionBindingSource;

		public FormGadget()
		{
			// Every control field stays null until this runs.
			this.InitializeComponent();
		}

		/// <summary>
		/// Disposing components also releases the binding sources and tab items created with it.
		/// </summary>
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

		/// <summary>
		/// Layout is suspended on every container and each BeginInit is opened before any property
		/// is set, then all are resumed and closed in the same order.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormGadget));
			this.gadgetRowBindingSource = new BindingSource(this.components);
			this.gadgetTypeCollectionBindingSource = new BindingSource(this.components);
			this.gpGeneral = new global::DevComponents.DotNetBar.Controls.GroupPanel();
			this.cbGadTyp = new ElnoRa.SpComboBox();
			this.tbGadCat = new ElnoRa.SPTextBox();
			this.lblGadCat = new LabelX();
			this.lblGadTyp = new LabelX();
			this.lblGadNam = new LabelX();
			this.tbGadNam = new ElnoRa.SPTextBox();
			this.tabStrip1 = new TabStrip();
			this.tiFiltre = new TabItem(this.components);
			this.pnlFilter = new PanelEx();
			this.cbComparison = new ElnoRa.SpComboBox();
			this.gadgetComparisonCollectionBindingSource = new BindingSource(this.components);
			this.lblComparison = new LabelX();
			this.panelCurrentFilter = new PanelEx();
			this.lvCurrentFilter = new global::DevComponents.DotNetBar.Controls.ListViewEx();
			this.NameCurrentFilter = new ColumnHeader();
			this.panelFiltrePossible = new PanelEx();
			this.lvFiltrePossible = new global::DevComponents.DotNetBar.Controls.ListViewEx();
			this.NomFiltrePossible = new ColumnHeader();
			this.btnRemoveFilter = new ButtonX();
			this.btnAddFilter = new ButtonX();
			this.tiGadget = new TabItem(this.components);
			this.panelGadget = new PanelEx();
			this.groupPanel2 = new global::DevComponents.DotNetBar.Controls.GroupPanel();
			this.pbType = new PictureBox();
			this.tiValues = new TabItem(this.components);
			this.pnlValeur = new PanelEx();
			this.panelValues = new PanelEx();
			this.lvValues = new global::DevComponents.DotNetBar.Controls.ListViewEx();
			this.ValuesName = new ColumnHeader();
			this.panelCurrentValues = new PanelEx();
			this.panelCurrentValuesList = new PanelEx();
			this.lvCurrentValues = new global::DevComponents.DotNetBar.Controls.ListViewEx();
			this.CurrentValuesName = new ColumnHeader();
			this.bar1 = new Bar();
			this.itemContainer1 = new ItemContainer();
			this.btnUp = new ButtonItem();
			this.btnDown = new ButtonItem();
			this.btnRemoveValues = new ButtonX();
			this.btnAddValues = new ButtonX();
			this.tiRegroup = new TabItem(this.components);
			this.pnlRegroup = new PanelEx();
			this.panelCurrentRegroup = new PanelEx();
			this.lvCurrentRegroup = new global::DevComponents.DotNetBar.Controls.ListViewEx();
			this.columnHeader1 = new ColumnHeader();
			this.panelRegroup = new PanelEx();
			this.lvRegroup = new global::DevComponents.DotNetBar.Controls.ListViewEx();
			this.columnHeader2 = new ColumnHeader();
			this.btnRemoveRegroup = new ButtonX();
			this.btnAddRegroup = new ButtonX();
			((ISupportInitialize)this.tsButtonBar).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((ISupportInitialize)this.errorProviderForm).BeginInit();
			((ISupportInitialize)this.gadgetRowBindingSource).BeginInit();
			((ISupportInitialize)this.gadgetTypeCollectionBindingSource).BeginInit();
			this.gpGeneral.SuspendLayout();
			this.pnlFilter.SuspendLayout();
			((ISupportInitialize)this.gadgetComparisonCollectionBindingSource).BeginInit();
			this.panelCurrentFilter.SuspendLayout();
			this.panelFiltrePossible.SuspendLayout();
			this.panelGadget.SuspendLayout();
			this.groupPanel2.SuspendLayout();
			((ISupportInitialize)this.pbType).BeginInit();
			this.pnlValeur.SuspendLayout();
			this.panelValues.SuspendLayout();
			this.panelCurrentValues.SuspendLayout();
			this.panelCurrentValuesList.SuspendLayout();
			((ISupportInitialize)this.bar1).BeginInit();
			this.pnlRegroup.SuspendLayout();
			this.panelCurrentRegroup.SuspendLayout();
			this.panelRegroup.SuspendLayout();
			base.SuspendLayout();
			this.tsButtonBar.Size = new Size(741, 43);
			this.pnlRecherche.Size = new Size(741, 30);
			this.pnlRecherche.Style.Alignment = StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlRecherche.Style.Border = eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.BorderSide = (eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom);
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlRecherche.Style.GradientAngle = 90;
			this.pnlPrincipal.Controls.Add(this.pnlRegroup);
			this.pnlPrincipal.Controls.Add(this.pnlFilter);
			this.pnlPrincipal.Controls.Add(this.pnlValeur);
			this.pnlPrincipal.Controls.Add(this.panelGadget);
			this.pnlPrincipal.Controls.Add(this.tabStrip1);
			this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
			this.pnlPrincipal.Size = new Size(741, 504);
			this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = (eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom);
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblCle0.Text = StringTable.Get(516666);
			this.lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
			this.dockSiteTop.Size = new Size(741, 0);
			this.dockSiteBottom.Location = new Point(0, 577);
			this.dockSiteBottom.Size = new Size(741, 0);
			this.dockSiteLeft.Size = new Size(0, 577);
			this.dockSiteRight.Location = new Point(741, 0);
			this.dockSiteRight.Size = new Size(0, 577);
			this.toolBarDockSiteLeft.Size = new Size(0, 577);
			this.toolBarDockSiteRight.Location = new Point(741, 0);
			this.toolBarDockSiteRight.Size = new Size(0, 577);
			this.toolBarDockSiteTop.Size = new Size(741, 0);
			this.toolBarDockSiteBottom.Location = new Point(0, 577);
			this.toolBarDockSiteBottom.Size = new Size(741, 0);
			this.ecCle0.AutoCreation = true;
			this.ecCle0.Champ = StringTable.Get(517337);
			this.ecCle0.ChampCle = StringTable.Get(519853);
			this.ecCle0.Table = StringTable.Get(519763);
			this.ecCle0.Titre = StringTable.Get(516666);
			this.gadgetRowBindingSource.DataSource = typeof(Gadget_Row);
			this.gadgetTypeCollectionBindingSource.DataSource = typeof(GadgetTypeCollection);
			this.gpGeneral.BackColor = Color.FromArgb(255, 255, 255);
			this.gpGeneral.CanvasColor = SystemColors.Control;
			this.gpGeneral.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.gpGeneral.Controls.Add(this.cbGadTyp);
			this.gpGeneral.Controls.Add(this.tbGadCat);
			this.gpGeneral.Controls.Add(this.lblGadCat);
			this.gpGeneral.Controls.Add(this.lblGadTyp);
			this.gpGeneral.Controls.Add(this.lblGadNam);
			this.gpGeneral.Controls.Add(this.tbGadNam);
			this.gpGeneral.DisabledBackColor = Color.Empty;
			this.gpGeneral.Location = new Point(20, 20);
			this.gpGeneral.Name = StringTable.Get(518730);
			this.gpGeneral.Size = new Size(330, 122);
			this.gpGeneral.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.gpGeneral.Style.BackColorGradientAngle = 90;
			this.gpGeneral.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.gpGeneral.Style.BorderBottom = eStyleBorderType.Solid;
			this.gpGeneral.Style.BorderBottomWidth = 1;
			this.gpGeneral.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.gpGeneral.Style.BorderLeft = eStyleBorderType.Solid;
			this.gpGeneral.Style.BorderLeftWidth = 1;
			this.gpGeneral.Style.BorderRight = eStyleBorderType.Solid;
			this.gpGeneral.Style.BorderRightWidth = 1;
			this.gpGeneral.Style.BorderTop = eStyleBorderType.Solid;
			this.gpGeneral.Style.BorderTopWidth = 1;
			this.gpGeneral.Style.CornerDiameter = 4;
			this.gpGeneral.Style.CornerType = eCornerType.Rounded;
			this.gpGeneral.Style.TextAlignment = eStyleTextAlignment.Center;
			this.gpGeneral.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.gpGeneral.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.gpGeneral.StyleMouseDown.CornerType = eCornerType.Square;
			this.gpGeneral.StyleMouseOver.CornerType = eCornerType.Square;
			this.gpGeneral.TabIndex = 0;
			this.cbGadTyp.DataBindings.Add(new Binding(StringTable.Get(521762), this.gadgetRowBindingSource, StringTable.Get(521916), true, DataSourceUpdateMode.OnPropertyChanged));
			this.cbGadTyp.DataSource = this.gadgetTypeCollectionBindingSource;
			this.cbGadTyp.DisplayMember = StringTable.Get(521728);
			this.cbGadTyp.DrawMode = DrawMode.OwnerDrawFixed;
			this.cbGadTyp.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbGadTyp.ForeColor = Color.Black;
			this.cbGadTyp.FormattingEnabled = true;
			this.cbGadTyp.ItemHeight = 14;
			this.cbGadTyp.Location = new Point(122, 47);
			this.cbGadTyp.Name = StringTable.Get(521426);
			this.cbGadTyp.Size = new Size(172, 20);
			this.cbGadTyp.Style = eDotNetBarStyle.StyleManagerControlled;
			this.cbGadTyp.TabIndex = 1;
			this.cbGadTyp.ValueMember = StringTable.Get(521012);
			this.tbGadCat.Border.Class = StringTable.Get(517318);
			this.tbGadCat.Border.CornerType = eCornerType.Square;
			this.tbGadCat.CharacterCasing = CharacterCasing.Upper;
			this.tbGadCat.DataBindings.Add(new Binding(StringTable.Get(517332), this.gadgetRowBindingSource, StringTable.Get(521018), true, DataSourceUpdateMode.OnPropertyChanged));
			this.tbGadCat.DisabledBackColor = Color.White;
			this.tbGadCat.FocusHighlightColor = SystemColors.Window;
			this.tbGadCat.FocusHighlightEnabled = true;
			this.tbGadCat.Font = new Font(StringTable.Get(514669), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.tbGadCat.Location = new Point(122, 78);
			this.tbGadCat.Name = StringTable.Get(520962);
			this.tbGadCat.Size = new Size(172, 20);
			this.tbGadCat.TabIndex = 2;
			this.lblGadCat.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblGadCat.Location = new Point(18, 77);
			this.lblGadCat.Name = StringTable.Get(517641);
			this.lblGadCat.Size = new Size(98, 19);
			this.lblGadCat.TabIndex = 5;
			this.lblGadCat.Text = StringTable.Get(517656);
			this.lblGadTyp.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblGadTyp.Location = new Point(18, 49);
			this.lblGadTyp.Name = StringTable.Get(517353);
			this.lblGadTyp.Size = new Size(98, 19);
			this.lblGadTyp.TabIndex = 3;
			this.lblGadTyp.Text = StringTable.Get(517363);
			this.lblGadNam.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblGadNam.Location = new Point(18, 16);
			this.lblGadNam.Name = StringTable.Get(517368);
			this.lblGadNam.Size = new Size(98, 19);
			this.lblGadNam.TabIndex = 1;
			this.lblGadNam.Text = StringTable.Get(517314);
			this.tbGadNam.Border.Class = StringTable.Get(517318);
			this.tbGadNam.Border.CornerType = eCornerType.Square;
			this.tbGadNam.CharacterCasing = CharacterCasing.Upper;
			this.tbGadNam.DataBindings.Add(new Binding(StringTable.Get(517332), this.gadgetRowBindingSource, StringTable.Get(517337), true, DataSourceUpdateMode.OnPropertyChanged));
			this.tbGadNam.DisabledBackColor = Color.White;
			this.tbGadNam.FocusHighlightColor = SystemColors.Window;
			this.tbGadNam.FocusHighlightEnabled = true;
			this.tbGadNam.Font = new Font(StringTable.Get(514669), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.tbGadNam.Location = new Point(122, 16);
			this.tbGadNam.Name = StringTable.Get(516897);
			this.tbGadNam.Size = new Size(172, 20);
			this.tbGadNam.TabIndex = 0;
			this.tabStrip1.AutoSelectAttachedControl = true;
			this.tabStrip1.CanReorderTabs = false;
			this.tabStrip1.CausesValidation = false;
			this.tabStrip1.CloseButtonVisible = false;
			this.tabStrip1.ColorScheme.TabBackground = Color.Transparent;
			this.tabStrip1.ColorScheme.TabBackground2 = Color.Transparent;
			this.tabStrip1.ColorScheme.TabItemBackgroundColorBlend.AddRange(new BackgroundColorBlend[]
			{
				new BackgroundColorBlend(Color.FromArgb(215, 230, 249), 0f),
				new BackgroundColorBlend(Color.FromArgb(199, 220, 248), 0.45f),
				new BackgroundColorBlend(Color.FromArgb(179, 208, 245), 0.45f),
				new BackgroundColorBlend(Color.FromArgb(215, 229, 247), 1f)
			});
			this.tabStrip1.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new BackgroundColorBlend[]
			{
				new BackgroundColorBlend(Color.FromArgb(255, 253, 235), 0f),
				new BackgroundColorBlend(Color.FromArgb(255, 236, 168), 0.45f),
				new BackgroundColorBlend(Color.FromArgb(255, 218, 89), 0.45f),
				new BackgroundColorBlend(Color.FromArgb(255, 230, 141), 1f)
			});
			this.tabStrip1.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new BackgroundColorBlend[]
			{
				new BackgroundColorBlend(Color.White, 0f),
				new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45f),
				new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45f),
				new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 1f)
			});
			this.tabStrip1.Cursor = Cursors.Default;
			this.tabStrip1.Dock = DockStyle.Top;
			this.tabStrip1.ForeColor = Color.Black;
			this.tabStrip1.Location = new Point(20, 20);
			this.tabStrip1.Name = StringTable.Get(518010);
			this.tabStrip1.SelectedTab = this.tiGadget;
			this.tabStrip1.SelectedTabFont = new Font(StringTable.Get(514669), 8.25f, FontStyle.Bold);
			this.tabStrip1.Size = new Size(701, 27);
			this.tabStrip1.Style = eTabStripStyle.Office2007Document;
			this.tabStrip1.TabAlignment = eTabStripAlignment.Top;
			this.tabStrip1.TabIndex = 1;
			this.tabStrip1.TabLayoutType = eTabLayoutType.MultilineNoNavigationBox;
			this.tabStrip1.Tabs.Add(this.tiGadget);
			this.tabStrip1.Tabs.Add(this.tiValues);
			this.tabStrip1.Tabs.Add(this.tiFiltre);
			this.tabStrip1.Tabs.Add(this.tiRegroup);
			this.tabStrip1.Text = StringTable.Get(518010);
			this.tiFiltre.AttachedControl = this.pnlFilter;
			this.tiFiltre.Name = StringTable.Get(514630);
			this.tiFiltre.Text = StringTable.Get(514639);
			this.pnlFilter.CanvasColor = SystemColors.Control;
			this.pnlFilter.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.pnlFilter.Controls.Add(this.cbComparison);
			this.pnlFilter.Controls.Add(this.lblComparison);
			this.pnlFilter.Controls.Add(this.panelCurrentFilter);
			this.pnlFilter.Controls.Add(this.panelFiltrePossible);
			this.pnlFilter.Controls.Add(this.btnRemoveFilter);
			this.pnlFilter.Controls.Add(this.btnAddFilter);
			this.pnlFilter.DisabledBackColor = Color.Empty;
			this.pnlFilter.Dock = DockStyle.Fill;
			this.pnlFilter.Location = new Point(20, 47);
			this.pnlFilter.Name = StringTable.Get(518305);
			this.pnlFilter.Size = new Size(701, 437);
			this.pnlFilter.Style.Alignment = StringAlignment.Center;
			this.pnlFilter.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlFilter.Style.Border = eBorderType.SingleLine;
			this.pnlFilter.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlFilter.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlFilter.Style.GradientAngle = 90;
			this.pnlFilter.TabIndex = 2;
			this.cbComparison.DataBindings.Add(new Binding(StringTable.Get(521762), this.gadgetRowBindingSource, StringTable.Get(521776), true, DataSourceUpdateMode.OnPropertyChanged));
			this.cbComparison.DataSource = this.gadgetComparisonCollectionBindingSource;
			this.cbComparison.DisplayMember = StringTable.Get(521728);
			this.cbComparison.DrawMode = DrawMode.OwnerDrawFixed;
			this.cbComparison.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbComparison.ForeColor = Color.Black;
			this.cbComparison.FormattingEnabled = true;
			this.cbComparison.ItemHeight = 14;
			this.cbComparison.Location = new Point(481, 399);
			this.cbComparison.Name = StringTable.Get(521737);
			this.cbComparison.Size = new Size(159, 20);
			this.cbComparison.Style = eDotNetBarStyle.StyleManagerControlled;
			this.cbComparison.TabIndex = 24;
			this.cbComparison.ValueMember = StringTable.Get(521012);
			this.gadgetComparisonCollectionBindingSource.DataSource = typeof(GadgetComparisonCollection);
			this.lblComparison.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblComparison.Location = new Point(375, 400);
			this.lblComparison.Name = StringTable.Get(521077);
			this.lblComparison.Size = new Size(98, 19);
			this.lblComparison.TabIndex = 23;
			this.lblComparison.Text = StringTable.Get(521148);
			this.panelCurrentFilter.CanvasColor = SystemColors.Control;
			this.panelCurrentFilter.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelCurrentFilter.Controls.Add(this.lvCurrentFilter);
			this.panelCurrentFilter.DisabledBackColor = Color.Empty;
			this.panelCurrentFilter.Location = new Point(375, 20);
			this.panelCurrentFilter.Name = StringTable.Get(521096);
			this.panelCurrentFilter.Padding = new System.Windows.Forms.Padding(1);
			this.panelCurrentFilter.Size = new Size(265, 365);
			this.panelCurrentFilter.Style.Alignment = StringAlignment.Center;
			this.panelCurrentFilter.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelCurrentFilter.Style.Border = eBorderType.SingleLine;
			this.panelCurrentFilter.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelCurrentFilter.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelCurrentFilter.Style.GradientAngle = 90;
			this.panelCurrentFilter.TabIndex = 24;
			this.lvCurrentFilter.AllowDrop = true;
			this.lvCurrentFilter.BackColor = Color.White;
			this.lvCurrentFilter.Border.Class = StringTable.Get(516914);
			this.lvCurrentFilter.Border.CornerType = eCornerType.Square;
			this.lvCurrentFilter.Columns.AddRange(new ColumnHeader[]
			{
				this.NameCurrentFilter
			});
			this.lvCurrentFilter.DisabledBackColor = Color.Empty;
			this.lvCurrentFilter.Dock = DockStyle.Fill;
			this.lvCurrentFilter.ForeColor = Color.Black;
			this.lvCurrentFilter.FullRowSelect = true;
			this.lvCurrentFilter.HideSelection = false;
			this.lvCurrentFilter.Location = new Point(1, 1);
			this.lvCurrentFilter.Name = StringTable.Get(520191);
			this.lvCurrentFilter.ShowItemToolTips = true;
			this.lvCurrentFilter.Size = new Size(263, 363);
			this.lvCurrentFilter.TabIndex = 22;
			this.lvCurrentFilter.TileSize = new Size(316, 20);
			this.lvCurrentFilter.UseCompatibleStateImageBehavior = false;
			this.lvCurrentFilter.View = View.Details;
			this.NameCurrentFilter.Text = StringTable.Get(520143);
			this.NameCurrentFilter.Width = 200;
			this.panelFiltrePossible.CanvasColor = SystemColors.Control;
			this.panelFiltrePossible.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelFiltrePossible.Controls.Add(this.lvFiltrePossible);
			this.panelFiltrePossible.DisabledBackColor = Color.Empty;
			this.panelFiltrePossible.Location = new Point(20, 20);
			this.panelFiltrePossible.Name = StringTable.Get(520158);
			this.panelFiltrePossible.Padding = new System.Windows.Forms.Padding(1);
			this.panelFiltrePossible.Size = new Size(265, 365);
			this.panelFiltrePossible.Style.Alignment = StringAlignment.Center;
			this.panelFiltrePossible.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelFiltrePossible.Style.Border = eBorderType.SingleLine;
			this.panelFiltrePossible.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelFiltrePossible.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelFiltrePossible.Style.GradientAngle = 90;
			this.panelFiltrePossible.TabIndex = 23;
			this.lvFiltrePossible.AllowDrop = true;
			this.lvFiltrePossible.BackColor = Color.White;
			this.lvFiltrePossible.Border.Class = StringTable.Get(516914);
			this.lvFiltrePossible.Border.CornerType = eCornerType.Square;
			this.lvFiltrePossible.Columns.AddRange(new ColumnHeader[]
			{
				this.NomFiltrePossible
			});
			this.lvFiltrePossible.DisabledBackColor = Color.Empty;
			this.lvFiltrePossible.Dock = DockStyle.Fill;
			this.lvFiltrePossible.ForeColor = Color.Black;
			this.lvFiltrePossible.FullRowSelect = true;
			this.lvFiltrePossible.HideSelection = false;
			this.lvFiltrePossible.Location = new Point(1, 1);
			this.lvFiltrePossible.Name = StringTable.Get(516609);
			this.lvFiltrePossible.ShowItemToolTips = true;
			this.lvFiltrePossible.Size = new Size(263, 363);
			this.lvFiltrePossible.TabIndex = 19;
			this.lvFiltrePossible.TileSize = new Size(316, 20);
			this.lvFiltrePossible.UseCompatibleStateImageBehavior = false;
			this.lvFiltrePossible.View = View.Details;
			this.NomFiltrePossible.Text = StringTable.Get(520007);
			this.NomFiltrePossible.Width = 200;
			this.btnRemoveFilter.AccessibleRole = AccessibleRole.PushButton;
			this.btnRemoveFilter.BackgroundImageLayout = ImageLayout.Zoom;
			this.btnRemoveFilter.ColorTable = eButtonColor.OrangeWithBackground;
			this.btnRemoveFilter.Image = (Image)componentResourceManager.GetObject(StringTable.Get(520100));
			this.btnRemoveFilter.Location = new Point(310, 180);
			this.btnRemoveFilter.Name = StringTable.Get(520065);
			this.btnRemoveFilter.Size = new Size(45, 45);
			this.btnRemoveFilter.TabIndex = 21;
			this.btnRemoveFilter.TabStop = false;
			this.btnAddFilter.AccessibleRole = AccessibleRole.PushButton;
			this.btnAddFilter.BackgroundImageLayout = ImageLayout.Zoom;
			this.btnAddFilter.ColorTable = eButtonColor.OrangeWithBackground;
			this.btnAddFilter.Image = (Image)componentResourceManager.GetObject(StringTable.Get(519871));
			this.btnAddFilter.Location = new Point(310, 100);
			this.btnAddFilter.Name = StringTable.Get(519832);
			this.btnAddFilter.Size = new Size(45, 45);
			this.btnAddFilter.TabIndex = 20;
			this.btnAddFilter.TabStop = false;
			this.tiGadget.AttachedControl = this.panelGadget;
			this.tiGadget.Name = StringTable.Get(519912);
			this.tiGadget.Text = StringTable.Get(519931);
			this.panelGadget.CanvasColor = SystemColors.Control;
			this.panelGadget.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelGadget.Controls.Add(this.groupPanel2);
			this.panelGadget.Controls.Add(this.gpGeneral);
			this.panelGadget.DisabledBackColor = Color.Empty;
			this.panelGadget.Dock = DockStyle.Fill;
			this.panelGadget.Location = new Point(20, 47);
			this.panelGadget.Name = StringTable.Get(519890);
			this.panelGadget.Size = new Size(701, 437);
			this.panelGadget.Style.Alignment = StringAlignment.Center;
			this.panelGadget.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelGadget.Style.Border = eBorderType.SingleLine;
			this.panelGadget.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelGadget.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelGadget.Style.GradientAngle = 90;
			this.panelGadget.TabIndex = 5;
			this.groupPanel2.BackColor = Color.FromArgb(255, 255, 255);
			this.groupPanel2.CanvasColor = SystemColors.Control;
			this.groupPanel2.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.groupPanel2.Controls.Add(this.pbType);
			this.groupPanel2.DisabledBackColor = Color.Empty;
			this.groupPanel2.Location = new Point(375, 20);
			this.groupPanel2.Name = StringTable.Get(518822);
			this.groupPanel2.Size = new Size(130, 122);
			this.groupPanel2.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.groupPanel2.Style.BackColorGradientAngle = 90;
			this.groupPanel2.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.groupPanel2.Style.BorderBottom = eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderBottomWidth = 1;
			this.groupPanel2.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.groupPanel2.Style.BorderLeft = eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderLeftWidth = 1;
			this.groupPanel2.Style.BorderRight = eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderRightWidth = 1;
			this.groupPanel2.Style.BorderTop = eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderTopWidth = 1;
			this.groupPanel2.Style.CornerDiameter = 4;
			this.groupPanel2.Style.CornerType = eCornerType.Rounded;
			this.groupPanel2.Style.TextAlignment = eStyleTextAlignment.Center;
			this.groupPanel2.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.groupPanel2.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.groupPanel2.StyleMouseDown.CornerType = eCornerType.Square;
			this.groupPanel2.StyleMouseOver.CornerType = eCornerType.Square;
			this.groupPanel2.TabIndex = 17;
			this.pbType.Location = new Point(45, 41);
			this.pbType.Name = StringTable.Get(518786);
			this.pbType.Size = new Size(32, 32);
			this.pbType.TabIndex = 0;
			this.pbType.TabStop = false;
			this.tiValues.AttachedControl = this.pnlValeur;
			this.tiValues.Name = StringTable.Get(518801);
			this.tiValues.Text = StringTable.Get(517049);
			this.pnlValeur.CanvasColor = SystemColors.Control;
			this.pnlValeur.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.pnlValeur.Controls.Add(this.panelValues);
			this.pnlValeur.Controls.Add(this.panelCurrentValues);
			this.pnlValeur.Controls.Add(this.btnRemoveValues);
			this.pnlValeur.Controls.Add(this.btnAddValues);
			this.pnlValeur.DisabledBackColor = Color.Empty;
			this.pnlValeur.Dock = DockStyle.Fill;
			this.pnlValeur.Location = new Point(20, 47);
			this.pnlValeur.Name = StringTable.Get(518899);
			this.pnlValeur.Size = new Size(701, 437);
			this.pnlValeur.Style.Alignment = StringAlignment.Center;
			this.pnlValeur.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlValeur.Style.Border = eBorderType.SingleLine;
			this.pnlValeur.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlValeur.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlValeur.Style.GradientAngle = 90;
			this.pnlValeur.TabIndex = 3;
			this.panelValues.CanvasColor = SystemColors.Control;
			this.panelValues.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelValues.Controls.Add(this.lvValues);
			this.panelValues.DisabledBackColor = Color.Empty;
			this.panelValues.Location = new Point(20, 20);
			this.panelValues.Name = StringTable.Get(518585);
			this.panelValues.Padding = new System.Windows.Forms.Padding(1);
			this.panelValues.Size = new Size(265, 365);
			this.panelValues.Style.Alignment = StringAlignment.Center;
			this.panelValues.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelValues.Style.Border = eBorderType.SingleLine;
			this.panelValues.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelValues.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelValues.Style.GradientAngle = 90;
			this.panelValues.TabIndex = 25;
			this.lvValues.AllowDrop = true;
			this.lvValues.BackColor = Color.White;
			this.lvValues.Border.Class = StringTable.Get(516914);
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
			this.lvValues.Name = StringTable.Get(517040);
			this.lvValues.ShowItemToolTips = true;
			this.lvValues.Size = new Size(263, 363);
			this.lvValues.TabIndex = 19;
			this.lvValues.TileSize = new Size(316, 20);
			this.lvValues.UseCompatibleStateImageBehavior = false;
			this.lvValues.View = View.Details;
			this.ValuesName.Text = StringTable.Get(517049);
			this.ValuesName.Width = 200;
			this.panelCurrentValues.CanvasColor = SystemColors.Control;
			this.panelCurrentValues.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelCurrentValues.Controls.Add(this.panelCurrentValuesList);
			this.panelCurrentValues.Controls.Add(this.bar1);
			this.panelCurrentValues.DisabledBackColor = Color.Empty;
			this.panelCurrentValues.Location = new Point(375, 20);
			this.panelCurrentValues.Name = StringTable.Get(519724);
			this.panelCurrentValues.Size = new Size(292, 365);
			this.panelCurrentValues.Style.Alignment = StringAlignment.Center;
			this.panelCurrentValues.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelCurrentValues.Style.Border = eBorderType.SingleLine;
			this.panelCurrentValues.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelCurrentValues.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelCurrentValues.Style.GradientAngle = 90;
			this.panelCurrentValues.TabIndex = 24;
			this.panelCurrentValues.Text = StringTable.Get(519741);
			this.panelCurrentValuesList.CanvasColor = SystemColors.Control;
			this.panelCurrentValuesList.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelCurrentValuesList.Controls.Add(this.lvCurrentValues);
			this.panelCurrentValuesList.DisabledBackColor = Color.Empty;
			this.panelCurrentValuesList.Dock = DockStyle.Fill;
			this.panelCurrentValuesList.Location = new Point(0, 0);
			this.panelCurrentValuesList.Name = StringTable.Get(519694);
			this.panelCurrentValuesList.Padding = new System.Windows.Forms.Padding(1);
			this.panelCurrentValuesList.Size = new Size(261, 365);
			this.panelCurrentValuesList.Style.Alignment = StringAlignment.Center;
			this.panelCurrentValuesList.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelCurrentValuesList.Style.Border = eBorderType.SingleLine;
			this.panelCurrentValuesList.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelCurrentValuesList.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelCurrentValuesList.Style.GradientAngle = 90;
			this.panelCurrentValuesList.TabIndex = 25;
			this.panelCurrentValuesList.Text = StringTable.Get(519783);
			this.lvCurrentValues.AllowDrop = true;
			this.lvCurrentValues.BackColor = Color.White;
			this.lvCurrentValues.Border.Class = StringTable.Get(516914);
			this.lvCurrentValues.Border.CornerType = eCornerType.Square;
			this.lvCurrentValues.Columns.AddRange(new ColumnHeader[]
			{
				this.CurrentValuesName
			});
			this.lvCurrentValues.DisabledBackColor = Color.Empty;
			this.lvCurrentValues.Dock = DockStyle.Fill;
			this.lvCurrentValues.ForeColor = Color.Black;
			this.lvCurrentValues.FullRowSelect = true;
			this.lvCurrentValues.HideSelection = false;
			this.lvCurrentValues.Location = new Point(1, 1);
			this.lvCurrentValues.Name = StringTable.Get(519488);
			this.lvCurrentValues.ShowItemToolTips = true;
			this.lvCurrentValues.Size = new Size(259, 363);
			this.lvCurrentValues.TabIndex = 22;
			this.lvCurrentValues.TileSize = new Size(316, 20);
			this.lvCurrentValues.UseCompatibleStateImageBehavior = false;
			this.lvCurrentValues.View = View.Details;
			this.CurrentValuesName.Text = StringTable.Get(519584);
			this.CurrentValuesName.Width = 200;
			this.bar1.AntiAlias = true;
			this.bar1.BackColor = Color.Transparent;
			this.bar1.Dock = DockStyle.Right;
			this.bar1.DockOrientation = eOrientation.Vertical;
			this.bar1.Font = new Font(StringTable.Get(518777), 9f);
			this.bar1.IsMaximized = false;
			this.bar1.Items.AddRange(new BaseItem[]
			{
				this.itemContainer1
			});
			this.bar1.ItemSpacing = 20;
			this.bar1.Location = new Point(261, 0);
			this.bar1.Name = StringTable.Get(518725);
			this.bar1.PaddingBottom = 2;
			this.bar1.PaddingRight = 2;
			this.bar1.PaddingTop = 2;
			this.bar1.Size = new Size(31, 365);
			this.bar1.Stretch = true;
			this.bar1.Style = eDotNetBarStyle.StyleManagerControlled;
			this.bar1.TabIndex = 20;
			this.bar1.TabStop = false;
			this.bar1.Text = StringTable.Get(518725);
			this.itemContainer1.BackgroundStyle.CornerType = eCornerType.Square;
			this.itemContainer1.BeginGroup = true;
			this.itemContainer1.LayoutOrientation = eOrientation.Vertical;
			this.itemContainer1.Name = StringTable.Get(518625);
			this.itemContainer1.SubItems.AddRange(new BaseItem[]
			{
				this.btnUp,
				this.btnDown
			});
			this.itemContainer1.TitleMouseOverStyle.CornerType = eCornerType.Square;
			this.itemContainer1.TitleStyle.CornerType = eCornerType.Square;
			this.btnUp.Icon = (Icon)componentResourceManager.GetObject(StringTable.Get(518653));
			this.btnUp.Name = StringTable.Get(518198);
			this.btnDown.Icon = (Icon)componentResourceManager.GetObject(StringTable.Get(518204));
			this.btnDown.Name = StringTable.Get(518162);
			this.btnRemoveValues.AccessibleRole = AccessibleRole.PushButton;
			this.btnRemoveValues.BackgroundImageLayout = ImageLayout.Zoom;
			this.btnRemoveValues.ColorTable = eButtonColor.OrangeWithBackground;
			this.btnRemoveValues.Image = (Image)componentResourceManager.GetObject(StringTable.Get(518245));
			this.btnRemoveValues.Location = new Point(310, 180);
			this.btnRemoveValues.Name = StringTable.Get(518210);
			this.btnRemoveValues.Size = new Size(45, 45);
			this.btnRemoveValues.TabIndex = 21;
			this.btnRemoveValues.TabStop = false;
			this.btnAddValues.AccessibleRole = AccessibleRole.PushButton;
			this.btnAddValues.BackgroundImageLayout = ImageLayout.Zoom;
			this.btnAddValues.ColorTable = eButtonColor.OrangeWithBackground;
			this.btnAddValues.Image = (Image)componentResourceManager.GetObject(StringTable.Get(517964));
			this.btnAddValues.Location = new Point(310, 100);
			this.btnAddValues.Name = StringTable.Get(518054);
			this.btnAddValues.Size = new Size(45, 45);
			this.btnAddValues.TabIndex = 20;
			this.btnAddValues.TabStop = false;
			this.tiRegroup.AttachedControl = this.pnlRegroup;
			this.tiRegroup.Name = StringTable.Get(518106);
			this.tiRegroup.Text = StringTable.Get(517668);
			this.pnlRegroup.CanvasColor = SystemColors.Control;
			this.pnlRegroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.pnlRegroup.Controls.Add(this.panelCurrentRegroup);
			this.pnlRegroup.Controls.Add(this.panelRegroup);
			this.pnlRegroup.Controls.Add(this.btnRemoveRegroup);
			this.pnlRegroup.Controls.Add(this.btnAddRegroup);
			this.pnlRegroup.DisabledBackColor = Color.Empty;
			this.pnlRegroup.Dock = DockStyle.Fill;
			this.pnlRegroup.Location = new Point(20, 47);
			this.pnlRegroup.Name = StringTable.Get(517681);
			this.pnlRegroup.Size = new Size(701, 437);
			this.pnlRegroup.Style.Alignment = StringAlignment.Center;
			this.pnlRegroup.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlRegroup.Style.Border = eBorderType.SingleLine;
			this.pnlRegroup.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlRegroup.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlRegroup.Style.GradientAngle = 90;
			this.pnlRegroup.TabIndex = 4;
			this.panelCurrentRegroup.CanvasColor = SystemColors.Control;
			this.panelCurrentRegroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelCurrentRegroup.Controls.Add(this.lvCurrentRegroup);
			this.panelCurrentRegroup.DisabledBackColor = Color.Empty;
			this.panelCurrentRegroup.Location = new Point(375, 20);
			this.panelCurrentRegroup.Name = StringTable.Get(521797);
			this.panelCurrentRegroup.Padding = new System.Windows.Forms.Padding(1);
			this.panelCurrentRegroup.Size = new Size(265, 365);
			this.panelCurrentRegroup.Style.Alignment = StringAlignment.Center;
			this.panelCurrentRegroup.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelCurrentRegroup.Style.Border = eBorderType.SingleLine;
			this.panelCurrentRegroup.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelCurrentRegroup.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelCurrentRegroup.Style.GradientAngle = 90;
			this.panelCurrentRegroup.TabIndex = 24;
			this.lvCurrentRegroup.AllowDrop = true;
			this.lvCurrentRegroup.BackColor = Color.White;
			this.lvCurrentRegroup.Border.Class = StringTable.Get(516914);
			this.lvCurrentRegroup.Border.CornerType = eCornerType.Square;
			this.lvCurrentRegroup.Columns.AddRange(new ColumnHeader[]
			{
				this.columnHeader1
			});
			this.lvCurrentRegroup.DisabledBackColor = Color.Empty;
			this.lvCurrentRegroup.Dock = DockStyle.Fill;
			this.lvCurrentRegroup.ForeColor = Color.Black;
			this.lvCurrentRegroup.FullRowSelect = true;
			this.lvCurrentRegroup.HideSelection = false;
			this.lvCurrentRegroup.Location = new Point(1, 1);
			this.lvCurrentRegroup.Name = StringTable.Get(521819);
			this.lvCurrentRegroup.ShowItemToolTips = true;
			this.lvCurrentRegroup.Size = new Size(263, 363);
			this.lvCurrentRegroup.TabIndex = 22;
			this.lvCurrentRegroup.TileSize = new Size(316, 20);
			this.lvCurrentRegroup.UseCompatibleStateImageBehavior = false;
			this.lvCurrentRegroup.View = View.Details;
			this.columnHeader1.Text = StringTable.Get(520081);
			this.columnHeader1.Width = 200;
			this.panelRegroup.CanvasColor = SystemColors.Control;
			this.panelRegroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelRegroup.Controls.Add(this.lvRegroup);
			this.panelRegroup.DisabledBackColor = Color.Empty;
			this.panelRegroup.Location = new Point(20, 20);
			this.panelRegroup.Name = StringTable.Get(520166);
			this.panelRegroup.Padding = new System.Windows.Forms.Padding(1);
			this.panelRegroup.Size = new Size(265, 365);
			this.panelRegroup.Style.Alignment = StringAlignment.Center;
			this.panelRegroup.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelRegroup.Style.Border = eBorderType.SingleLine;
			this.panelRegroup.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelRegroup.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelRegroup.Style.GradientAngle = 90;
			this.panelRegroup.TabIndex = 23;
			this.lvRegroup.AllowDrop = true;
			this.lvRegroup.BackColor = Color.White;
			this.lvRegroup.Border.Class = StringTable.Get(516914);
			this.lvRegroup.Border.CornerType = eCornerType.Square;
			this.lvRegroup.Columns.AddRange(new ColumnHeader[]
			{
				this.columnHeader2
			});
			this.lvRegroup.DisabledBackColor = Color.Empty;
			this.lvRegroup.Dock = DockStyle.Fill;
			this.lvRegroup.ForeColor = Color.Black;
			this.lvRegroup.FullRowSelect = true;
			this.lvRegroup.HideSelection = false;
			this.lvRegroup.Location = new Point(1, 1);
			this.lvRegroup.Name = StringTable.Get(520181);
			this.lvRegroup.ShowItemToolTips = true;
			this.lvRegroup.Size = new Size(263, 363);
			this.lvRegroup.TabIndex = 19;
			this.lvRegroup.TileSize = new Size(316, 20);
			this.lvRegroup.UseCompatibleStateImageBehavior = false;
			this.lvRegroup.View = View.Details;
			this.columnHeader2.Text = StringTable.Get(517668);
			this.columnHeader2.Width = 200;
			this.btnRemoveRegroup.AccessibleRole = AccessibleRole.PushButton;
			this.btnRemoveRegroup.BackgroundImageLayout = ImageLayout.Zoom;
			this.btnRemoveRegroup.ColorTable = eButtonColor.OrangeWithBackground;
			this.btnRemoveRegroup.Image = (Image)componentResourceManager.GetObject(StringTable.Get(516992));
			this.btnRemoveRegroup.Location = new Point(310, 180);
			this.btnRemoveRegroup.Name = StringTable.Get(517092);
			this.btnRemoveRegroup.Size = new Size(45, 45);
			this.btnRemoveRegroup.TabIndex = 21;
			this.btnRemoveRegroup.TabStop = false;
			this.btnAddRegroup.AccessibleRole = AccessibleRole.PushButton;
			this.btnAddRegroup.BackgroundImageLayout = ImageLayout.Zoom;
			this.btnAddRegroup.ColorTable = eButtonColor.OrangeWithBackground;
			this.btnAddRegroup.Image = (Image)componentResourceManager.GetObject(StringTable.Get(517119));
			this.btnAddRegroup.Location = new Point(310, 100);
			this.btnAddRegroup.Name = StringTable.Get(516642);
			this.btnAddRegroup.Size = new Size(45, 45);
			this.btnAddRegroup.TabIndex = 20;
			this.btnAddRegroup.TabStop = false;
			base.ActiveKey2 = false;
			base.HelpId = 70;
			base.LabelKey1 = StringTable.Get(516666);
			this.MinimumSize = new Size(730, 540);
			base.Name = StringTable.Get(519802);
			base.Size = new Size(741, 577);
			base.Titre = StringTable.Get(516666);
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
			((ISupportInitialize)this.gadgetRowBindingSource).EndInit();
			((ISupportInitialize)this.gadgetTypeCollectionBindingSource).EndInit();
			this.gpGeneral.ResumeLayout(false);
			this.pnlFilter.ResumeLayout(false);
			((ISupportInitialize)this.gadgetComparisonCollectionBindingSource).EndInit();
			this.panelCurrentFilter.ResumeLayout(false);
			this.panelFiltrePossible.ResumeLayout(false);
			this.panelGadget.ResumeLayout(false);
			this.groupPanel2.ResumeLayout(false);
			((ISupportInitialize)this.pbType).EndInit();
			this.pnlValeur.ResumeLayout(false);
			this.panelValues.ResumeLayout(false);
			this.panelCurrentValues.ResumeLayout(false);
			this.panelCurrentValuesList.ResumeLayout(false);
			((ISupportInitialize)this.bar1).EndInit();
			this.pnlRegroup.ResumeLayout(false);
			this.panelCurrentRegroup.ResumeLayout(false);
			this.panelRegroup.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
