/*
 * Shows the blocks of an Eyeshot workspace as a tree and lets the user toggle each block's
 * visibility. Assigning ViewportEyeshot subscribes to its work events. WorkUnitStart turns on the
 * tree's wait animation, and WorkCompleted rebuilds the tree with one BlockNode per workspace
 * block. Pressing space flips the visibility of the selected block nodes, and each node's
 * VisibleChanged event redraws both the tree and the viewport.
 */
using System;

namespace ElnoRa.Graphics.Cad
{
	public class EyeshotBlocTreeview : ValvoNia.UI.SpUserControl
	{
		private ElnoRa.Graphics.Viewports.ViewportEyeshot viewportEyeshot;
		private bool showSubItems;
		private System.ComponentModel.IContainer components;
		private DevComponents.AdvTree.ColumnHeader columnHeader1;
		private DevComponents.AdvTree.ColumnHeader columnHeader2;
		private SpTreeView spTreeView;
		private DevComponents.AdvTree.Node node1;
		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		internal DevComponents.AdvTree.ColumnHeader colColor;
		/// <summary>
		/// Bound to spTreeView through ManagedControl in InitializeComponent.
		/// </summary>
		internal TreeViewConfigManager treeViewConfigManager;

		[System.ComponentModel.Description("Viewport Eyeshot du formulaire")]
		public ElnoRa.Graphics.Viewports.ViewportEyeshot ViewportEyeshot
		{
			get
			{
				return viewportEyeshot;
			}
			set
			{
				// Unhooks the previous viewport before switching, so a replaced viewport no longer
				// drives this tree and duplicate handlers are never attached.
				if (viewportEyeshot != null)
				{
					((devDept.Eyeshot.Control.Workspace)viewportEyeshot).WorkCompleted -= ViewportEyeshot_WorkCompleted;
					viewportEyeshot.WorkUnitStart -= ViewportEyeshot_WorkUnitStart;
				}
				viewportEyeshot = value;
				if (viewportEyeshot != null)
				{
					((devDept.Eyeshot.Control.Workspace)viewportEyeshot).WorkCompleted += ViewportEyeshot_WorkCompleted;
					viewportEyeshot.WorkUnitStart += ViewportEyeshot_WorkUnitStart;
				}
			}
		}

		[System.ComponentModel.Description("Indique si on souhaite afficher les entités présente dans chaque calque")]
		public bool ShowSubItems
		{
			get
			{
				return showSubItems;
			}
			set
			{
				showSubItems = value;
			}
		}

		public EyeshotBlocTreeview()
		{
			// This must run first, because spTreeView is created there and is null before it.
			InitializeComponent();
			((System.Windows.Forms.Control)spTreeView).KeyPress += TreeView_KeyPress;
			// The wait animation shows until the first load completes, since no blocks exist yet.
			spTreeView.EnableWaitAnim = true;
		}

		/// <summary>
		/// Turns the wait animation on; it stays on until WorkCompleted clears it after the
		/// rebuild.
		/// </summary>
		private void ViewportEyeshot_WorkUnitStart(object sender, EventArgs e)
		{
			spTreeView.EnableWaitAnim = true;
		}

		private void ViewportEyeshot_WorkCompleted(object sender, devDept.WorkCompletedEventArgs e)
		{
			spTreeView.EnableWaitAnim = true;
			// The tree is rebuilt from the workspace blocks only once loading completes, so it
			// reflects the final drawing state.
			RefreshBlocks();
			// Clearing the flag only after RefreshBlocks keeps the animation visible for the whole
			// rebuild.
			spTreeView.EnableWaitAnim = false;
		}

		private void TreeView_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only the space bar is handled; other keys are left to the tree.
			if (e.KeyChar == ' ')
			{
				((DevComponents.AdvTree.AdvTree)spTreeView).BeginUpdate();
				// The count is read once before the loop. With three selected nodes, i = 0 and 1
				// pass false and i = 2 passes true.
				int count = ((DevComponents.AdvTree.AdvTree)spTreeView).SelectedNodes.Count;
				for (int i = 0; i < count; i++)
				{
					// Selected nodes that are not BlockNode instances come back null from the cast
					// and are skipped.
					BlockNode blockNode = ((DevComponents.AdvTree.AdvTree)spTreeView).SelectedNodes[i] as BlockNode;
					// The last node passes true so only that call triggers the redraw; passing
					// true for every node would refresh the viewport once per selected block.
					if (blockNode != null)
					{
						// Each node is flipped on its own, so in a mixed selection the visible
						// blocks are hidden and the hidden blocks are shown.
						blockNode.CheckNode(!blockNode.Visible, i == count - 1);
					}
				}
				((DevComponents.AdvTree.AdvTree)spTreeView).EndUpdate();
			}
		}

		private void BlockNode_VisibleChanged(object sender, EventArgs e)
		{
			((System.Windows.Forms.Control)spTreeView).Refresh();
			// Any visibility change redraws both the tree and the viewport. This requires
			// ViewportEyeshot to be set.
			viewportEyeshot.RefreshViewport(false);
		}

