/*
 * Presents the welds of one production record's sub-assembly as a sortable, editable binding list,
 * with one view row per sub-assembly weld row. The constructor takes or loads the weld,
 * sub-assembly weld, sub-assembly item and part tables for the given id, registers them in one
 * database object and links them with foreign-key dependencies. It then fills the list through
 * Build. Adding a weld creates a weld row and a sub-assembly weld row that references it, and
 * removing a view row also removes its weld row. Additions and deletions in either weld table are
 * raised as WeldsChanged.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using NormeLin.Plm.Part;
using NormeLin.Plm.SubAssembly_Item;
using NormeLin.Plm.SubAssembly_Weld;
using NormeLin.Plm.Weld;
using System;
using System.Collections.Generic;
using System.Linq;
namespace NormeLin.Plm.WeldingView
{
	public class SubAssWeldingViewTable : SortableBindingList<SubAssemblyWeldingViewRow>, IWeldingViewTable 
	{
		/// <summary>
		/// Always null for this table; the constructor is given only a production record id.
		/// </summary>
		public ProjectGuid? AssemblyGuid
		{
			get
			{
				return null;
			}
		}

		public Part.Part_Table PartTable => partTable1;
		private int assemblyProductionRecorsId = -1;
		private SP_Database database;
		private SubAssembly_Item_Table subAssemblyItem;
		private Part_Table partTable1;
		private SubAssembly_Weld_Table subAssemblyWeldTable;
		private Weld_Table weldTable;

		public event EventHandler WeldsChanged;

		/// <summary>
		/// Each optional argument left null is replaced: a fresh SP_Database, or a table loaded by
		/// prsId through its factory. The sub-assembly item and part tables are always loaded by
		/// prsId.
		/// </summary>
		public SubAssWeldingViewTable(int prsId, SP_Database database = null, SubAssembly_Weld_Table subAssemblyWeldTable = null, Weld_Table weldTable = null)
		{
			this.assemblyProductionRecorsId = prsId;

			if (database != null)
			{
				this.database = database;
			}
			else
			{
				this.database = new SP_Database();
			}

			if (weldTable != null)
			{
				this.weldTable = weldTable;
			}
			else
			{
				this.weldTable = Weld_Factory.GetWeldByPrsId(prsId);
			}

			if (subAssemblyWeldTable != null)
			{
				this.subAssemblyWeldTable = subAssemblyWeldTable;
			}
			else
			{
				this.subAssemblyWeldTable = SubAssembly_Weld_Factory.GetSubAssemblyWeldByPrsId(prsId);
			}

			this.subAssemblyItem = SubAssembly_Item_Factory.GetByPreIdAndInstanceNumber(prsId);
			this.partTable1 = Part_Factory.GetByPrsId(prsId);

			// All four tables are added before any AddDependency call, because each dependency
			// names two of these tables.
			this.database.Add(this.weldTable);
			this.database.Add(this.subAssemblyWeldTable);
			this.database.Add(this.partTable1);
			this.database.Add(this.subAssemblyItem);

			// The sub-assembly weld row points twice to sub-assembly items and twice to parts,
			// once for each joined side, and once to its weld. The item table also points to
			// parts.
			this.database.AddDependency(this.subAssemblyWeldTable, new string[] { "PREASSI_ID1" }, this.subAssemblyItem, new string[] { "PRE_ASS_ID" }, "FK_SUB_ASSEMBLY_WELD_SUB_ASSEMBLY_ITEM1");
			this.database.AddDependency(this.subAssemblyWeldTable, new string[] { "PREASSI_ID2" }, this.subAssemblyItem, new string[] { "PRE_ASS_ID" }, "FK_SUB_ASSEMBLY_WELD_SUB_ASSEMBLY_ITEM2");
			this.database.AddDependency(this.subAssemblyWeldTable, new string[] { "PCE_ID1" }, this.partTable1, new string[] { "PCE_ID"}, "FK_SUB_ASSEMBLY_WELD_PART1");
			this.database.AddDependency(this.subAssemblyWeldTable, new string[] { "PCE_ID2" }, this.partTable1, new string[] { "PCE_ID"}, "FK_SUB_ASSEMBLY_WELD_PART2");
			this.database.AddDependency(this.subAssemblyWeldTable, new string[] { "WLD_ID" }, this.weldTable, new string[] { "WLD_ID"}, "FK_SUB_ASSEMBLY_WELD_WELD");
			this.database.AddDependency(this.subAssemblyItem, new string[] { "PCE_ID" }, this.partTable1, new string[] { "PCE_ID"}, "FK_SUB_ASSEMBLY_ITEM_PART");

			// Build runs before the ListChanged handlers are attached, so filling the list raises
			// no WeldsChanged.
			Build();

			AllowEdit = true;
			AllowNew = true;
			AllowRemove = true;
			this.weldTable.ListChanged += WeldTable_ListChanged;
			this.subAssemblyWeldTable.ListChanged += SubAssemblyWeldTable_ListChanged;

		}

		/// <summary>
		/// Rebuilds the list from scratch between BeginProcess and EndProcess, so it can be called
		/// again after the source table has changed.
		/// </summary>
		public void Build()
		{
			BeginProcess();
			Clear();

			foreach (var row in subAssemblyWeldTable)
			{
				var weldView = new SubAssemblyWeldingViewRow(this, row);
				Add(weldView);
			}

			EndProcess();
		}

		/// <summary>
		/// Each id is looked up as a PRE_ASS_ID in the sub-assembly items, and that item's PCE_ID
		/// is used to find the part row on each side.
		/// </summary>
		public void AddNew(int preAssId1, int preAssId2)
		{
			var pRow1 = partTable1.FindPrimaryKey(subAssemblyItem.SelectFirst("PRE_ASS_ID=" + preAssId1.ToString()).PCE_ID);
			var pRow2 = partTable1.FindPrimaryKey(subAssemblyItem.SelectFirst("PRE_ASS_ID=" + preAssId2.ToString()).PCE_ID);

			// The weld row is created first because the sub-assembly weld row copies its WLD_ID.
			var wRow = new Weld_Row(weldTable.GetTable());
			weldTable.NewRow(wRow);

			var subweldRow = new SubAssembly_Weld_Row(subAssemblyWeldTable.GetTable());
			subAssemblyWeldTable.NewRow(subweldRow);

			subweldRow.PREASSI_ID1 = preAssId1;
			subweldRow.PCE_ID1 = pRow1.PCE_ID;
			subweldRow.WLD_ID = wRow.WLD_ID;
			subweldRow.PREASSI_ID2 = preAssId2;
			subweldRow.PCE_ID2 = pRow2.PCE_ID;

			var weldView = new SubAssemblyWeldingViewRow(this, subweldRow);

			Add(weldView);

		}

		/// <summary>
		/// The backing weld row is removed from weldTable before the view row leaves the list, so
		/// both stay in step.
		/// </summary>
		protected override void RemoveItem(int index)
		{
			var item = this[index];
			if (item != null)
			{
				weldTable.Remove(item.WeldRow);
			}
			base.RemoveItem(index);
		}

		protected virtual void OnWeldsChanged()
		{
			WeldsChanged?.Invoke(this, new EventArgs());
		}

		private void SubAssemblyWeldTable_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
		{
			// Only additions and deletions raise WeldsChanged, and edits to existing rows are
			// ignored. WeldTable_ListChanged applies the same rule to the weld table.
			if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemDeleted || e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded)
			{
				OnWeldsChanged();
			}
		}

		private void WeldTable_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
		{
			if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemDeleted || e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded)
			{
				OnWeldsChanged();
			}
		}

		public void ExpandRow(PartWeldingViewRow partWeldingViewRow, bool v)
		{
		}

		/// <summary>
		/// Returns a list made from the sub-assembly item table as it is at the time of the call.
		/// </summary>
		public IEnumerable<KeyAss_Item.IItem> GetItems()
		{
			return subAssemblyItem.ToList();
		}
	}
}
