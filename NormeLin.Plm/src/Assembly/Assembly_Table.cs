/*
 * Keeps the assembly rows, with their column layout and key, and runs extra work around each save.
 * Before a save it checks the modified rows. It writes revision-history rows into the assigned
 * Assembly_Rev_Table and collects assembly IDs for fabjob machining recalculation. When
 * NeedUpdateSelection has subscribers, it also builds UpdateData entries for modified and deleted
 * rows. Those entries are raised only after Database fires OnSaveOK, and the collected IDs go to
 * Fabjob_Factory after the save. It also offers a DataSet that links categories to assembly
 * masters and parts, built on first use, and the Cam3D item members.
 */
using System;
using System.ComponentModel;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Assembly_Rev;
using System.Collections.Generic;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Module;
using ValvoNia.Cad.Cam3D;
using NormeLin.Base.Assembly_Category;
using NormeLin.Base.Assembly_Master;
using NormeLin.Plm.Part;
using NormeLin.Base.Assembly_Part;
using NormeLin.Plm.PartView;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using System.Windows.Forms;
using NormeLin.Base;
using NormeLin.Base.EventClass;

namespace NormeLin.Plm.Assembly
{
    using Assembly_Description = NormeLin.Plm.Assembly.Assembly_Table.Description;
	public partial class Assembly_Table : Table<Assembly_Row>, SOLVEVAN_Cam3DTableItem, SOLVEVAN_Cam3DManagerItem
    {
		// The names ProductionEntity_Part (another version) reads the assembly rows by: Description.Fields'.
		public const string ASS_ID = Description.Fields.ASS_ID;
		public const string ASS_CAT_ID = Description.Fields.ASS_CAT_ID;
		public static class Description
		{
            public const string Name = "ASSEMBLY";

            public static class Fields
			{
				public const string ASS_ID = "ASS_ID";
				public const string COM_ID = "COM_ID";
				public const string ASS_NAM = "ASS_NAM";
				public const string ASS_DES = "ASS_DES";
				public const string ASS_DATC = "ASS_DATC";
				public const string ASS_PDS_CUST = "ASS_PDS_CUST";
				public const string ASS_PRI = "ASS_PRI";
				public const string TRT_ID = "TRT_ID";
				public const string MAT_ID = "MAT_ID";
				public const string PNT_ID = "PNT_ID";
				public const string ASS_TYP = "ASS_TYP";
				public const string ASS_ENC = "ASS_ENC";
				public const string ASS_LIV = "ASS_LIV";
				public const string ASS_MAN = "ASS_MAN";
				public const string ASS_REV = "ASS_REV";
				public const string COM_SRC = "COM_SRC";
				public const string ASS_SRC = "ASS_SRC";
				public const string REV_SRC = "REV_SRC";
				public const string ASS_CMT3 = "ASS_CMT3";
				public const string EXC_CLS_ID = "EXC_CLS_ID";
				public const string ASS_FIN = "ASS_FIN";
				public const string ASS_DOC_FLG = "ASS_DOC_FLG";
				public const string ASS_LEN = "ASS_LEN";
				public const string ASS_WDT = "ASS_WDT";
				public const string ASS_DEPTH = "ASS_DEPTH";
				public const string BPR_ID = "BPR_ID";
				public const string ASS_DEG_PREP = "ASS_DEG_PREP";
				public const string ASS_CAT_ID = "ASS_CAT_ID";
				public const string ASS_MAJO = "ASS_MAJO";
                public const string FAM_ID = "FAM_ID";

                public const string ASS_CHK = "ASS_CHK";
				public const string DATC = "DATC";
				public const string DATM = "DATM";
				public const string USR_IDC = "USR_IDC";
				public const string USR_IDM = "USR_IDM";
            }
		}

		/// <summary>
		/// Revision history is tracked only while this is set; with null, OnBeforeSave adds no
		/// history rows and leaves ASS_REV untouched.
		/// </summary>
		private Assembly_Rev_Table assemblyRevTable;
		/// <summary>
		/// Backing delegate of NeedUpdateSelection. While it is null, OnBeforeSave builds no
		/// UpdateData entries for modified or deleted rows.
		/// </summary>
		private NeedSelectionUpdateHandler NeedUpdateSelectionEvent;
		/// <summary>
		/// Rebuilt at the start of every OnBeforeSave and read by Database_OnSaveOK once the save
		/// succeeds.
		/// </summary>
		private List<UpdateData> modifiedItem;
		private PartView_Table partViewTable;
		private DataSet dsAssemblyCategory;