		/// <summary>
		/// ClearAndDisposeAllNodes also removes the designer's node1 and any nodes from an earlier
		/// load, so repeated loads do not stack up.
		/// </summary>
		private void RefreshBlocks()
		{
			((DevComponents.AdvTree.AdvTree)spTreeView).BeginUpdate();
			((DevComponents.AdvTree.AdvTree)spTreeView).ClearAndDisposeAllNodes();
			// Each workspace block gets one top-level node, and the handler is attached after
			// CreateNode.
			foreach (devDept.Eyeshot.Block block in ((devDept.Eyeshot.Control.Workspace)viewportEyeshot).Blocks)
			{
				BlockNode blockNode = new BlockNode(block);
				((DevComponents.AdvTree.AdvTree)spTreeView).Nodes.Add(blockNode);
				blockNode.CreateNode();
				blockNode.VisibleChanged += BlockNode_VisibleChanged;
			}
			((DevComponents.AdvTree.AdvTree)spTreeView).EndUpdate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The tree gets three columns in the order columnHeader2, colColor (hidden) and
		/// columnHeader1. One placeholder node is added here and is removed by the first
		/// RefreshBlocks. MultiSelect is enabled, which the space-bar toggle relies on.
		/// </summary>
		private void InitializeComponent()
		{
			columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
			columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
			spTreeView = new SpTreeView();
			colColor = new DevComponents.AdvTree.ColumnHeader();
			node1 = new DevComponents.AdvTree.Node();
			nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			treeViewConfigManager = new TreeViewConfigManager();
			((System.ComponentModel.ISupportInitialize)spTreeView).BeginInit();
			base.SuspendLayout();
			columnHeader1.Name = global::eu.bst(445);
			columnHeader1.Text = global::eu.bst(411);
			columnHeader1.Width.Absolute = 150;
			columnHeader2.Name = global::eu.bst(37);
			columnHeader2.Text = global::eu.bst(45);
			columnHeader2.Width.Absolute = 150;
			((System.Windows.Forms.Control)spTreeView).AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			((DevComponents.AdvTree.AdvTree)spTreeView).BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
			((DevComponents.AdvTree.AdvTree)spTreeView).BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
			((DevComponents.AdvTree.AdvTree)spTreeView).BackgroundStyle.Class = global::eu.bst(213);
			((DevComponents.AdvTree.AdvTree)spTreeView).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			((DevComponents.AdvTree.AdvTree)spTreeView).Columns.Add(columnHeader2);
			((DevComponents.AdvTree.AdvTree)spTreeView).Columns.Add(colColor);
			((DevComponents.AdvTree.AdvTree)spTreeView).Columns.Add(columnHeader1);
			((System.Windows.Forms.Control)spTreeView).Dock = System.Windows.Forms.DockStyle.Fill;
			spTreeView.EnableMassageOverlay = false;
			spTreeView.EnableWaitAnim = false;
			((DevComponents.AdvTree.AdvTree)spTreeView).ExpandLineColor = System.Drawing.Color.Black;
			spTreeView.ExpandNodeOnDoubleClick = true;
			((DevComponents.AdvTree.AdvTree)spTreeView).GridRowLines = true;
			((DevComponents.AdvTree.AdvTree)spTreeView).LicenseKey = global::eu.bst(387);
			((System.Windows.Forms.Control)spTreeView).Location = new System.Drawing.Point(0, 0);
			spTreeView.Menu = null;
			spTreeView.MessageOverlay = "";
			((DevComponents.AdvTree.AdvTree)spTreeView).MultiSelect = true;
			((System.Windows.Forms.Control)spTreeView).Name = global::eu.bst(3);
			((DevComponents.AdvTree.AdvTree)spTreeView).Nodes.AddRange(new DevComponents.AdvTree.Node[] { node1 });
			((DevComponents.AdvTree.AdvTree)spTreeView).NodesConnector = nodeConnector1;
			((DevComponents.AdvTree.AdvTree)spTreeView).NodeStyle = elementStyle1;
			((DevComponents.AdvTree.AdvTree)spTreeView).PathSeparator = global::eu.bst(29);
			((System.Windows.Forms.Control)spTreeView).Size = new System.Drawing.Size(331, 311);
			((DevComponents.AdvTree.AdvTree)spTreeView).Styles.Add(elementStyle1);
			spTreeView.SuspendExpandChanging = false;
			((System.Windows.Forms.Control)spTreeView).TabIndex = 1;
			colColor.Name = global::eu.bst(101);
			colColor.Text = global::eu.bst(108);
			colColor.Visible = false;
			colColor.Width.Absolute = 150;
			node1.Name = global::eu.bst(113);
			nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			elementStyle1.Name = global::eu.bst(123);
			elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
			((ElnoRa.ControlConfigManager.ControlConfigManagerBase<SpTreeView>)treeViewConfigManager).ManagedControl = spTreeView;
			base.Controls.Add(spTreeView);
			base.Name = global::eu.bst(49);
			base.Size = new System.Drawing.Size(331, 311);
			((System.ComponentModel.ISupportInitialize)spTreeView).EndInit();
			base.ResumeLayout(false);
		}
	}
}
