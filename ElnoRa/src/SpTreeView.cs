/*
 * Extends the AdvTree control with a wait animation and a message overlay drawn on top after each
 * paint, and a read-only mode that greys the background and cancels cell edits, node drags and
 * drops. It also shows delayed tooltips for SpNode and SpCell items one second after the pointer
 * settles on them, and swaps the selected-node text colour on focus changes. When the column
 * context menu is enabled, right-clicking a column header opens a menu of checkable columns.
 * Column width, order and visibility are loaded from the user configuration file when the handle
 * is created and saved back on Dispose.
 */
using Variables = ValvoNia.UI.Variables;
using Core = ValvoNia;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.UI;
using Jalvavel.Processes.Api.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using ColumnHeader = DevComponents.AdvTree.ColumnHeader;
using Configuration = System.Configuration.Configuration;
using ValvoNia.Base.Configuration;
using ElnoRa.Config;
using ElnoRa.NormeLinGridView.Config;
using DpiEx = ValvoNia.Base.DpiManager;
#nullable enable

namespace ElnoRa
{
    /// <summary>
    /// Cet advtree apporte enable wait anim, message overlay et swith to read only
    /// </summary>
    public partial class SpTreeView : AdvTree, SOLVEVANReadOnly
    {
		/// <summary>
		/// Used only by InvokeNodeClick: parent names are joined with this separator, the prefix is
		/// put in front, and every occurrence of the removed text is deleted from the whole
		/// message.
		/// </summary>
		private const string DebugPathSeparator = ".";
		private const string DebugPathPrefix = "Path: ";
		private const string DebugPathRemovedText = "Panel";
		private const string DebugMessageTitle = "Debug";

		/// <summary>
		/// Holds the selected text colour as it was before the unfocused colour was first applied,
		/// so OnGotFocus can put it back; it is captured once and then reused.
		/// </summary>
		private Color? _focusedSelectedNodeTextcolor;
		private WaitAnim _waitAnim;
		private MessageOverlay _messageOverlay;
		private Timer _animationTimer;
		/// <summary>
		/// The SpNode and SpCell under the pointer whose tooltip is pending on the timer or already
		/// shown; after OnMouseMove at most one of the two is set, because DoHideToolTips clears
		/// both first.
		/// </summary>
		private SpNode? _mouseOveredSpNodeMessageFingered;
		private SpCell? _mouseOveredSpCellMessageFingered;
		/// <summary>
		/// False until FillColumnContextMenu has added the column items; reset whenever a new menu
		/// instance is created.
		/// </summary>
		private bool _columnMenuItemsCreated;
		/// <summary>
		/// Set once LoadConfig has handled a nonblank control key, so later calls do nothing.
		/// </summary>
		private bool _configInited;
		/// <summary>
		/// Configuration key found by LoadConfig and reused by SaveConfig to reach the same
		/// section.
		/// </summary>
		private string? _exePath;
		private DpiEx dpiManager;

		/// <summary>
		/// The checked nodes of the whole tree, depth first (another version's member, named by 143's data checker).
		/// </summary>
		[Browsable(false)]
		public List<Node> CheckedNodes
		{
			// Each read builds a new list, so changes to it do not affect the tree.
			get
			{
				List<Node> nodes = new List<Node>();
				AddCheckedNodes(Nodes, nodes);
				return nodes;
			}
		}

		/// <summary>
		/// Walks the tree in pre-order, adding a node before its children; children of an unchecked
		/// node are still visited. For example, unchecked A with checked child B, then checked
		/// sibling C, gives [B, C].
		/// </summary>
		private static void AddCheckedNodes(NodeCollection nodes, List<Node> checkedNodes)
		{
			foreach (Node node in nodes)
			{
				if (node.Checked)
					checkedNodes.Add(node);
				AddCheckedNodes(node.Nodes, checkedNodes);
			}
		}

