/*
 * Shows a dictionary of CadBlock objects as a checkable tree, with one BlockNode per entry. Each
 * node has cells for the key, the description and the entity number. Assigning Blocks rebuilds the
 * nodes and then restyles the tree: the background is white when a dictionary is set and a theme
 * colour when it is null. The global style-change event reapplies that styling. When a check
 * changes on a cell that belongs to a BlockNode, that node is passed on through
 * SelectedBlockCheckedChanged inside a BlockNodeEventArgs.
 */
#region Using Directives
using Variables = ValvoNia.UI.Variables;
using Traduction = ValvoNia.Base.Traduction;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;

using ValvoNia.Base;
using ValvoNia.UI;
using ElnoRa;

using ValvoNia.Cad;
#endregion

namespace ElnoRa.Cad
{
	public class CadBlocksControl : SpUserControl{

		#region Variable Declarations
		private Dictionary<string, CadBlock> _Blocks;
		#endregion

		#region Properties
		/// <summary>
		/// The field is stored before the tree is refilled and restyled because both methods read
		/// Blocks; assigning null empties the tree and switches back to the theme background.
		/// </summary>
		public Dictionary<string, CadBlock> Blocks {
			get { 
				return _Blocks; }
			set { 
				_Blocks = value;
				FillTreeViewCadLayer();
				UIChanged();
			}
		}
		#endregion

		#region Events
		internal event BlockNodeEventHandler SelectedBlockCheckedChanged;
		#endregion

		#region Constructor & Destructor
		public CadBlocksControl() : base()
		{
			InitializeComponent();
			
			// The handler is a static event, so it is removed again in Dispose; otherwise the
			// static event would keep this control reachable.
			Variables.SoftStyleChanged += new EventHandler(SoftStyleChangedHandler);

			this.cTreeView.AfterCheck += new AdvTreeCellEventHandler(this.cBlockTreeView_AfterCheck);

			// _Blocks is still null here, so the tree starts with the theme background.
			this.UIChanged();

			this._Blocks = null;
		}

