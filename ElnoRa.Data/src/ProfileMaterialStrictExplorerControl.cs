/*
 * Shows up to five tree views, each bound to a list built from one strict table, on tabs of a
 * shared tab strip, and lets the user remove the selected entry with the Remove button or the
 * Delete key. The constructor builds a tree, a panel and a tab for each kind of data, puts the
 * panels in _panelExTabSpan and hooks the handlers. LoadTable stores the given tables, loads the
 * users table and, for each non-null strict table, the matching full table from its factory, then
 * replaces the list bound to that tree. It then calls ManageUserRights, which shows only the tabs
 * whose table was given. CheckEnabledState, run on load, on selection change and on tab change,
 * keeps Remove enabled only while the current tab's tree has a selected node with a DataKey;
 * SetReadOnly turns off the bar and the Delete key.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.UI;
using NormeLin.Base.Material;
using NormeLin.Base.Material_Strict;
using NormeLin.Base.Painting;
using NormeLin.Base.Painting_Strict;
using NormeLin.Base.Product;
using NormeLin.Base.Product_Strict;
using NormeLin.Base.Profile;
using NormeLin.Base.Profile_Strict;
using NormeLin.Base.Treatment;
using NormeLin.Base.Treatment_Strict;
using NormeLin.Base.Users;
using Panel = System.Windows.Forms.Panel;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Data
{
	public partial class ProfileMaterialStrictExplorerControl : SpUserControl
	{
		/// <summary>
		/// Each kind of data (profile, material, treatment, painting, product) has one tab, one
		/// panel and one tree, kept in step by name across the fields below.
		/// </summary>
		private TabItem _tabProfileGroup;
		private TabItem _tabMatCodThkFamily;
		private TabItem _tabTreatment;
		private TabItem _tabPainting;
		private TabItem _tabProduct;
		private PanelEx _panelGroup;
		private PanelEx _panelFamily;
		private PanelEx _panelTreatment;
		private PanelEx _panelPainting;
		private PanelEx _panelProduct;
		private SpTreeView _treeViewGroup;
		private SpTreeView _treeFamily;
		private SpTreeView _treeTreatment;
		private SpTreeView _treePainting;
		private SpTreeView _treeProduct;
		private DevComponents.AdvTree.NodeConnector _connector;
		private ElementStyle _elementStyle;
		/// <summary>
		/// Loaded again on every LoadTable call and passed to each of the five lists that is built.
		/// </summary>
		private Users_Table usersTable;
		/// <summary>
		/// Strict tables from the last LoadTable call; a null table means its tab, panel and tree
		/// stay hidden.
		/// </summary>
		private Material_Strict_Table materialStrictTable;
		private Profile_Strict_Table profileStrictTable;
		private Painting_Strict_Table paintingStrictTable;
		private Treatment_Strict_Table treatmentStrictTable;
		private Product_Strict_Table productStrictTable;
		/// <summary>
		/// Full tables, loaded from the factories only when the matching strict table is not null.
		/// </summary>
		private Profile_Table profile_Table;
		private Material_Table material_Table;
		private Painting_Table painting_Table;
		private Treatment_Table treatment_Table;
		private Product_Table product_Table;
		/// <summary>
		/// Lists bound as DataSource of the trees; the control disposes each one when it is
		/// replaced and in Dispose.
		/// </summary>
		private MaterialStrictList _materialStrictList;
		private ProfileStrictList _profileStrictList;
		private PaintingStrictList _paintingStrictList;
		private TreatmentStrictList _treatmentStrictList;
		private ProductStrictList _productStrictList;
		/// <summary>
		/// Blocks only the Delete key; the Remove button is blocked by disabling the whole bar in
		/// SetReadOnly.
		/// </summary>
		private bool _readOnly;

		#region Initialisation

		public ProfileMaterialStrictExplorerControl()
		{
			InitializeComponent();

			// WinForms rejects a transparent BackColor unless this style is set first, so the
			// order of these two lines matters.
			SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;

			// Layout stays suspended while the trees, panels and tabs are built and added, and
			// resumes once at the end.
			SuspendLayout();
			// Panels are gathered here and added to _panelExTabSpan in one loop below; all are
			// docked Fill in that same container.
			System.Windows.Forms.Control[] controls = new System.Windows.Forms.Control[5];

			_treeViewGroup = CreateTreeView("Profile");
			// Each tree groups its rows by a different column, set through GroupingMembers.
			_treeViewGroup.GroupingMembers = "Category";
			_panelGroup = CreatePanel("Profile", _treeViewGroup);
			_tabProfileGroup = CreateTab("Profile", _panelGroup);
			controls[0] = _panelGroup;

			_treeFamily = CreateTreeView("Material");
			_treeFamily.GroupingMembers = "Family";
			_panelFamily = CreatePanel("Material", _treeFamily);
			_tabMatCodThkFamily = CreateTab("Material", _panelFamily);
			controls[1] = _panelFamily;

			_treeTreatment = CreateTreeView("Treatment");
			_treeTreatment.GroupingMembers = "Treatment";
			_panelTreatment = CreatePanel("Treatment", _treeTreatment);
			_tabTreatment = CreateTab("Treatment", _panelTreatment);
			controls[2] = _panelTreatment;

			_treePainting = CreateTreeView("Painting");
			_treePainting.GroupingMembers = "Painting";
			_panelPainting = CreatePanel("Painting", _treePainting);
			_tabPainting = CreateTab("Painting", _panelPainting);
			controls[3] = _panelPainting;

			_treeProduct = CreateTreeView("Product");
			_treeProduct.GroupingMembers = "Product";
			_panelProduct = CreatePanel("Product", _treeProduct);
			_tabProduct = CreateTab("Product", _panelProduct);
			controls[4] = _panelProduct;

			// The order of these arguments sets the order of tabs on the strip, with Material
			// first; it differs from the order of the panel array.
			CreateTabStrip(_tabMatCodThkFamily, _tabProfileGroup, _tabTreatment, _tabPainting, _tabProduct);

			for (int i = 0; i < controls.Length; i++)
			{
				System.Windows.Forms.Control control = controls[i];
				_panelExTabSpan.Controls.Add(control);
			}
			
			ResumeLayout();

			// The Remove button is hooked here, while the tab-change handler is hooked later in
			// ManageUserRights.
			_btMenuRem.Click += OnRemoveItem;
		}

		/// <summary>
		/// Builds one configured tree; the element style and the node connector are made on the
		/// first call only and shared by all five trees.
		/// </summary>
		private SpTreeView CreateTreeView(string key)
		{
			if (_elementStyle == null)
			{
				_elementStyle = new ElementStyle();
				_elementStyle.CornerType = eCornerType.Square;
				_elementStyle.Name = "Style";
				_elementStyle.TextColor = SystemColors.ControlText;
				_elementStyle.Class = "";
			}
			if (_connector == null)
			{
				_connector = new DevComponents.AdvTree.NodeConnector();
				_connector.LineColor = SystemColors.ControlText;
			}

			SpTreeView result = new SpTreeView();
			result.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			result.AllowDrop = false;
			result.AllowUserToReorderColumns = false;
			result.DragDropEnabled = false;
			result.Name = "Tree";
			result.NodesConnector = _connector;
			// A copy of the shared category style is made the group node style and added to this
			// tree's Styles, so changes to it stay local to this tree.
			result.GroupNodeStyle = ValvoNia.UI.Variables.CategoryElementStyle.Copy();
			result.Styles.Add(result.GroupNodeStyle);
			result.FullRowSelect = true;
			result.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAE5B81971B7";
			result.Location = new System.Drawing.Point(1, 1);
			result.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
			result.NodesConnector = null;
			result.BackgroundStyle.CornerType = eCornerType.Square;
			result.Dock = System.Windows.Forms.DockStyle.Fill;
			result.NodeStyle = _elementStyle;
			// Node paths built by this tree use ";" between levels.
			result.PathSeparator = ";";
			result.Size = new System.Drawing.Size(688, 195);
			result.Styles.Add(_elementStyle);
			result.SelectionBoxStyle = (DevComponents.AdvTree.eSelectionStyle)0;
			// All five trees share these handlers; OnKeyDown finds the tree from sender, while the
			// selection handler acts on the selected tab.
			result.KeyDown += OnKeyDown;
			result.DragDropNodeCopyEnabled = false;
			result.SelectedIndexChanged += OnSelIndexChanged;
			result.ColumnsVisible = true;
			result.GroupNodeCreated += OnGroupNodeCreated;
			result.DataColumnCreated += OnDataColumnCreated;
			result.TabIndex = 0;
			result.Text = "profileMaterialTreeView" + key;
			result.BackColor = SystemColors.Window;
			result.BackgroundStyle.Class = "TreeBorderKey";
			return result;
		}

		/// <summary>
		/// Wraps a tree in a Fill-docked panel; the 1-pixel padding keeps the panel border visible
		/// around the docked tree.
		/// </summary>
		private PanelEx CreatePanel(string key, SpTreeView treeView)
		{
			PanelEx result = new PanelEx();
			result.CanvasColor = SystemColors.Control;
			result.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			result.Controls.Add(treeView);
			result.Dock = System.Windows.Forms.DockStyle.Fill;
			result.Location = new System.Drawing.Point(20, 42);
			result.Name = "panelEx" + key;
			result.Padding = new System.Windows.Forms.Padding(1);
			result.Size = new System.Drawing.Size(690, 197);
			result.Style.Alignment = StringAlignment.Center;
			result.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			result.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			result.Style.Border = eBorderType.SingleLine;
			result.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			result.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			result.Style.GradientAngle = 90;
			result.TabIndex = 17;
			return result;
		}

		/// <summary>
		/// Attaching the panel lets the strip show it when the tab is selected, since
		/// AutoSelectAttachedControl is turned on.
		/// </summary>
		private TabItem CreateTab(string key, PanelEx panel)
		{
			return new TabItem() { AttachedControl = panel, Name = "tabItem" + key, Text = key };
		}

		/// <summary>
		/// Reconfigures the designer's _tabStrip rather than making a new strip, replacing designer
		/// values such as CloseButtonVisible, CanReorderTabs and Style; the returned strip is that
		/// same instance.
		/// </summary>
		private TabStrip CreateTabStrip(params TabItem[] tabItems)
		{
			TabStrip result = _tabStrip;
			result.Cursor = System.Windows.Forms.Cursors.Default;
			result.ColorScheme.TabItemBackgroundColorBlend.AddRange(new[]
			{
				new BackgroundColorBlend(Color.FromArgb(215, 230, 249), 0),
				new BackgroundColorBlend(Color.FromArgb(199, 220, 248), 0.45F),
				new BackgroundColorBlend(Color.FromArgb(179, 208, 245), 0.45F),
				new BackgroundColorBlend(Color.FromArgb(215, 229, 247), 1)
			});
			result.TabAlignment = eTabStripAlignment.Top;
			result.TabIndex = 16;
			result.CloseButtonVisible = false;
			result.ColorScheme.TabBackground2 = Color.Transparent;
			result.Style = (eTabStripStyle)11;
			// Tabs are added in the order given, which is their display order.
			for (int i = 0; i < tabItems.Length; i++)
			{
				TabItem item = tabItems[i];
				result.Tabs.Add(item);
			}
			result.CloseButtonOnTabsAlwaysDisplayed = false;
			result.ColorScheme.TabBackground = Color.Transparent;
			result.AutoHideSystemBox = true;
			result.CanReorderTabs = false;
			result.SelectedTabFont = new Font("Tahoma", 8.25F, FontStyle.Bold);
			result.Size = new System.Drawing.Size(690, 22);
			result.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
			result.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new[]
			{
				new BackgroundColorBlend(Color.FromArgb(255, 253, 235), 0),
				new BackgroundColorBlend(Color.FromArgb(255, 236, 168), 0.45F),
				new BackgroundColorBlend(Color.FromArgb(255, 218, 89), 0.45F),
				new BackgroundColorBlend(Color.FromArgb(255, 230, 141), 1)
			});
			result.AutoSelectAttachedControl = true;
			result.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new[]
			{
				new BackgroundColorBlend(Color.White, 0),
				new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45F),
				new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45F),
				new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 1)
			});
			result.Dock = System.Windows.Forms.DockStyle.Top;
			return result;
		}

		/// <summary>
		/// Hides every tab, panel and tree, then shows those whose strict table is set, selecting
		/// each shown tab in turn. The last selection wins, so the selected tab ends up being
		/// Material if given, else Profile, Treatment, Painting, then Product. For example, with
		/// profile and painting tables set, both tabs show and Profile is selected. With no table
		/// set the strip stays hidden.
		/// </summary>
		private void ManageUserRights()
		{
			_tabStrip.Visible = false;
			_tabProfileGroup.Visible = false;
			_tabMatCodThkFamily.Visible = false;
			_tabTreatment.Visible = false;
			_tabPainting.Visible = false;
			_tabProduct.Visible = false;
			_panelGroup.Visible = false;
			_panelFamily.Visible = false;
			_panelTreatment.Visible = false;
			_panelPainting.Visible = false;
			_panelProduct.Visible = false;
			_treeViewGroup.Visible = false;
			_treeFamily.Visible = false;
			_treeTreatment.Visible = false;
			_treePainting.Visible = false;
			_treeProduct.Visible = false;

			if (productStrictTable != null)
			{
				_tabProduct.Visible = true;
				_treeProduct.Visible = true;
				_panelProduct.Visible = true;
				ChangeSelectedTab(_tabProduct);
			}
			if (paintingStrictTable != null)
			{
				_tabPainting.Visible = true;
				_treePainting.Visible = true;
				_panelPainting.Visible = true;
				ChangeSelectedTab(_tabPainting);
			}
			if (treatmentStrictTable != null)
			{
				_tabTreatment.Visible = true;
				_treeTreatment.Visible = true;
				_panelTreatment.Visible = true;
				ChangeSelectedTab(_tabTreatment);
			}
			if (profileStrictTable != null)
			{
				_tabProfileGroup.Visible = true;
				_treeViewGroup.Visible = true;
				_panelGroup.Visible = true;
				ChangeSelectedTab(_tabProfileGroup);
			}
			if (materialStrictTable != null)
			{
				_tabMatCodThkFamily.Visible = true;
				_treeFamily.Visible = true;
				_panelFamily.Visible = true;
				ChangeSelectedTab(_tabMatCodThkFamily);
			}

			// Hooked after the selections above, so on the first load those programmatic
			// selections do not reach OnSelectedTabChanged.
			_tabStrip.SelectedTabChanged += OnSelectedTabChanged;
		}

		/// <summary>
		/// Makes the strip visible when the first tab is shown, selects the tab and brings its
		/// panel to the front. This matters because all panels are docked Fill in the same
		/// container and only the front one is seen.
		/// </summary>
		private void ChangeSelectedTab(TabItem tab)
		{
			if (!_tabStrip.Visible)
			{
				_tabStrip.Visible = true;
			}

			if (tab != null)
			{
				_tabStrip.SelectedTab = tab;
				if (tab.AttachedControl != null)
				{
					tab.AttachedControl.BringToFront();
				}
			}
		}

		/// <summary>
		/// Enables Remove only when the tree of the selected tab has a selected node carrying a
		/// DataKey. Nodes without a DataKey leave it disabled. If no tab matches, such as when
		/// SelectedTab is null, the button keeps its previous state.
		/// </summary>
		private void CheckEnabledState()
		{
			if (_tabStrip.SelectedTab == _tabMatCodThkFamily)
			{
				_btMenuRem.Enabled = _treeFamily.SelectedNode != null && _treeFamily.SelectedNode.DataKey != null;
				return;
			}

			if (_tabStrip.SelectedTab == _tabPainting)
			{
				_btMenuRem.Enabled = _treePainting.SelectedNode != null && _treePainting.SelectedNode.DataKey != null;
				return;
			}

			if (_tabStrip.SelectedTab == _tabProfileGroup)
			{
				_btMenuRem.Enabled = _treeViewGroup.SelectedNode != null && _treeViewGroup.SelectedNode.DataKey != null;
				return;
			}

			if (_tabStrip.SelectedTab == _tabTreatment)
			{
				_btMenuRem.Enabled = _treeTreatment.SelectedNode != null && _treeTreatment.SelectedNode.DataKey != null;
				return;
			}

			if (_tabStrip.SelectedTab == _tabProduct)
			{
				_btMenuRem.Enabled = _treeProduct.SelectedNode != null && _treeProduct.SelectedNode.DataKey != null;
			}
		}

		/// <summary>
		/// Sets the first state of the Remove button once the control loads, before any selection
		/// event has fired.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			CheckEnabledState();
		}

		private void OnSelIndexChanged(object sender, EventArgs e)
		{
			CheckEnabledState();
		}

		private void OnSelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
		{
			CheckEnabledState();
		}

		/// <summary>
		/// Removes the selected entry from the list of the current tab, casting its DataKey to that
		/// list's node type. It relies on CheckEnabledState having disabled the button unless a
		/// node with a DataKey is selected.
		/// </summary>
		private void OnRemoveItem(object sender, EventArgs e)
		{
			if (_tabStrip.SelectedTab == _tabMatCodThkFamily)
			{
				_materialStrictList.Remove((MaterialStrictNode)_treeFamily.SelectedNode.DataKey);
				return;
			}

			if (_tabStrip.SelectedTab == _tabProfileGroup)
			{
				_profileStrictList.Remove((ProfileStrictNode)_treeViewGroup.SelectedNode.DataKey);
				return;
			}

			if (_tabStrip.SelectedTab == _tabTreatment)
			{
				_treatmentStrictList.Remove((TreatmentStrictNode)_treeTreatment.SelectedNode.DataKey);
				return;
			}

			if (_tabStrip.SelectedTab == _tabPainting)
			{
				_paintingStrictList.Remove((PaintingStrictNode)_treePainting.SelectedNode.DataKey);
				return;
			}

			if (_tabStrip.SelectedTab == _tabProduct)
			{
				_productStrictList.Remove((ProductStrictNode)_treeProduct.SelectedNode.DataKey);
				return;
			}
		}

		/// <summary>
		/// Gives each data column a translated header, found by matching the field name; the first
		/// match returns. Some words are passed to TradWord with a "Traduction." prefix and others
		/// as plain text. Any field name not listed keeps its default header.
		/// </summary>
		private void OnDataColumnCreated(object sender, DataColumnEventArgs e)
		{
			if (e.ColumnHeader.DataFieldName == "Thickness")
			{
				e.ColumnHeader.Text = Traduction.TradWord("Traduction.Thickness");
				return;
			}

			if (e.ColumnHeader.DataFieldName == "Ext")
			{
				e.ColumnHeader.Text = Traduction.TradWord("Extension");
				return;
			}

			if (e.ColumnHeader.DataFieldName == "Category")
			{
				e.ColumnHeader.Text = Traduction.TradWord("Traduction.Category");
				return;
			}

			if (e.ColumnHeader.DataFieldName == "ConvCode")
			{
				e.ColumnHeader.Text = Traduction.TradWord("Conversion code");
				return;
			}
			if (e.ColumnHeader.DataFieldName == "Degree")
			{
				e.ColumnHeader.Text = Traduction.TradWord("Traduction.Degree");
				return;
			}
			if (e.ColumnHeader.DataFieldName == "Grounding")
			{
				e.ColumnHeader.Text = Traduction.TradWord("Traduction.Grounding");
				return;
			}
			if (e.ColumnHeader.DataFieldName == "Dryness")
			{
				e.ColumnHeader.Text = Traduction.TradWord("Traduction.Dryness");
				return;
			}
			if (e.ColumnHeader.DataFieldName == "N° Construction")
			{
				e.ColumnHeader.Text = Traduction.TradWord("Traduction.NumeroDeConstruction");
				return;
			}
			if (e.ColumnHeader.DataFieldName == "Preparation")
			{
				e.ColumnHeader.Text = Traduction.TradWord("Traduction.Preparation");
				return;
			}
			if (e.ColumnHeader.DataFieldName == "Group")
			{
				e.ColumnHeader.Text = Traduction.TradWord("Group");
				return;
			}

			if (e.ColumnHeader.DataFieldName == "Sort by")
			{
				e.ColumnHeader.Text = Traduction.TradWord("SortBy");
				return;
			}
			if (e.ColumnHeader.DataFieldName == "Productset")
			{
				e.ColumnHeader.Text = Traduction.TradWord("Product set");
				return;
			}

			if (e.ColumnHeader.DataFieldName == "Manufacturer")
			{
				e.ColumnHeader.Text = Traduction.TradWord("Traduction.Manufacturer");
				return;
			}
			if (e.ColumnHeader.DataFieldName == "Fact.")
			{
				e.ColumnHeader.Text = Traduction.TradWord("Traduction.Fact");
			}
		}

		/// <summary>
		/// Group nodes made by the grouping column paint their background across the whole row.
		/// </summary>
		private void OnGroupNodeCreated(object sender, DataNodeEventArgs e)
		{
			e.Node.FullRowBackground = true;
		}

		/// <summary>
		/// Delete removes the selected node's entry only when the control is not read-only. The
		/// sender picks which of the five lists gets the call, and a tree that matches none of them
		/// does nothing.
		/// </summary>
		private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == System.Windows.Forms.Keys.Delete && !_readOnly)
			{
				DevComponents.AdvTree.AdvTree tree = sender as DevComponents.AdvTree.AdvTree;

				if (tree != null && tree.SelectedNode != null)
				{
					object key = tree.SelectedNode.DataKey;

					if (tree == _treeFamily)
					{
						_materialStrictList.Remove((MaterialStrictNode)key);
					}
					else
					{
						if (tree == _treeViewGroup)
						{
							_profileStrictList.Remove((ProfileStrictNode) key);
						}
						else
						{
							if (tree == _treeTreatment)
							{
								_treatmentStrictList.Remove((TreatmentStrictNode)key);
							}
							else
							{
								if (tree == _treePainting)
								{
									_paintingStrictList.Remove((PaintingStrictNode)key);
								}
								else
								{
									if (tree == _treeProduct)
									{
										_productStrictList.Remove((ProductStrictNode)key);
									}
								}
							}
						}
					}
				}
			}
		}

		#endregion Initialisation

		#region Public methods

		/// <summary>
		/// Each single-table overload passes null for the other four, so after it only that table's
		/// tab is shown. Lists already bound to the other trees are kept, not disposed.
		/// </summary>
		public void LoadTable(Material_Strict_Table materialStrictTable)
		{
			LoadTable(materialStrictTable, null, null, null, null);
		}

		public void LoadTable(Profile_Strict_Table profileStrictTable)
		{
			LoadTable(null, profileStrictTable, null, null, null);
		}

		public void LoadTable(Treatment_Strict_Table treatmentStrictTable)
		{
			LoadTable(null, null, treatmentStrictTable, null, null);
		}

		public void LoadTable(Painting_Strict_Table paintingStrictTable)
		{
			LoadTable(null, null, null, paintingStrictTable, null);
		}

		public void LoadTable(Product_Strict_Table productStrictTable)
		{
			LoadTable(null, null, null, null, productStrictTable);
		}

		/// <summary>
		/// Binds each non-null table to its tree through a new list built from the full table, the
		/// users table and the strict table. It then sets which tabs are visible.
		/// </summary>
		public void LoadTable(
			Material_Strict_Table materialStrictTable,
			Profile_Strict_Table profileStrictTable,
			Treatment_Strict_Table treatmentStrictTable,
			Painting_Strict_Table paintingStrictTable,
			Product_Strict_Table productStrictTable)
		{
			this.materialStrictTable = materialStrictTable;
			this.profileStrictTable = profileStrictTable;
			this.treatmentStrictTable = treatmentStrictTable;
			this.productStrictTable = productStrictTable;
			// Fetched on every call, even when all five tables are null.
			usersTable = Users_Factory.GetAll();
			this.paintingStrictTable = paintingStrictTable;
			if (this.materialStrictTable != null)
			{
				material_Table = Material_Factory.GetAll();
				if (_materialStrictList != null)
				{
					// The list being replaced is disposed before the new one is bound, so only one
					// list per tree stays live.
					_materialStrictList.Dispose();
				}
				_materialStrictList = new MaterialStrictList(material_Table, usersTable, this.materialStrictTable);
				_treeFamily.DataSource = _materialStrictList;
			}

			if (this.profileStrictTable != null)
			{
				profile_Table = Profile_Factory.GetAll();
				if (_profileStrictList != null)
				{
					_profileStrictList.Dispose();
				}
				_profileStrictList = new ProfileStrictList(profile_Table, usersTable, this.profileStrictTable);
				_treeViewGroup.DataSource = _profileStrictList;
			}

			if (this.treatmentStrictTable != null)
			{
				treatment_Table = Treatment_Factory.GetAll();
				if (_treatmentStrictList != null)
				{
					_treatmentStrictList.Dispose();
				}
				_treatmentStrictList = new TreatmentStrictList(treatment_Table, usersTable, this.treatmentStrictTable);
				_treeTreatment.DataSource = _treatmentStrictList;
			}

			if (this.paintingStrictTable != null)
			{
				painting_Table = Painting_Factory.GetAll();
				if (_paintingStrictList != null)
				{
					_paintingStrictList.Dispose();
				}
				_paintingStrictList = new PaintingStrictList(painting_Table, usersTable, this.paintingStrictTable);
				_treePainting.DataSource = _paintingStrictList;
			}

			if (this.productStrictTable != null)
			{
				product_Table = Product_Factory.GetAll();
				if (_productStrictList != null)
				{
					_productStrictList.Dispose();
				}
				_productStrictList = new ProductStrictList(product_Table, usersTable, this.productStrictTable);
				_treeProduct.DataSource = _productStrictList;
			}

			// Runs after binding, so the tab it selects already shows its data.
			ManageUserRights();
		}

		/// <summary>
		/// Unhooks the handlers and disposes the five lists whatever the value of disposing. The
		/// designer container is released only when disposing is true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			_tabStrip.SelectedTabChanged -= OnSelectedTabChanged;
			_btMenuRem.Click -= OnRemoveItem;

			if (_materialStrictList != null)
			{
				_materialStrictList.Dispose();
				_materialStrictList = null;
			}

			if (_profileStrictList != null)
			{
				_profileStrictList.Dispose();
				_profileStrictList = null;
			}

			if (_treatmentStrictList != null)
			{
				_treatmentStrictList.Dispose();
				_treatmentStrictList = null;
			}

			if (_paintingStrictList != null)
			{
				_paintingStrictList.Dispose();
				_paintingStrictList = null;
			}

			if (_productStrictList != null)
			{
				_productStrictList.Dispose();
				_productStrictList = null;
			}

			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Disabling the bar also disables the Remove button inside it. _readOnly stops the Delete
		/// key in OnKeyDown.
		/// </summary>
		public void SetReadOnly(bool value)
		{
			_readOnly = value;
			_bar.Enabled = !value;
		}

		#endregion Public methods
	}
}