		private Color? _unfocusedSelectedNodeTextcolor;
		/// <summary>
		/// Gets or sets alternative color to use for node text color when tree looses focus. This allows
		/// to provide different text color when tree is selected and when it is not, if this property is set
		/// to null general coloring based Style is used. For example you may want to use black text color for
		/// selected nodes when control has focus and for unfocused selected nodes text color could be set to Gray.
		/// </summary>
		[Browsable(false)]
		public Color? UnfocusedSelectedNodeTextcolor
		{
			get { return _unfocusedSelectedNodeTextcolor; }
			// Ignored entirely, value not even stored, while NodeStyleSelected is null. Otherwise
			// a non-null value is applied at once, saving the current text colour as the focused
			// colour the first time; setting null keeps whatever TextColor is current.
			set
			{
				if (NodeStyleSelected != null)
				{
					_unfocusedSelectedNodeTextcolor = value;
					if (_unfocusedSelectedNodeTextcolor.HasValue)
					{
						if (_focusedSelectedNodeTextcolor == null) _focusedSelectedNodeTextcolor = NodeStyleSelected.TextColor;
						NodeStyleSelected.TextColor = _unfocusedSelectedNodeTextcolor.Value;
					}
				}
			}
		}

		private bool _enableWaitAnim;
        /// <summary>
        /// Active l'animation d'attente si true.
        /// </summary>
        public bool EnableWaitAnim
        {
            get { return _enableWaitAnim; }
            // The control is disabled while the animation is on and re-enabled when it is turned
            // off; the early return keeps repeated assignments from touching Enabled.
            set
            {
                if (_enableWaitAnim == value) return;
                Enabled = !value;
                _enableWaitAnim = value;
                // After Dispose the animation is null, so the flag is only stored.
                if (_waitAnim is not null)
                {
                    _waitAnim.Enabled = _enableWaitAnim;
                }
            }
        }
		private bool _readonly;
		/// <summary>
		/// Affecte ou récupère  le paramètre <c>Readonly</c> du contrôle
		/// </summary>
		[Browsable(true)]
		[DefaultValue(false)]
		[Description("Permet de passer le contrôle en lecture seule.")]
		[Category("Fabrikam")]
		public bool Readonly
		{
			get => _readonly;
			// The change check avoids a repaint when the value does not change; SwitchToReadOnly
			// applies the matching background.
			set
			{
				if (_readonly == value) return;
				_readonly = value;
				SwitchToReadOnly();
			}
		}

		private Color _backColor = Color.Empty;
		/// <inheritdoc/>
		public override Color BackColor
		{
			get { return _backColor; }
			// The getter returns the stored field, not the base value; the colour reaches the
			// screen only through BackgroundStyle, so while read-only the grey stays and the new
			// colour shows once read-only is cleared.
			set
			{
				if (_backColor == value) return;
				_backColor = value;
				SwitchToReadOnly();
			}
		}

		private bool _enableMassageOverlay;
        /// <summary>
        /// Active l'affichage des messages accodés à certaine erreurs de l'opérateur si true.
        /// </summary>
        public bool EnableMassageOverlay
        {
            get { return _enableMassageOverlay; }
            set
            {
                // Like EnableWaitAnim, enabling the overlay disables the control and disabling it
                // re-enables the control.
                if (_enableMassageOverlay == value) return;
                Enabled = !value;
                _enableMassageOverlay = value;
                _messageOverlay.Enabled = value;
            }
        }

        /// <summary>
        /// Affecte ou récupère le message affiché sur <c>MessageOverlay</c>.
        /// </summary>
        public string MessageOverlay
        {
            get { return _messageOverlay.MessageString; }
            // Assigns only when the text differs from the current message.
            set { if (value != _messageOverlay.MessageString) _messageOverlay.MessageString = value; }
        }

		private bool _suspendExpandChanging;
		/// <summary>
		/// Affecte  ou récupère le paramètre <c>SuspendExpandChanging</c> du contrôle.
		/// </summary>
		public bool SuspendExpandChanging
		{
			get { return _suspendExpandChanging; }
			set { _suspendExpandChanging = value; }
		}

		private ContextMenuBar? _menu;
		/// <summary>
		/// Récupère ou affecte le context menu bar.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(false)]
		[Description("Récupère ou affecte le context menu bar.")]
		[Category("Fabrikam")]
		public ContextMenuBar? Menu
		{
			get => _menu;
			set => _menu = value;
		}