		protected override void Dispose(bool disposing)
		{
			Variables.SoftStyleChanged -= new EventHandler(SoftStyleChangedHandler);

			if (disposing && (components != null)) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Methods

		protected virtual void SoftStyleChangedHandler(object sender, EventArgs e)
		{
			this.UIChanged();
		}

		/// <summary>Met à jour le style des contrôles dans cette uc. </summary>
		private void UIChanged() 
		{
			if (Blocks != null)
			{
				this.cTreeView.BackColor = Color.White;
			}
			else
			{
				this.cTreeView.BackColor = Variables.ColorTable.TabControl.Default.BottomBackground.End; 
			}

			// The layout is recalculated and the tree repainted so that the new background shows
			// at once.
			this.cTreeView.RecalcLayout();

			this.cTreeView.Refresh();
		}

		private void FillTreeViewCadLayer()
		{
			// Clearing first means that assigning Blocks again replaces the nodes instead of
			// adding to them; BeginUpdate and EndUpdate group the additions into a single update.
			this.cTreeView.BeginUpdate();
			
			this.cTreeView.Nodes.Clear();
		
			if (Blocks != null)
			{
				foreach (string key in Blocks.Keys)
				{
					
					// The dictionary key becomes both the node's Name and the text of its first
					// added cell.
					BlockNode node = new BlockNode(Blocks[key], key);

					this.cTreeView.Nodes.Add(node);
				}
			}

			this.cTreeView.EndUpdate();

			this.cTreeView.RecalcLayout();

			this.cTreeView.Refresh();
		}

		private void cBlockTreeView_AfterCheck(object sender, AdvTreeCellEventArgs e)
		{
			// The check is forwarded only when the cell's parent is a BlockNode; a null cell or
			// any other node type is ignored.
			if (e.Cell != null)
			{
				Node parent = e.Cell.Parent;
				
				if (parent != null)
				{
					if (parent is BlockNode)
					{
						OnSelectedBlockCheckedChanged((BlockNode)parent);
					}
				}
			}
		}

		private void OnSelectedBlockCheckedChanged(BlockNode node)
		{
			if (SelectedBlockCheckedChanged != null)
			{
				SelectedBlockCheckedChanged(this, new BlockNodeEventArgs(node));
			}
		}

		private System.ComponentModel.IContainer components = null;

		private SpTreeView cTreeView;
		private NodeConnector cNodeConnector;
		private ElementStyle cElementStyle;
		private DevComponents.AdvTree.ColumnHeader cColumnNone;
		private DevComponents.AdvTree.ColumnHeader cDescriptionColumn;
		private DevComponents.AdvTree.ColumnHeader cEntityNumberColumn;
		private DevComponents.AdvTree.ColumnHeader cCheckedColumn;

		#region InitializeComponent
		
		void InitializeComponent() {
			this.cTreeView = new SpTreeView();
			this.cColumnNone = new DevComponents.AdvTree.ColumnHeader();
			this.cDescriptionColumn = new DevComponents.AdvTree.ColumnHeader();
			this.cEntityNumberColumn = new DevComponents.AdvTree.ColumnHeader();
			this.cCheckedColumn = new DevComponents.AdvTree.ColumnHeader();
			this.cNodeConnector = new NodeConnector();
			this.cElementStyle = new ElementStyle();
			((System.ComponentModel.ISupportInitialize)(this.cTreeView)).BeginInit();
			this.SuspendLayout();
			// 
			// blockTreeView
			// 
			this.cTreeView.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.cTreeView.AllowDrop = true;
			this.cTreeView.BackColor = System.Drawing.SystemColors.Window;
			this.cTreeView.BackgroundStyle.Class = "TreeBorderKey";
			this.cTreeView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cTreeView.Columns.Add(this.cColumnNone);
			this.cTreeView.Columns.Add(this.cDescriptionColumn);
			this.cTreeView.Columns.Add(this.cEntityNumberColumn);
			this.cTreeView.Columns.Add(this.cCheckedColumn);
			this.cTreeView.DragDropEnabled = false;
			this.cTreeView.DragDropNodeCopyEnabled = false;
			this.cTreeView.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.cTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cTreeView.Location = new System.Drawing.Point(0, 0);
			this.cTreeView.Name = "blockTreeView";
			this.cTreeView.NodeStyle = this.cElementStyle;
			this.cTreeView.NodesConnector = this.cNodeConnector;
			this.cTreeView.PathSeparator = ";";
			this.cTreeView.Size = new System.Drawing.Size(482, 375);
			this.cTreeView.Styles.Add(this.cElementStyle);
			this.cTreeView.TabIndex = 0;
			// 
			// noneColumn
			// 
			this.cColumnNone.Name = "noneColumn";
			this.cColumnNone.Width.Absolute = 50;
			// 
			// descriptionColumn
			// 
			this.cDescriptionColumn.Name = "descriptionColumn";
			this.cDescriptionColumn.Text = "Description";
			this.cDescriptionColumn.Width.Absolute = 100;
			// 
			// entityNumberColumn
			// 
			this.cEntityNumberColumn.Name = "entityNumberColumn";
			this.cEntityNumberColumn.Text = "Entity Number";
			this.cEntityNumberColumn.Width.Absolute = 120;
			// 
			// checkedColumn
			// 
			this.cCheckedColumn.Name = "checkedColumn";
			this.cCheckedColumn.Text = "Checked";
			this.cCheckedColumn.Width.Absolute = 60;
			// 
			// connector1
			// 
			this.cNodeConnector.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle1
			// 
			this.cElementStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cElementStyle.Name = "elementStyle1";
			this.cElementStyle.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// CadBlocksControl
			// 
			this.Controls.Add(this.cTreeView);
			this.Name = "CadBlocksControl";
			this.Size = new System.Drawing.Size(482, 375);
			((System.ComponentModel.ISupportInitialize)(this.cTreeView)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}

	#region Public Delegates
	/// <summary>
	/// Tree node for one CadBlock that adds three cells: the key, the description and the entity
	/// number.
	/// </summary>
	internal class BlockNode : Node
	{
		private CadBlock _Block;
		private string _Key;

		/// <summary>
		/// The new keyword hides Node.Name with a Cell, while base.Name still receives the key.
		/// </summary>
		private new Cell Name;
		private Cell Description;
		private Cell EntityNumber;

		internal CadBlock Block
		{
			get { 
				return _Block; }
			set { 
				UpdateBlock(value);
			}
		}

		public string Key
		{
			get { 
				return _Key; 
			}
		}

		internal BlockNode(CadBlock block, string key = "") : base()
		{
			this._Key = key;

			UpdateBlock(block);
		}

		/// <summary>
		/// The constructor and the Block setter both run this method. Each cell is created only on
		/// the first call, so later calls overwrite its text instead of appending cells. Checked is
		/// reset to true on every call. For example, an empty key shows the translated "Sans
		/// Titre", and a null block shows an empty description and "0".
		/// </summary>
		private void UpdateBlock(CadBlock value)
		{
			this._Block = value;

			base.CheckBoxVisible = true;

			base.Checked = true;

			base.Text = string.Empty;

			base.Name = _Key;

			if (Name == null)
			{
				Name = new Cell();

				Cells.Add(Name);
			}

			if (!string.IsNullOrEmpty(Key))
			{
				this.Name.Text = _Key;
			}
			else
			{
				this.Name.Text = string.Format("{0}", Traduction.TradWord("Sans Titre"));
			}

			if (Description == null)
			{
				Description = new Cell();

				Cells.Add(Description);
			}
			
			if (value != null)
			{
				Description.Text = _Block.Description;
			}
			else
			{
				Description.Text = string.Empty;
			}

			if (EntityNumber == null)
			{
				EntityNumber = new Cell();

				Cells.Add(EntityNumber);
			}

			if (value != null)
			{
				EntityNumber.Text = _Block.EntityNumber.ToString();
			}
			else
			{
				EntityNumber.Text = "0";
			}
		}
	}

	#region Public Objects

	
	internal class BlockNodeEventArgs : EventArgs
	{
		#region Variable Declarations
		private BlockNode _Node;
		#endregion

		#region Properties
		internal BlockNode Node
		{
			get{ return _Node;}
		}
		#endregion

		internal BlockNodeEventArgs(BlockNode node)
		{
			_Node = node;
		}
	}
	#endregion
	#endregion
}