		public DataSet DsAssemblyCategory
		{
			get
			{
				// Built once and cached, so later calls return the same DataSet with the data as
				// first loaded. Each of the three tables is filled by its factory's GetAll.
				if (dsAssemblyCategory == null)
				{
					DataTable dtAssemblyCategory = (Assembly_Category_Factory.GetAll("Assembly_Category_Table")).GetTable();
					DataTable dtAssemblyMaster = (Assembly_Master_Factory.GetAll()).GetTable();
					DataTable dtAssemblyPart = (Assembly_Part_Factory.GetAll()).GetTable();
					dsAssemblyCategory = new DataSet();
					dsAssemblyCategory.Tables.Add(dtAssemblyCategory);
					dsAssemblyCategory.Tables.Add(dtAssemblyMaster);
					dsAssemblyCategory.Tables.Add(dtAssemblyPart);
					// Both relations use the category's ASS_CAT_ID as parent. With the default
					// constraints, adding one fails if category IDs repeat or a master or part row
					// has an ASS_CAT_ID absent from the category table.
					dsAssemblyCategory.Relations.Add("ASSEMBLY_CATEGORY", dtAssemblyCategory.Columns["ASS_CAT_ID"],dtAssemblyMaster.Columns["ASS_CAT_ID"]);
					dsAssemblyCategory.Relations.Add("ASSEMBLY_PART", dtAssemblyCategory.Columns["ASS_CAT_ID"], dtAssemblyPart.Columns["ASS_CAT_ID"]);
				}
				return this.dsAssemblyCategory;
			}
		}

		public Assembly_Rev_Table AssemblyRevTable
		{
			get { return assemblyRevTable; }
			set { assemblyRevTable = value; }
		}

		public event NeedSelectionUpdateHandler NeedUpdateSelection
		{
			add { NeedUpdateSelectionEvent += value; }
			remove { NeedUpdateSelectionEvent -= value; }
		}

		/// <summary>
		/// Fixed maximum lengths of 31 characters for ASS_NAM and ASS_DES, exposed as read-only
		/// values.
		/// </summary>
		public int ASS_NAM_LENGTH
		{
			get { return 31; }
		}

		public int ASS_DES_LENGTH
		{
			get { return 31; }
		}

		public Assembly_Table(SP_DataTable dt) : base(dt) { }
		public Assembly_Table() { }

		/// <summary>
		/// Starts at -1. OnBeforeSave treats only values above 0 as active, so 0 and -1 both leave
		/// assembly machining recalculation off.
		/// </summary>
		int usinageAssemblage = -1;

		/// <summary>
		/// Assembly IDs whose fabjobs need machining recalculation. OnBeforeSave replaces it with
		/// PartViewTable's own list when one is set, so IDs added here then go into that shared
		/// list.
		/// </summary>
		List<int> bradavanAssemblyUsi = new List<int>();
		public bool UsinageStandard { get; set; } = false;
		public int UsinageAssemblage { get => usinageAssemblage; set => usinageAssemblage = value; }

		public PartView_Table PartViewTable { get => partViewTable; set => partViewTable = value; }

		/// <summary>
		/// ASS_ID goes through CreateKey rather than CreateColumn and is also set as sChampId. The
		/// creation and modification audit columns come from CreateStandardColumn.
		/// </summary>
		protected override void SetDescription()
		{
			this.nomTable = NormeLin.Plm.Assembly.Assembly_Table.Description.Name;

			this.CreateColumn
				(
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.COM_ID,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_NAM,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_DES,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_DATC,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_PDS_CUST,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_PRI,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.EXC_CLS_ID,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.TRT_ID,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.MAT_ID,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.PNT_ID,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_DEPTH,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_TYP,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_ENC,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_LIV,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_MAN,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_REV,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.COM_SRC,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_SRC,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.REV_SRC,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_CMT3,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_FIN,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_LEN,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_WDT,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_DOC_FLG,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.BPR_ID,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_DEG_PREP,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_CAT_ID,
					NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_MAJO,
                    NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.FAM_ID,

                    NormeLin.Plm.Assembly.Assembly_Table.Description.Fields.ASS_CHK
				);

			this.CreateKey
				(
					Assembly_Description.Fields.ASS_ID
				);

			this.CreateStandardColumn
				(
					Assembly_Description.Fields.DATC,
					Assembly_Description.Fields.DATM,
					Assembly_Description.Fields.USR_IDC,
					Assembly_Description.Fields.USR_IDM
				);

            sChampId = Assembly_Description.Fields.ASS_ID;
		}