		private bool _showColumnContextMenu = false;

		/// <summary>
		/// Permet d'afficher ou masquer le menu contextuel d'affichage des colonnes.
		/// </summary>
		[Category("Fabrikam")]
		[Description("Permet d'afficher ou masquer le menu contextuel d'affichage des colonnes.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowColumnContextMenu
		{
			get => _showColumnContextMenu;
			// True creates the menu objects, with items filled on the first header right-click;
			// false detaches and disposes them.
			set
			{
				if (_showColumnContextMenu == value) return;
				_showColumnContextMenu = value;
				CreateColumnContextMenu();
			}
		}

		private bool _expandNodeOnDoubleClick = true;


		/// <summary>
		/// Indique si on souhaite que les actions expand/collapse interviennent lors d'un double clic
		/// </summary>
		[Category("Fabrikam")]
		[Description("Indique si on souhaite que les actions expand/collapse interviennent lors d'un double clic")]
		[Browsable(true)]
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ExpandNodeOnDoubleClick
		{
			get => _expandNodeOnDoubleClick;
			set => _expandNodeOnDoubleClick = value;
		}

		/// <summary>
		/// Le constructeur initialisant les attributs de style.
		/// </summary>
		public SpTreeView()
        {
            // The timer is never started here; OnMouseMove starts it, and its one-second interval
            // is the tooltip delay.
            dpiManager = DpiEx.GetDefault();
            _backColor = base.BackColor;
            ExpandLineColor = Variables.TreeExpandLineColor;
            DoubleBuffered = true;
            _animationTimer = new Timer();
            _animationTimer.Interval = 1000;
            _animationTimer.Tick += OnAnimationTimerTick;
            _waitAnim = new WaitAnim(this);
            _messageOverlay = new MessageOverlay(this);
            BeforeExpand += OnExpandableParentBeforeExpand;
            BeforeCollapse += OnExpandableParentBeforeCollapse;
            MouseDown += OnMouseDown;
        }

		/// <inheritdoc/>
		protected override void InvokeNodeClick(TreeNodeMouseEventArgs e)
		{
			// Runs only with a debugger attached and both left Ctrl and left Shift held, checked
			// through the WPF Keyboard class. The path is built from the outermost parent down: a
			// form "MainForm" holding "LeftPanel" holding "tree1" gives "Path:
			// MainForm.Left.tree1" once "Panel" is removed, followed by DebugQuery on the next
			// line. The inner catch keeps a partial path and the outer catch swallows any error,
			// so the normal click is unaffected.
			base.InvokeNodeClick(e);
			if (System.Diagnostics.Debugger.IsAttached)
			{
				if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl))
				{
					if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift))
					{
						try
						{
							string path = "";
							try
							{
								path = Name;
								for (Control? parent = Parent; parent != null; parent = parent.Parent)
								{
									path = parent.Name + DebugPathSeparator + path;
								}
							}
							catch
							{
							}
							path = DebugPathPrefix + path;
							path = path + Environment.NewLine + DebugQuery;
							path = path.Replace(DebugPathRemovedText, "");
							MessageBox.Show(path, DebugMessageTitle, ValvoNia.Base.Enums.SP_Message_Image.Info, path, (string?)null);
						}
						catch
						{
						}
					}
				}
			}
		}

        private void SwitchToReadOnly()
        {
            // Both gradient colours get the same value so the background is flat; Refresh repaints
            // at once instead of waiting for the next invalidation.
            if (_readonly)
            {
				BackgroundStyle.BackColor = Color.FromArgb(244, 244, 244);
				BackgroundStyle.BackColor2 = Color.FromArgb(244, 244, 244);

			}
			else
			{
				BackgroundStyle.BackColor = _backColor;
				BackgroundStyle.BackColor2 = _backColor;
			}
			Refresh();
		}

        /// <summary>
        /// Records the node so DoHideToolTips can later hide its tooltip; a null node does nothing.
        /// </summary>
        private void DoShowSpNodeToolTip(SpNode node)
		{
			if (node == null) return;
			node.NodeSuperTooltipProvider.Show();
			_mouseOveredSpNodeMessageFingered = node;
		}
		private void DoShowSpCellToolTip(SpCell cell)
		{
			if (cell == null) return;
			cell.CellSuperTooltipProvider.Show();
			_mouseOveredSpCellMessageFingered = cell;
		}
		/// <summary>
		/// Hides and clears both recorded items; clearing them also makes a pending timer tick show
		/// nothing.
		/// </summary>
		private void DoHideToolTips()
		{
			if (_mouseOveredSpCellMessageFingered != null)
			{
				_mouseOveredSpCellMessageFingered.CellSuperTooltipProvider.Hide();
				_mouseOveredSpCellMessageFingered = null;
			}
			if (_mouseOveredSpNodeMessageFingered != null)
			{
				_mouseOveredSpNodeMessageFingered.NodeSuperTooltipProvider.Hide();
				_mouseOveredSpNodeMessageFingered = null;
			}
		}
		/// <summary>
		/// Stopping the timer first makes each hover fire only once; a recorded cell takes
		/// precedence over a node.
		/// </summary>
		private void OnAnimationTimerTick(object sender, EventArgs e)
		{
			_animationTimer.Stop();
			if (_mouseOveredSpCellMessageFingered != null)
			{
				DoShowSpCellToolTip(_mouseOveredSpCellMessageFingered);
			}
			else if (_mouseOveredSpNodeMessageFingered != null)
			{
				DoShowSpNodeToolTip(_mouseOveredSpNodeMessageFingered);
			}
		}
		/// <summary>
		/// These menu fields are created by CreateColumnContextMenu and set back to null when the
		/// menu is switched off.
		/// </summary>
		private ContextMenuBar _columnContextMenu;
		private ButtonItem _buttonItem;
		private List<string> _columnNames;

		/// <summary>
		/// When enabled it keeps an existing menu and only creates one if none exists, so calling
		/// it on every right-click is harmless. When disabled it detaches the menu from this
		/// control before disposing it.
		/// </summary>
		private void CreateColumnContextMenu()
		{
			if (_showColumnContextMenu)
			{
				if (_columnContextMenu == null)
				{
					_columnContextMenu = new ContextMenuBar();
					_columnNames = new List<string>();
					_buttonItem = new ButtonItem("Columns");
					_columnContextMenu.Items.Add(_buttonItem);
					_columnMenuItemsCreated = false;
				}
			}
			else
			{
				if (_columnContextMenu != null)
				{
					_columnContextMenu.SetContextMenuEx(this, null);
					_columnContextMenu.Dispose();
					_columnContextMenu = null;
				}
				if (_buttonItem != null)
				{
					_buttonItem.Dispose();
					_buttonItem = null;
				}
				_columnNames = null;
			}
		}

		private void FillColumnContextMenu()
		{
			// Columns with blank header text or registered as invisible get no menu item.
			foreach (ColumnHeader column in Columns)
			{
				if (string.IsNullOrWhiteSpace(column.Text) || IsInvisibleColumnHeader(column))
					continue;

				AddColumnItem(column);
			}

			_columnMenuItemsCreated = true;
		}

		private void AddColumnItem(ColumnHeader column)
		{
			// The "#" plus column name becomes the item name, which
			// Add/RemoveInvisibleColumnHeader look up. The Tag carries the column name for
			// ColumnCheckBoxChanged, and AutoCheckOnClick makes a click toggle Checked so
			// CheckedChanged fires.
			var item = new ButtonItem($"#{column.Name}", column.Text);
			item.Tag = column.Name;
			item.Checked = column.Visible;
			item.CheckedChanged += ColumnCheckBoxChanged;
			item.AutoCheckOnClick = true;
			_buttonItem.SubItems.Add(item);
		}

		private void ColumnCheckBoxChanged(object sender, EventArgs e)
		{
			// Looks up the column by name and mirrors the check state onto its visibility.
			if (sender is ButtonItem item)
				Columns[(string)item.Tag].Visible = item.Checked;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			// The saved layout is loaded only if ShowColumnContextMenu is already true when the
			// handle is created, and never in the designer.
			if (_showColumnContextMenu && !base.DesignMode)
				LoadConfig();
		}

		/// <summary>
		/// Each column with a stored element gets its width and visibility, and its display index
		/// unless -1 is stored, which keeps the current order. Columns without an element are left
		/// as they are. The configuration is closed even when no section exists. A blank key leaves
		/// _configInited false, so each call retries.
		/// </summary>
		public void LoadConfig()
		{
			if (!_configInited)
			{
				_exePath = SpTreeViewConfig.GetUserControlName(this);
				if (!string.IsNullOrWhiteSpace(_exePath))
				{
					Configuration cfg = SpConfiguration.UserConfigFile;
					SpTreeViewSection section = SpTreeViewConfig.GetSection(cfg, _exePath, Name);

					if (section != null)
					{
						ColumnElement columnElement = null;
						foreach (ColumnHeader column in Columns)
						{
							columnElement = section.Columns[column.Name];
							if (columnElement != null)
							{
								if (columnElement.DisplayIndex != -1)
								{
									column.DisplayIndex = columnElement.DisplayIndex;
								}
								column.Width.Absolute = columnElement.Width;
								column.Visible = columnElement.Visible;
							}
						}
					}
					ValvoNia.Base.Configuration.SpConfiguration.Close(ref cfg);
					_configInited = true;
				}
			}
		}

		public void SaveConfig()
		{
			// Uses the key found by LoadConfig. Each column updates its element, or adds a new one
			// when the section has none, and then the configuration is written once.
			SpTreeViewSection section = SpTreeViewConfig.GetSection(SpConfiguration.UserConfigFile, _exePath, Name);
			ColumnElement columnElement;

			foreach (ColumnHeader column in Columns)
			{
				columnElement = section.Columns[column.Name];
				if (columnElement != null)
				{
					columnElement.Width = column.Width.Absolute;
					columnElement.DisplayIndex = column.DisplayIndex;
					columnElement.Visible = column.Visible;
				}
				else
				{
					columnElement = new ColumnElement(column.Name, column.Width.Absolute, column.Visible,
						false, column.DisplayIndex);
					section.Columns.Add(columnElement);
				}
			}
			ValvoNia.Base.Configuration.SpConfiguration.Save();
		}

        private bool _doubleMouseClick;
        /// <summary>
        /// Records whether this press is part of a double click (Clicks &gt; 1) so the expand and
        /// collapse handlers can tell double clicks from single ones.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks > 1)
            {
                _doubleMouseClick = true;
            }
            else
            {
                _doubleMouseClick = false;
            }
        }

		private void OnExpandableParentBeforeExpand(object sender, AdvTreeNodeCancelEventArgs e)
		{
			// Cancels the expand only when double-click expansion is turned off and the last press
			// was a double click. The flag is cleared either way, so a later expansion that is not
			// a double click is not cancelled.
			if (!ExpandNodeOnDoubleClick)
			{
                if (_doubleMouseClick)
				{
					e.Cancel = true;
				}
			}
			_doubleMouseClick = false;
        }

		private void OnExpandableParentBeforeCollapse(object sender, AdvTreeNodeCancelEventArgs e)
		{
			// Same rule as OnExpandableParentBeforeExpand, applied to collapsing.
			if (!ExpandNodeOnDoubleClick)
			{
				if (_doubleMouseClick)
				{
					e.Cancel = true;
				}
			}
			_doubleMouseClick = false;

        }
        protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);

			// Only acts when an unfocused colour is set. It captures the focused colour the first
			// time if the setter has not already done so, then applies the unfocused colour.
			if (_unfocusedSelectedNodeTextcolor.HasValue)
			{
				if (NodeStyleSelected != null)
				{
					if (_focusedSelectedNodeTextcolor == null)
						_focusedSelectedNodeTextcolor = NodeStyleSelected.TextColor;
					NodeStyleSelected.TextColor = _unfocusedSelectedNodeTextcolor.Value;
				}
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);

			// Restores the focused colour captured earlier, or captures the current colour first
			// if none was saved yet.
			if (_unfocusedSelectedNodeTextcolor.HasValue)
			{
				if (NodeStyleSelected != null)
				{
					if (_focusedSelectedNodeTextcolor == null)
						_focusedSelectedNodeTextcolor = NodeStyleSelected.TextColor;
					NodeStyleSelected.TextColor = _focusedSelectedNodeTextcolor.Value;
				}
			}
		}
		/// <inheritdoc/>
		protected override void OnBeforeCellEdit(CellEditEventArgs e)
		{
			base.OnBeforeCellEdit(e);
			// Base handlers run first, then read-only mode cancels the edit.
			if (_readonly)
			{
				e.Cancel = true;
			}
		}
		/// <inheritdoc/>
		protected override void OnBeforeNodeDragStart(AdvTreeNodeCancelEventArgs e)
		{
			base.OnBeforeNodeDragStart(e);
			// Read-only mode cancels node dragging after the base handlers have run.
			if (_readonly)
			{
				e.Cancel = true;
			}
		}
		/// <inheritdoc/>
		protected override void OnDragOver(System.Windows.Forms.DragEventArgs drgevent)
		{
			base.OnDragOver(drgevent);
			if (_readonly)
			{
				// Forcing the effect to None after the base handler means no drop is accepted in
				// read-only mode.
				drgevent.Effect = DragDropEffects.None;
			}
		}
		/// <inheritdoc/>
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseMove(e);

			// The cell under the pointer is checked before the node. Staying on the same SpCell
			// returns early so the timer is not restarted on every move. A new cell hides any
			// tooltip, is recorded, and restarts the one-second delay. A cell that is not an
			// SpCell falls through to the node check.
			var c = GetCellAt(e.X, e.Y);
			if (c != null)
			{
				if (c is SpCell)
				{
					SpCell cell = (SpCell)c;
					if (cell == _mouseOveredSpCellMessageFingered)
					{
						return;
					}
					DoHideToolTips();
					if (cell != null)
					{
						_mouseOveredSpCellMessageFingered = cell;
						_animationTimer.Stop();
						_animationTimer.Start();
					}
					return;
				}
			}
			var n = GetNodeAt(e.X, e.Y);
			if (n is SpNode)
			{
				SpNode node = (SpNode)n;
				// Moving within the same SpNode leaves the pending timer running. Over an area
				// without an SpNode nothing changes, so a shown tooltip stays until a click, a
				// mouse leave or another item.
				if (node != _mouseOveredSpNodeMessageFingered)
				{
					DoHideToolTips();
					if (node != null)
					{
						_mouseOveredSpNodeMessageFingered = node;
						_animationTimer.Stop();
						_animationTimer.Start();
					}
				}
			}
		}
		/// <inheritdoc/>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Any press hides the tooltip. The timer keeps running, but with the fields cleared
			// its tick shows nothing.
			DoHideToolTips();
		}
		/// <inheritdoc/>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			DoHideToolTips();
			// Stopping the timer keeps a tooltip from appearing after the pointer has left.
			_animationTimer.Stop();
		}
		/// <inheritdoc/>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);
			// The animation colour is chosen on every paint while it is enabled. Both overlays are
			// drawn after the base paint so they sit on top of the nodes.
			if (_waitAnim.Enabled)
			{
				// Sp2022 (another version's scheme): chosen as Sp2025, the dark scheme whose colour this is.
				if (ValvoNia.UI.Variables.SoftStyle == Core.UI.Enums.ColorSchemePlm.Sp2025)
				{
					_waitAnim.Color = ValvoNia.Base.Constants.ColorStyle.Sp2025.DarkBlue;
				}
				else
				{
					_waitAnim.Color = Color.Blue;
				}
			}
			_waitAnim.Draw(e.Graphics);
			_messageOverlay.Draw(e.Graphics);
		}
		/// <inheritdoc/>
		protected override void OnColumnHeaderMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.OnColumnHeaderMouseDown(sender, e);

			if (e.Button == MouseButtons.Right)
			{
				if (_showColumnContextMenu)
				{
					// Makes sure the menu objects exist, fills them once per menu instance, and
					// attaches the menu only when it has items, so no empty popup appears.
					CreateColumnContextMenu();

					if (!_columnMenuItemsCreated)
						FillColumnContextMenu();

					if (_buttonItem.SubItems.Count > 0)
						_columnContextMenu.SetContextMenuEx(this, _buttonItem);
				}
			}
		}
		/// <inheritdoc/>
		protected override void Dispose(bool disposing)
		{
			// Config is saved before base.Dispose, while the columns can still be read. Switching
			// the menu flag off and calling CreateColumnContextMenu then disposes the menu
			// objects.
			if (_animationTimer != null)
			{
				_animationTimer.Stop();
				_animationTimer.Dispose();
				_animationTimer.Tick -= OnAnimationTimerTick;
				_animationTimer = null;
			}
			if (_waitAnim != null)
			{
				_waitAnim.Enabled = false;
				_waitAnim.Dispose();
				_waitAnim = null;
			}
			if (_messageOverlay != null)
			{
				_messageOverlay.Dispose();
				_messageOverlay = null;
			}
			if (_showColumnContextMenu)
			{
				if(!DesignMode)
				{
					SaveConfig();
				}
			}
			_showColumnContextMenu = false;
			CreateColumnContextMenu();
			base.Dispose(disposing);
		}

		public void ScaleColumns()
		{
			// Uses the DPI manager taken in the constructor.
			ScaleColumns(this.Columns, dpiManager);
		}

		/// <summary>
		/// Columns kept out of the column menu; the list is created on first use and may hold
		/// duplicates.
		/// </summary>
		private List<ColumnHeader> invisibleColumnHeaders;

		public void AddInvisibleColumnHeader(params ColumnHeader[] columnHeaders)
		{
			if (invisibleColumnHeaders == null)
			{
				invisibleColumnHeaders = new List<ColumnHeader>();
			}
			invisibleColumnHeaders.AddRange(columnHeaders);

			// Menu items already built for these columns are removed by their "#" name.
			if (_buttonItem != null)
			{
				foreach (var columnHeader in columnHeaders)
				{
					if (_buttonItem.SubItems.Contains($"#{columnHeader.Name}"))
					{
						_buttonItem.SubItems.Remove($"#{columnHeader.Name}");
					}
				}
			}
		}

		public void RemoveInvisibleColumnHeader(params ColumnHeader[] columnHeaders)
		{
			if (invisibleColumnHeaders != null)
			{
				foreach (var columnHeader in columnHeaders)
				{
					// List.Remove drops only the first matching entry. If the menu exists and has
					// no item for the column, a new item is appended at the end.
					invisibleColumnHeaders.Remove(columnHeader);

					if (_buttonItem != null)
					{
						if (!_buttonItem.SubItems.Contains($"#{columnHeader.Name}"))
						{
							AddColumnItem(columnHeader);
						}
					}
				}
			}
		}

		public bool IsInvisibleColumnHeader(ColumnHeader columnHeader)
		{
			// Compares by reference, so only the same ColumnHeader instances match.
			return invisibleColumnHeaders != null &&
				   invisibleColumnHeaders.Exists(match => (match == columnHeader));
		}

        /// <summary>
        /// Extra text shown below the control path in the debug message box.
        /// </summary>
        public string DebugQuery { get; set; }

		public static void ScaleColumns(ColumnHeaderCollection columns, DpiEx? dpiManager = null)
        {
            if (columns == null)
            {
                throw new ArgumentNullException(nameof(columns));
            }
            if (dpiManager == null)
            {
                dpiManager = DpiEx.GetDefault();
            }
            foreach (ColumnHeader column in columns)
            {
                // Only columns whose relative width is 0 are rescaled; their absolute width is
                // passed through the manager's GetX. A null manager falls back to the default one.
                if (column.Width.Relative == 0)
                {
                    column.Width.Absolute = dpiManager.GetX(column.Width.Absolute);
                }
            }
        }

		void SOLVEVANReadOnly.SetReadOnly(bool value)
		{
			// Goes through Readonly so the change check and the background repaint both apply.
			Readonly = value;
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
		}
	}
}
