/*
 * A two-list picker that moves items between an available list and a chosen list. Moves come from
 * the add and remove buttons, double-click, the Insert and Delete keys, or drag and drop, and each
 * path ends in MoveToChosenItems or MoveToAvailableItems, which raise ItemMoved. Initialize stores
 * a snapshot that Revert rebuilds both views from, and SetCurrentAsToRevertTo replaces that
 * snapshot with what is on screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.UI;

namespace Jalvavel.Forms.Plm.Stock
{
	public class MultiSelectorControl : SpUserControl, INotifyPropertyChanged
	{
		public string AvailableItemsKeyTrad {
			get => lvAvailableItemsLabel.Text;
			set
			{
				lvAvailableItemsLabel.Text = value;
				NotifyPropertyChanged("AvailableItemsKeyTrad");
			}
		}
		public string ChosenItemsKeyTrad
		{
			get => lvChosenItemsLabel.Text;
			set
			{
				lvChosenItemsLabel.Text = value;
				NotifyPropertyChanged("ChosenItemsKeyTrad");
			}
		}

		/// <summary>
		/// Snapshot that Revert reloads from; Initialize keeps the caller's list references rather
		/// than copies.
		/// </summary>
		List<ListViewItem> lvAvailableItemsRevert;
		List<ListViewItem> lvChosenItemsRevert;

		public EventHandler ItemMoved;

		public event PropertyChangedEventHandler PropertyChanged;

		private IContainer components = null;
		private LabelX lvChosenItemsLabel;
		private LabelX lvAvailableItemsLabel;
		internal ListViewEx lvChosenItems;
		internal ListViewEx lvAvailableItems;
		internal ButtonX btnItemRemove;
		internal ButtonX btnItemAdd;

		public MultiSelectorControl()
		{
			InitializeComponent();

			lvAvailableItems.DragDrop += LV_DragDrop;
			lvAvailableItems.DragOver += LV_DragOver;
			lvAvailableItems.ItemDrag += LV_ItemDrag;
			btnItemRemove.Click += ButtonItem_Click_1;

			lvChosenItems.ItemDrag += LV_ItemDrag;
			btnItemAdd.Click += ButtonItem_Click;

			lvAvailableItems.DoubleClick += LV_DoubleClick;

			
			lvChosenItems.DragDrop += LV_DragDrop;
			lvChosenItems.DoubleClick += LV_DoubleClick;
			lvChosenItems.KeyDown += LV_KeyDown;

			lvAvailableItems.KeyDown += LV_KeyDown;
			lvChosenItems.DragOver += LV_DragOver;
		}

		/// <summary>
		/// Until this runs both snapshots are null, so Revert only empties the views.
		/// </summary>
		public void Initialize(List<ListViewItem> availableItems, List<ListViewItem> chosenItems)
		{
			lvAvailableItemsRevert = availableItems;
			lvChosenItemsRevert = chosenItems;
			Revert();
		}

		public void Revert()
		{
			// A ListViewItem can belong to one ListView at a time, so both views are cleared
			// before the snapshot items are added back.
			lvAvailableItems.Items.Clear();
			lvChosenItems.Items.Clear();

			// A null snapshot is treated like an empty one, and AddRange is skipped.
			if(lvAvailableItemsRevert?.Any() ?? false)
				lvAvailableItems.Items.AddRange(lvAvailableItemsRevert.ToArray());

			if (lvChosenItemsRevert?.Any() ?? false)
				lvChosenItems.Items.AddRange(lvChosenItemsRevert.ToArray());
		}

		public void SetCurrentAsToRevertTo()
		{
			lvAvailableItemsRevert = GetAvailableItems();
			lvChosenItemsRevert = GetChosenItems();
		}

		/// <summary>
		/// Returns a new list holding the same item instances, in display order.
		/// </summary>
		public List<ListViewItem> GetAvailableItems()
		{
			List<ListViewItem> items = new List<ListViewItem>();

			foreach (ListViewItem lvi in lvAvailableItems.Items)
			{
				items.Add(lvi);
			}

			return items;
		}

		public List<ListViewItem> GetChosenItems()
		{
			List<ListViewItem> items = new List<ListViewItem>();

			foreach (ListViewItem lvi in lvChosenItems.Items)
			{
				items.Add(lvi);
			}

			return items;
		}

		#region Events

		void ButtonItem_Click(object sender, EventArgs e)
		{
			MoveToChosenItems();
		}

		void ButtonItem_Click_1(object sender, EventArgs e)
		{
			MoveToAvailableItems();
		}

		void LV_DoubleClick(object sender, EventArgs e)
		{
			if(sender == lvAvailableItems)
			{
				MoveToChosenItems();
			}
			else if (sender == lvChosenItems)
			{
				MoveToAvailableItems();
			}
		}

		/// <summary>
		/// The drag carries only the source list's Name string, not the items; the drop side moves
		/// whatever is selected in the named list.
		/// </summary>
		void LV_ItemDrag(object sender, ItemDragEventArgs e)
		{
			if (sender is ListViewEx lv)
				lv.DoDragDrop(lv.Name, DragDropEffects.All);
		}

		/// <summary>
		/// For example, a drag started in lvAvailableItems carries "lvAvailableItems", so dropping
		/// it calls MoveToChosenItems.
		/// </summary>
		void LV_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(string)))
			{
				if(e.Data.GetData(typeof(string)).ToString() == lvAvailableItems.Name)
				{
					MoveToChosenItems();
				}

				if (e.Data.GetData(typeof(string)).ToString() == lvChosenItems.Name)
				{
					MoveToAvailableItems();
				}
			}
		}

		void LV_DragOver(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(string)))
			{
				if(sender is Control c)
				{
					string dataName = e.Data.GetData(typeof(string)).ToString();
					// Leaving Effect unset refuses the drop, so a drag onto its own list, or a
					// string naming neither list, cannot be dropped.
					if ((dataName == lvAvailableItems.Name || dataName == lvChosenItems.Name) && dataName != c.Name)
					{
						e.Effect = DragDropEffects.All;
					}
				}
			}
		}

		void LV_KeyDown(object sender, KeyEventArgs e)
		{
			if (sender == lvAvailableItems)
			{
				// KeyData includes modifier keys, so Shift+Insert or Ctrl+Insert does not move
				// anything.
				if (e.KeyData == Keys.Insert)
					MoveToChosenItems();
			} 
			else if (sender == lvChosenItems)
			{
				if (e.KeyData == Keys.Delete)
					MoveToAvailableItems();
			}
		}

		#endregion
		#region Utility

		/// <summary>
		/// Each moved item is deselected so it does not stay highlighted in its new list; ItemMoved
		/// is raised even when nothing was selected.
		/// </summary>
		void MoveToChosenItems()
		{
			foreach (ListViewItem lvi in lvAvailableItems.SelectedItems)
			{
				lvAvailableItems.Items.Remove(lvi);
				lvChosenItems.Items.Add(lvi);
				lvi.Selected = false;
			}

			ItemMoved?.Invoke(this, new System.EventArgs());
		}

		void MoveToAvailableItems()
		{
			foreach (ListViewItem lvi in lvChosenItems.SelectedItems)
			{
				lvChosenItems.Items.Remove(lvi);
				lvAvailableItems.Items.Add(lvi);
				lvi.Selected = false;
			}

			ItemMoved?.Invoke(this, new System.EventArgs());
		}
		#endregion

		#region Interface Implementations

		void NotifyPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
		#endregion


		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Disposes the designer's component container only on an explicit dispose, not
				// from a finalizer.
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MultiSelectorControl));
			this.lvChosenItemsLabel = new LabelX();
			this.lvAvailableItemsLabel = new LabelX();
			this.lvChosenItems = new ListViewEx();
			this.lvAvailableItems = new ListViewEx();
			this.btnItemRemove = new ButtonX();
			this.btnItemAdd = new ButtonX();
			this.SuspendLayout();
			// 
			// lvChosenItemsLabel
			// 
			this.lvChosenItemsLabel.BackgroundStyle.CornerType = eCornerType.Square;
			this.lvChosenItemsLabel.Location = new Point(487, 6);
			this.lvChosenItemsLabel.Name = "lvChosenItemsLabel";
			this.lvChosenItemsLabel.Size = new Size(359, 23);
			this.lvChosenItemsLabel.TabIndex = 77;
			// 
			// lvAvailableItemsLabel
			// 
			this.lvAvailableItemsLabel.BackgroundStyle.CornerType = eCornerType.Square;
			this.lvAvailableItemsLabel.Location = new Point(0, 6);
			this.lvAvailableItemsLabel.Name = "lvAvailableItemsLabel";
			this.lvAvailableItemsLabel.Size = new Size(359, 23);
			this.lvAvailableItemsLabel.TabIndex = 76;
			// 
			// lvChosenItems
			// 
			this.lvChosenItems.AllowDrop = true;
			this.lvChosenItems.BackColor = Color.White;
			this.lvChosenItems.Border.Class = "ListViewBorder";
			this.lvChosenItems.Border.CornerType = eCornerType.Square;
			this.lvChosenItems.DisabledBackColor = Color.Empty;
			this.lvChosenItems.ForeColor = Color.Black;
			this.lvChosenItems.HideSelection = false;
			this.lvChosenItems.Location = new Point(487, 35);
			this.lvChosenItems.Name = "lvChosenItems";
			this.lvChosenItems.Size = new Size(359, 284);
			this.lvChosenItems.TabIndex = 74;
			this.lvChosenItems.UseCompatibleStateImageBehavior = false;
			this.lvChosenItems.View = View.List;
			// 
			// lvAvailableItems
			// 
			this.lvAvailableItems.AllowDrop = true;
			this.lvAvailableItems.BackColor = Color.White;
			this.lvAvailableItems.Border.Class = "ListViewBorder";
			this.lvAvailableItems.Border.CornerType = eCornerType.Square;
			this.lvAvailableItems.DisabledBackColor = Color.Empty;
			this.lvAvailableItems.ForeColor = Color.Black;
			this.lvAvailableItems.HideSelection = false;
			this.lvAvailableItems.Location = new Point(0, 35);
			this.lvAvailableItems.Name = "lvAvailableItems";
			this.lvAvailableItems.Size = new Size(359, 284);
			this.lvAvailableItems.TabIndex = 72;
			this.lvAvailableItems.UseCompatibleStateImageBehavior = false;
			this.lvAvailableItems.View = View.List;
			// 
			// btnItemRemove
			// 
			this.btnItemRemove.AccessibleRole = AccessibleRole.PushButton;
			this.btnItemRemove.BackgroundImageLayout = ImageLayout.Zoom;
			this.btnItemRemove.ColorTable = eButtonColor.BlueWithBackground;
			this.btnItemRemove.Image = (Image)resources.GetObject("btnItemRemove.Image");
			this.btnItemRemove.Location = new Point(398, 202);
			this.btnItemRemove.Name = "btnItemRemove";
			this.btnItemRemove.Size = new Size(45, 45);
			this.btnItemRemove.TabIndex = 75;
			this.btnItemRemove.TabStop = false;
			// 
			// btnItemAdd
			// 
			this.btnItemAdd.AccessibleRole = AccessibleRole.PushButton;
			this.btnItemAdd.BackgroundImageLayout = ImageLayout.Zoom;
			this.btnItemAdd.ColorTable = eButtonColor.BlueWithBackground;
			this.btnItemAdd.Image = (Image)resources.GetObject("btnItemAdd.Image");
			this.btnItemAdd.Location = new Point(398, 97);
			this.btnItemAdd.Name = "btnItemAdd";
			this.btnItemAdd.Size = new Size(45, 45);
			this.btnItemAdd.TabIndex = 73;
			this.btnItemAdd.TabStop = false;
			// 
			// MultiSelectorControl
			// 
			this.Controls.Add(this.lvChosenItemsLabel);
			this.Controls.Add(this.lvAvailableItemsLabel);
			this.Controls.Add(this.lvChosenItems);
			this.Controls.Add(this.lvAvailableItems);
			this.Controls.Add(this.btnItemRemove);
			this.Controls.Add(this.btnItemAdd);
			this.Name = "MultiSelectorControl";
			this.Size = new Size(852, 324);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
