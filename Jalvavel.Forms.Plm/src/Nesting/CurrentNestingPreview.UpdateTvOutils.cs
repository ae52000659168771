/*
 * Builds a tree of the tools used by the current nesting bar and relays the control's picker,
 * drag-drop, selection and removal events to subscribers, with the handler fields guarding each
 * relay. UpdateTvOutils reads the bar's tool rows, merges those with the same type, geometry and
 * dimensions, and adds one tvOutils node per merged group; OnToolsChanged reruns it. Selection in
 * tvChildRows or tvChildRowsAileInf updates the move buttons, rebinds the part pickers to the
 * matching binding source and raises the selection event. Dispose and SetReadOnly pass state on to
 * the pickers and the helper.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Nesting;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestBar_Tool;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Logic;
using ZalneBex;
using Jalvavel.Processes.Api.Model;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValvoNia.Base.Constants;
using ValvoNia.Base.Extensions;
using ZalneBex.Enums;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Nesting
{
	public partial class CurrentNestingPreview : SpUserControl, SOLVEVANReadOnly
	{
		internal void UpdateTvOutils()
		{
			// Layout is suspended while the tree is cleared and rebuilt and resumed once at the
			// end, and clearing first keeps repeated calls from stacking duplicate nodes.
			this.tvOutils.SuspendLayout();
			this.tvOutils.Nodes.Clear();
			// Without a nesting bar row the array stays empty, so the tree is left with no nodes.
			DataRow[] dataRows = new DataRow[0];
			if (this.nestingBarRow != null)
			{
				NestBar_Tool_Table toolTable = this.nestingBarRow.OptimizeCuttingViewTable.NestbarToolTable;
				string filter = global::aps.aicm(375898);
				object bAR_ID = this.nestingBarRow.NestBarRow.BAR_ID;
				// If BAR_ID is null, the conditional yields null and string concatenation treats
				// it as empty, so only the filter prefix is passed.
				dataRows = toolTable.SelectDataRows(filter + ((bAR_ID != null) ? bAR_ID.ToString() : null), global::aps.aicm(375793));
			}
			Dictionary<string, NestBar_Tool_Row> dictionary = new Dictionary<string, NestBar_Tool_Row>();
			DataRow[] array = dataRows;
			for (int num = 0; num < array.Length; num++)
			{
				NestBar_Tool_Row nestBAR_Tool_Row = array[num].ToSpRow<NestBar_Tool_Row>();
				// Rows that share all five fields fall into one group. For example, two drills
				// with the same diameter and quantities 2 and 3 become one entry with GroupedQty
				// 5.
				string key = string.Format("BAT_TYP-{0}-BAT_GEO-{1}-BAT_DIA-{2}-BAT_LEN-{3}-BAT_WDT-{4}", new object[]
				{
					nestBAR_Tool_Row.BAT_TYP,
					nestBAR_Tool_Row.BAT_GEO,
					nestBAR_Tool_Row.BAT_DIA,
					nestBAR_Tool_Row.BAT_LEN,
					nestBAR_Tool_Row.BAT_WDT
				});
				if (dictionary.ContainsKey(key))
				{
					// The first row seen for a key holds the group's running total, and later rows
					// only add their quantity to it.
					dictionary[key].GroupedQty += nestBAR_Tool_Row.BAT_QTY.ToInt32(0);
				}
				else
				{
					nestBAR_Tool_Row.GroupedQty = nestBAR_Tool_Row.BAT_QTY.ToInt32(0);
					dictionary.Add(key, nestBAR_Tool_Row);
				}
			}
			foreach (NestBar_Tool_Row current in dictionary.Values)
			{
				DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
				DevComponents.AdvTree.Cell cell = new DevComponents.AdvTree.Cell();
				DevComponents.AdvTree.Cell cell2 = new DevComponents.AdvTree.Cell();
				DevComponents.AdvTree.Cell cell3 = new DevComponents.AdvTree.Cell();
				// A zero total leaves the quantity cell blank rather than showing 0.
				if (current.GroupedQty != 0)
				{
					cell3.Text = current.GroupedQty.ToString();
				}
				cell2.Text = current.BAT_NAM.ToString();
				// Rows whose BAT_TYP is null or DBNull get no node at all.
				if (!current.BAT_TYP.IsNullOrDbNull())
				{
					// The diameter text is built once here and reused by the tool types and
					// geometries below that show a diameter.
					string sLibUnit = this.unitConverter.SetVal(current.BAT_DIA.ToDouble(0.0)) + global::aps.aicm(375397) + this.unitConverter.sLibUnit();
					ToolType enumType = current.BAT_TYP.ToEnumType<ToolType>();
					// These five types share one format that combines a translated label with the
					// diameter text. Types not named here or as Canon leave the description cell
					// empty.
					if (enumType == ToolType.IN || enumType == ToolType.PrefRayon || enumType == ToolType.Grabber || enumType == ToolType.HighPressureWater || enumType == ToolType.MagneticCrab)
					{
						cell.Text = string.Format(global::aps.aicm(375399), Traduction.TradWord(global::aps.aicm(375407)), sLibUnit);
					}
					else if (enumType == ToolType.Canon)
					{
						// For Canon the description depends on the hole geometry. Any geometry
						// other than the three cases below leaves the cell empty.
						PartHoleGeometry partHoleGeometry = current.BAT_GEO.ToEnumType<PartHoleGeometry>();
						switch (partHoleGeometry)
						{
						case PartHoleGeometry.CircleRectangle:
							cell.Text = string.Format(global::aps.aicm(375416), Traduction.TradWord(global::aps.aicm(375421)));
							cell.Text += string.Format(global::aps.aicm(375399), Traduction.TradWord(global::aps.aicm(375407)), sLibUnit);
							break;
						case PartHoleGeometry.Circle:
							cell.Text = string.Format(global::aps.aicm(375416), Traduction.TradWord(global::aps.aicm(375362)));
							// The value shown is half of BAT_DIA, passed through the unit
							// converter, so a diameter of 20 displays as 10 followed by the unit
							// label.
							cell.Text += string.Format(global::aps.aicm(375376), Traduction.TradWord(global::aps.aicm(375385)), this.unitConverter.SetVal(current.BAT_DIA.ToDouble(0.0) / 2.0) + this.unitConverter.sLibUnit());
							cell.Text += string.Format(global::aps.aicm(375376), Traduction.TradWord(global::aps.aicm(375391)), current.BAT_LEN.ToDouble(0.0));
							cell.Text += string.Format(global::aps.aicm(375399), Traduction.TradWord(global::aps.aicm(411472)), current.BAT_WDT.ToDouble(0.0));
							break;
						case PartHoleGeometry.Rectangle:
							cell.Text = string.Format(global::aps.aicm(375416), Traduction.TradWord(global::aps.aicm(411485)));
							cell.Text += string.Format(global::aps.aicm(375376), Traduction.TradWord(global::aps.aicm(375407)), sLibUnit);
							// sLibUnit is reassigned after the diameter text has been used, so the
							// second part shows the length in place of the diameter.
							sLibUnit = this.unitConverter.SetVal(current.BAT_LEN.ToDouble(0.0)) + global::aps.aicm(375397) + this.unitConverter.sLibUnit();
							cell.Text += string.Format(global::aps.aicm(375376), Traduction.TradWord(global::aps.aicm(375391)), sLibUnit);
							break;
						}
					}
					// The description is built before this check, but a None tool with a non-empty
					// BAT_DES is still skipped and its node is never added.
					if (enumType == ToolType.None && !string.IsNullOrEmpty(current.BAT_DES.ToString()))
					{
						continue;
					}
					node.Text = Traduction.TradWord(Traduction.GetTradEnumKeyWord<ToolType>(enumType));
					// The cells are added as description, quantity and name, so the tree's columns
					// must be in that order.
					node.Cells.Add(cell);
					node.Cells.Add(cell3);
					node.Cells.Add(cell2);
					this.tvOutils.Nodes.Add(node);
				}
			}
			this.tvOutils.ResumeLayout();
		}

		private void OnToolsChanged(object sender, EventArgs e)
		{
			this.UpdateTvOutils();
		}

		private void BindPickers(SortableBindingList<OptimizeCuttingItem> childRows)
		{
			// Rebinding happens only when a different list is passed, so repeated selections in
			// the same tree keep the existing bindings.
			if (this.childItems != childRows)
			{
				BindingSource dataSource = this.bsAileSup;
				// Any list other than ChildRowsAileInf, including ChildRowsAileSup, binds to
				// bsAileSup.
				if (childRows == this.nestingBarRow.ChildRowsAileInf)
				{
					dataSource = this.bsAileInf;
				}
				// The old bindings are cleared first because Windows Forms rejects two bindings on
				// the same property. OnPropertyChanged writes each edit back to the source at
				// once.
				this.partRetPicker.DataBindings.Clear();
				this.partRetPicker.DataBindings.Add("Text", dataSource, "BAR_VAL", true, DataSourceUpdateMode.OnPropertyChanged);
				this.partRetPicker.DataBindings.Add("RetTable", dataSource, "ROW_LNK_HWK", true, DataSourceUpdateMode.OnPropertyChanged);
				this.partRetPicker.DataBindings.Add(global::aps.aicm(411370), dataSource, global::aps.aicm(410429), true, DataSourceUpdateMode.OnPropertyChanged);
				this.partRetPicker.DataBindings.Add("RetFilter", dataSource, "BAR_IDAX", true, DataSourceUpdateMode.OnPropertyChanged);
				this.partRetPicker.DataBindings.Add("RetKeyField", dataSource, "MTL_RID", true, DataSourceUpdateMode.OnPropertyChanged);
				this.partCommonCutPicker.DataBindings.Clear();
				this.partCommonCutPicker.DataBindings.Add("Text", dataSource, "BAR_CCU", true, DataSourceUpdateMode.OnPropertyChanged);
				this.childItems = childRows;
			}
		}

		private void UpdateMoveButtons(AdvTree tree)
		{
			if (tree == this.tvChildRows)
			{
				if (this.tvChildRows.Focused)
				{
					int selectedIndex = this.tvChildRows.SelectedIndex;
					if (selectedIndex >= 0)
					{
						// With 3 nodes and the last one (index 2) selected, 3 < 3 is false, so
						// Down is disabled while Up stays enabled.
						this.btnMoveDown.Enabled = (selectedIndex + 1 < this.tvChildRows.Nodes.Count);
						this.btnMoveUp.Enabled = (selectedIndex > 0);
						return;
					}
					this.btnMoveDown.Enabled = false;
					this.btnMoveUp.Enabled = false;
					return;
				}
			}
			else if (tree == this.tvChildRowsAileInf && this.tvChildRowsAileInf.Focused)
			{
				int selectedIndex = this.tvChildRowsAileInf.SelectedIndex;
				if (selectedIndex >= 0)
				{
					this.btnMoveDown.Enabled = (selectedIndex + 1 < this.tvChildRowsAileInf.Nodes.Count);
					this.btnMoveUp.Enabled = (selectedIndex > 0);
					return;
				}
				this.btnMoveDown.Enabled = false;
				this.btnMoveUp.Enabled = false;
				return;
			}
			// This is reached when the tree is neither control or has no focus, including an
			// unfocused tvChildRows, so both buttons are disabled.
			this.btnMoveDown.Enabled = false;
			this.btnMoveUp.Enabled = false;
		}

		private void UpdateChildRows(bool value = false)
		{
			SP_DataTable table = this.nestingBarRow.OptimizeCuttingViewTable.NestItemTable.GetTable();
			// If tvChildRows has no focus, the lower tree is used even when neither tree has
			// focus.
			AdvTree tree = this.tvChildRows.Focused ? this.tvChildRows : this.tvChildRowsAileInf;
			// The three calls run in this order around the list update on the same table and tree.
			this.BeforeChangeOrder(table);
			this.UpDateList(table, tree, value);
			this.OnChangeOrder(table, tree, value);
		}

		protected virtual void OnPanelDragDrop(DragEventArgs e)
		{
			if (this.dragEnterHandler != null && this.canDrop)
			{
				this.dragEnterHandler(this, e);
			}
		}

		protected virtual void OnPanelDragOver(DragEventArgs e)
		{
			if (this.dragDropHandler != null && this.canDrop)
			{
				this.dragDropHandler(this, e);
			}
		}

		protected virtual void OnPartDragDrop(TreeDragDropEventArgs e)
		{
			if (this.treeDragDropHandler != null && this.canDrop)
			{
				// tvChildRows is always passed as the sender, and the change event below is raised
				// even when the drop handler does not run.
				this.treeDragDropHandler(this.tvChildRows, e);
			}
			this.OnChildRowChanged();
		}

		protected virtual void OnChildRowRemoving(ChildRowRemovingEventArgs e)
		{
			if (this.childRowRemovingHandler != null)
			{
				this.childRowRemovingHandler(this, e);
			}
		}

		protected virtual void OnChildRowRemoved(ChildRowRemovedEventArgs e)
		{
			if (this.childRowRemovedHandler != null)
			{
				this.childRowRemovedHandler(this, e);
			}
			// A removal raises the general change event only after the removed handlers run. The
			// removing step does not raise it.
			this.OnChildRowChanged();
		}

		protected virtual void OnSelectedIndexChanged(bool updateforced, AdvTree treeControl)
		{
			int num = -1;
			OptimizeCuttingItem optimizeCuttingItem = null;
			// The move buttons are updated first, even when the selection index has not changed.
			this.UpdateMoveButtons(treeControl);
			if (treeControl == this.tvChildRows)
			{
				num = this.tvChildRows.SelectedIndex;
				if (num >= 0 && this.nestingBarRow != null)
				{
					this.BindPickers(this.nestingBarRow.ChildRowsAileSup);
					// The upper tree becomes read-only while the bar row is in handling.
					this.tvChildRows.Readonly = this.nestingBarRow.IsInHandling;
				}
			}
			else
			{
				// Lower-tree indexes follow the upper tree's nodes, so that together they index
				// ChildRows as one list. With 4 upper nodes, lower index 1 gives 5. With no lower
				// selection the result is -1.
				num = (this.tvChildRowsAileInf.SelectedIndex >= 0) ? this.tvChildRows.Nodes.Count + this.tvChildRowsAileInf.SelectedIndex : -1;
				if (num >= 0 && this.nestingBarRow != null)
				{
					this.BindPickers(this.nestingBarRow.ChildRowsAileInf);
				}
			}
			// An index past the end of ChildRows leaves the item null, but the event still carries
			// that index.
			if (num > -1 && this.nestingBarRow != null && num < this.nestingBarRow.ChildRows.Count)
			{
				optimizeCuttingItem = this.nestingBarRow.ChildRows[num];
			}
			// While loading, selectedIndex is not stored, so the next change after loading is
			// reported even if the index is the same. Passing updateforced raises the event even
			// when the index is unchanged.
			if ((this.selectedIndex != num && !this.isLoading) || updateforced)
			{
				this.selectedIndex = num;
				if (this.selectedIndexChangedHandler != null)
				{
					this.selectedIndexChangedHandler(this, new SelectedIndexChangedEventArgs(optimizeCuttingItem, num));
				}
			}
		}

		protected virtual void OnChildRowChanged()
		{
			if (this.changedHandler != null)
			{
				this.changedHandler(this, new EventArgs());
			}
		}

		protected virtual void OnChangeStockRequired()
		{
			if (this.changeStockRequiredHandler != null && this.nestingBarRow != null)
			{
				// No event is raised without a nesting bar row, since the event arguments wrap
				// that row.
				this.changeStockRequiredHandler(this, new ChangeStockRequiredEventArgs(this.nestingBarRow));
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			// The Enter handler is detached whether or not disposing is true.
			this.dbstbWorkstation.Enter -= this.dbstbWorkstation_Enter;
			if (this.nestingPreviewHelper != null)
			{
				this.nestingPreviewHelper.Dispose();
				// Setting the field to null keeps a second Dispose call from disposing the helper
				// again.
				this.nestingPreviewHelper = null;
			}
			base.Dispose(disposing);
		}

		public void SetReadOnly(bool value)
		{
			// The flag is set before the value is passed on to the picker and the helper.
			this.isRefreshing = value;
			((SOLVEVANReadOnly)this.partRetPicker).SetReadOnly(value);
			((SOLVEVANReadOnly)this.nestingPreviewHelper).SetReadOnly(value);
			// Only entering read-only mode hides yfp and calls SetChildrenReadOnly. Leaving read-only mode does
			// not restore them here.
			if (value)
			{
				this.SetChildrenReadOnly(this.pnlDrop, false);
				this.toolBar.Visible = false;
			}
		}
	}
}
