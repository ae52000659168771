/*
 * Shows enumeration items as rows in a tree and lets the user pick one item or, in multi-select
 * mode, several. Setting Items rebuilds the rows, naming each node by its value converted to a
 * string and tagging it with its item. SelectedItems reads the selection back through those tags
 * and restores it through those names, so Items must be set first. OK and Cancel store a
 * DialogResult and ask the owning EnumEditor to close its drop-down, while the toolbar buttons and
 * Ctrl+A only change the selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.UI;
using ValvoNia.Base.Collections;
using ValvoNia.Base;
using Traduction = ValvoNia.Base.Traduction;
using Jalvavel;

namespace ElnoRa.Data.Alridex.EnumEditor
{
	[ToolboxItem(false)]
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public partial class EnumPanelEditor : SpUserControl, ElnoRa.ICustomTradItem
	{
		private ColumnDisplay _ColumnDisplay;
		[Category("SelbeRel")]
		[Description("Affichage des colonnes.")]
		[DefaultValue(ColumnDisplay.ValueAndText)]
		public ColumnDisplay ColumnDisplay
		{
			get { return _ColumnDisplay; }
			set
			{
				// Only TextOnly hides the value column; every other value shows both columns.
				if (_ColumnDisplay != value)
				{
					_ColumnDisplay = value;
					if (value == ColumnDisplay.TextOnly)
					{
						chValue.Visible = false;
						chText.Visible = true;
					}
					else
					{
						chValue.Visible = true;
						chText.Visible = true;
					}
				}
			}
		}

		private DialogResult _DialogResult;
		[Browsable(false)]
		[Category("SelbeRel")]
		[Description("Résultat.")]
		public DialogResult DialogResult
		{
			get { return _DialogResult; }
			set { _DialogResult = value; }
		}

		private EnumEditor _EnumEditor;

		private EnumItemCollection _Items;
		[Category("SelbeRel")]
		[Description("Eléments de la liste.")]
		public EnumItemCollection Items
		{
			get { return _Items; }
			set
			{
				if (_Items != value)
				{
					// Clearing the nodes also drops the current selection, even when the new
					// collection is null.
					advTree1.Nodes.Clear();
					_Items = value;
					if (_Items != null)
					{
						foreach (IEnumItem item in _Items)
						{
							// The node name is the value string that FindNodeByName uses in the
							// SelectedItems setter, so items whose values convert to the same
							// string share a name.
							Node n = new Node(Convert.ToString(item.Value));
							n.Name = Convert.ToString(item.Value);
							n.Tag = item;

							// The second cell shows Trad, else Text, else the value string; for
							// example value 3 with Text "Rouge" and no Trad gives a row reading
							// "3" and "Rouge".
							n.Cells.Add(new Cell(item.Trad != null ? item.Trad : (item.Text != null ? item.Text : Convert.ToString(item.Value))));

							advTree1.Nodes.Add(n);
						}
					}
				}
			}
		}

		[Category("SelbeRel")]
		[Description("Eléments de la liste.")]
		public EnumItemCollection SelectedItems
		{
			get
			{
				// Returns null rather than an empty collection when there are no items or no
				// selected nodes.
				EnumItemCollection items = null;
				if (_Items != null)
				{
					if (advTree1.SelectedNodes != null && advTree1.SelectedNodes.Count > 0)
					{
						// Sorting happens in place on the tree's own selection before the items
						// are copied from the node tags.
						advTree1.SelectedNodes.Sort();
						items = new EnumItemCollection();
						foreach (Node n in advTree1.SelectedNodes)
							items.Add((IEnumItem)n.Tag);
					}
				}
				return items;
			}
			set
			{
				// Any earlier selection is always cleared, even when value is null or none of its
				// values match.
				advTree1.SelectedNodes.Clear();
				advTree1.SelectedNode = null;

				if (value != null)
				{
					// on va chercher si un enuméré existe déjà avec cette valeur
					if (MultiSelect)
					{
						foreach (IEnumItem item in value)
						{
							Node n = advTree1.FindNodeByName(Convert.ToString(item.Value));
							if (n != null)
								advTree1.SelectedNodes.Add(n);
						}
					}
					else if (value.Count == 1)
					{
						Node n = advTree1.FindNodeByName(Convert.ToString(value[0].Value));
						if (n != null)
							advTree1.SelectedNode = n;
					}
				}
			}
		}

		[Category("SelbeRel")]
		[Description("Indique si la multisélection est activée.")]
		[DefaultValue(true)]
		public bool MultiSelect
		{
			get { return advTree1.MultiSelect; }
			// The toolbar is shown only when several rows can be selected.
			set { advTree1.MultiSelect = value; bar1.Visible = value; }
		}
		[Category("SelbeRel")]
		[Description("Indique si l'entête est affiché.")]
		[DefaultValue(false)]
		public bool ShowHeader
		{
			get { return advTree1.ColumnsVisible; }
			set { advTree1.ColumnsVisible = value; }
		}

        public EnumPanelEditor()
		{
			InitializeComponent();
			// These settings override some of the designer's values: the header is hidden, drag
			// and drop is disabled and ColumnCancel is hidden.
			advTree1.ColumnsVisible = false;
			advTree1.AllowDrop = false;
			ColumnCancel.Visible = false;
			this.ActiveControl = advTree1;
			advTree1.DragDropNodeCopyEnabled = false;
			advTree1.DragDropEnabled = false;
			bar1.Visible = MultiSelect;
        }

        public EnumPanelEditor(EnumEditor enumEditor ): this()
        {
            // An editor is required here so that OK and Cancel can close its drop-down.
            if (enumEditor == null)
                throw new ArgumentNullException();
            this._EnumEditor = enumEditor;
        }

        void OK_Click(object sender, EventArgs e)
		{
			// The result is stored before closing, so it is already set when the drop-down closes.
			DialogResult = DialogResult.OK;
			if (_EnumEditor != null)
				_EnumEditor.CloseDropDown();
		}
		void Cancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			if (_EnumEditor != null)
				_EnumEditor.CloseDropDown();
		}

		void ColumnCancel_Click(object sender, EventArgs e)
		{
			advTree1.SelectedNodes.Clear();
			advTree1.SelectedNode = null;
		}

		void btnAll_Click(object sender, EventArgs e)
		{
			advTree1.SelectedNodes.Clear();
			// The nodes are copied into an array because AddRange takes an array.
			Node[] nodes = new Node[advTree1.Nodes.Count];
			advTree1.Nodes.CopyTo(nodes, 0);
			advTree1.SelectedNodes.AddRange(nodes);
		}

		void btnNone_Click(object sender, EventArgs e)
		{
			advTree1.SelectedNodes.Clear();
			advTree1.SelectedNode = null;
		}

		void btnInvert_Click(object sender, EventArgs e)
		{
			foreach (Node n in advTree1.Nodes)
			{
				// Each row's selected state is flipped on its own, so running this twice restores
				// the original selection.
				if (n.IsSelected)
					advTree1.SelectedNodes.Remove(n);
				else
					advTree1.SelectedNodes.Add(n);
			}
		}

		void advTree1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == System.Windows.Forms.Keys.A)
			{
				if (MultiSelect)
					foreach (Node n in advTree1.Nodes)
						if (!n.IsSelected)
							advTree1.SelectedNodes.Add(n);

				// The key press is suppressed in both modes, so Ctrl+A never reaches the tree's
				// default handling.
				e.SuppressKeyPress = true;
			}
		}

		void advTree1_DoubleClick(object sender, EventArgs e)
		{
			// Only in single-select mode does a double-click confirm the choice, as if OK were
			// pressed.
			if (!MultiSelect)
				OK_Click(sender, e);
		}

		protected override void Dispose(bool disposing)
		{
			// Setting Items to null clears the tree nodes, and this runs whether or not disposing
			// is true.
			Items = null;
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region ICustomTradItem Membres

		public bool TradSubItems
		{
			// Always false, so only the captions that DoTrad sets itself are translated.
			get { return false; }
		}

		public void DoTrad()
		{
			btnAll.Tooltip = Traduction.TradWord(btnAll.Tooltip);
			btnAll.Text = Traduction.TradWord(btnAll.Text);

			btnNone.Tooltip = Traduction.TradWord(btnNone.Tooltip);
			btnNone.Text = Traduction.TradWord(btnNone.Text);

			btnInvert.Text = Traduction.TradWord(btnInvert.Text);
			btnInvert.Tooltip = Traduction.TradWord(btnInvert.Tooltip);

			btnOk.Text = Traduction.TradWord(btnOk.Text);
			btnCancel.Text = Traduction.TradWord(btnCancel.Text);

			ColumnCancel.Text = Traduction.TradWord(ColumnCancel.Text);

			// The column headers are emptied instead of translated.
			chText.Text = string.Empty;
			chValue.Text = string.Empty;
		}

        #endregion
    }
}