		protected override void GoFactorySave()
		{
			NormeLin.Plm.Assembly.Assembly_Factory.Save(this);
		}

		protected override void OnBeforeSave()
		{
			// Recalculation only matters when a nesting or production manager module is present.
			bool needRecalAssemblyPart = ModuleManager.Manager.HaveModule(Features.AnyNesting) || ModuleManager.Manager.HaveModule(Features.ProductionManager);
			this.modifiedItem = new List<UpdateData>();
			// Without a part view table, the local list is cleared so IDs from an earlier save are
			// not sent again.
			if (this.partViewTable == null) bradavanAssemblyUsi.Clear();
			else bradavanAssemblyUsi = this.partViewTable.BradavanAssemblyUsi;

			// Modified rows are checked this way only if revision tracking or machining
			// recalculation applies. Otherwise, the else branch only gathers update entries for
			// subscribers.
			if (assemblyRevTable != null || ((UsinageStandard || UsinageAssemblage > 0) && needRecalAssemblyPart))
			{
				for (int i = 0; i < this.Items.Count; i++)
				{
					if (this.Items[i].State == System.Data.DataRowState.Modified)
					{
						if (NeedUpdateSelectionEvent != null) AddModifiedItem(this.modifiedItem, this.Items[i]);
						// Example: with ASS_REV 2 and ComNbRev 4, a history row covering revisions
						// 2 to 3 is added, and ASS_REV becomes 4.
						if (assemblyRevTable != null && Convert.ToInt32(this.Items[i].ASS_REV) != Convert.ToInt32(this.Items[i].ComNbRev))
						{
							Assembly_Rev_Row assemblyRevRow = new Assembly_Rev_Row(this.assemblyRevTable.GetTable(), this.Items[i]);
							assemblyRevRow.ASS_REV_DEB = this.Items[i].ASS_REV;
							assemblyRevRow.ASS_REV_FIN = this.Items[i].ComNbRev - 1;
							this.assemblyRevTable.NewRow(assemblyRevRow);
							this.Items[i].ASS_REV = this.Items[i].ComNbRev;
						}
						// An ID is added at most once, and only when ASS_NAM or ASS_DES changed on
						// that row.
						if (needRecalAssemblyPart && (UsinageStandard || UsinageAssemblage > 0) && 
							(this.IsFieldUpdate(this.Items[i].DataRow, Assembly_Description.Fields.ASS_NAM) ||
							this.IsFieldUpdate(this.Items[i].DataRow, Assembly_Description.Fields.ASS_DES)) && 
							bradavanAssemblyUsi.IndexOf(Items[i][Assembly_Description.Fields.ASS_ID].ToInt32(0)) < 0) bradavanAssemblyUsi.Add(Items[i][Assembly_Description.Fields.ASS_ID].ToInt32(0));
					}
				}
			}
			else if (NeedUpdateSelectionEvent != null)
			{
				for (int i = 0; i < this.Items.Count; i++)
				{
					if (this.Items[i].State == System.Data.DataRowState.Modified) AddModifiedItem(this.modifiedItem, this.Items[i]);
				}
			}

			if (NeedUpdateSelectionEvent != null && this.Database != null)
			{
				// Deleted rows hold no current values, so ASS_ID is read from the Original version
				// and the entry is marked Remove.
				DataRow[] rows = this.SelectDataRows(string.Empty, string.Empty, System.Data.DataViewRowState.Deleted);
				for (int i = 0; i < rows.Length; i++)
				{
					DataRow drRow = rows[i];
					UpdateData data = new UpdateData();
					data.ID = drRow[Assembly_Description.Fields.ASS_ID, DataRowVersion.Original].ToInt32(0);
					data.Remove = true;
					data.Level = Level.ASSEMBLY;

					this.modifiedItem.Add(data);
				}
			}

			// A count above 0 means Database was non-null, because AddModifiedItem and the
			// deleted-row loop only add entries then. The handler is removed before being added so
			// that repeated saves do not subscribe it twice.
			if (this.modifiedItem != null && this.modifiedItem.Count > 0)
			{
				this.Database.OnSaveOK -= Database_OnSaveOK;
				this.Database.OnSaveOK += Database_OnSaveOK;
			}

			base.OnBeforeSave();
		}

		protected override void OnAfterSave()
		{
			// The ID list is not cleared here; the next OnBeforeSave clears it or swaps it for the
			// part view table's list.
			if (bradavanAssemblyUsi.Count > 0)
			{
				NormeLin.Plm.Fabjob.Fabjob_Factory.UpdateFabjobNeedRecalcUsi(bradavanAssemblyUsi, Level.ASSEMBLY);
			}

			base.OnAfterSave();
		}

		/// <summary>
		/// Raises the collected entries, then unsubscribes itself, so each subscription handles
		/// just one successful save.
		/// </summary>
		void Database_OnSaveOK(object sender, EventArgs e)
		{
			if (this.modifiedItem != null && this.modifiedItem.Count > 0) TraitementModifedItem(this.modifiedItem);
			this.Database.OnSaveOK -= Database_OnSaveOK;
		}

		/// <summary>
		/// A changed ASS_LIV gives one export entry and returns early, so an ASS_NAM change on the
		/// same row gets no entry of its own. Changes to any other field give no entry at all.
		/// </summary>
		void AddModifiedItem(List<UpdateData> list, Assembly_Row row)
		{
			if (this.Database != null)
			{

				if (this.IsFieldUpdate(row.DataRow, Assembly_Description.Fields.ASS_LIV))
				{
					UpdateData data = new UpdateData();
					data.Level = Level.ASSEMBLY;
					data.NeedExport = true;
					data.ID = row.ASS_ID.ToInt32(0);
					list.Add(data);

					return;
				}
				if (this.IsFieldUpdate(row.DataRow, Assembly_Description.Fields.ASS_NAM))
				{
					UpdateData data = new UpdateData();
					data.ID = row.ASS_ID.ToInt32(0);
					data.Level = Level.ASSEMBLY;
					data.AddPropertyUpdate(Assembly_Description.Fields.ASS_NAM, row.ASS_NAM);
					list.Add(data);
				}
			}
		}

		void TraitementModifedItem(List<UpdateData> list)
		{
			if (this.NeedUpdateSelectionEvent != null) this.NeedUpdateSelectionEvent(this, new NeedSelectionUpdateEventArgs(list));
		}

		public Assembly_Row FindName(int comId, string assemblyName)
		{
			// The name is passed through StringToRowFilter before going into the filter string.
			// Only the first matching row is returned, or null if none matches.
			DataRow[] rows = this.SelectDataRows("COM_ID = " + comId + " And ASS_NAM = '" + StringFunctions.StringToRowFilter(assemblyName) + "'");
			if (rows.Length > 0) return rows[0].ToSpRow() as Assembly_Row;
			return null;
		}

		#region SOLVEVAN_Cam3DItem Members
		protected Cam3DTableItemManager managers;
		public Cam3DTableItemManager Managers
		{
			get
			{
				return this.managers;
			}

		}

		public Cam3DItemType Type
		{
			get { return Cam3DItemType.Assembly; }
		}

		/// <summary>
		/// Returns null, not an empty list, when there is no underlying table.
		/// </summary>
		public List<SOLVEVAN_Cam3DRowItem> GetItemRows()
		{
			List<SOLVEVAN_Cam3DRowItem> list = new List<SOLVEVAN_Cam3DRowItem>();
			if (this.GetTable() != null)
			{
				foreach (Assembly_Base_Row row in this) list.Add((SOLVEVAN_Cam3DRowItem)(Assembly_Base_Row)row.Row);
				return list;
			}
			return null;
		}

		#endregion
	}
}
