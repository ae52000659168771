/*
 * Prepares key-drawing rows for saving by collecting change notifications, revision-history rows
 * and deferred follow-up commands from the modified and deleted rows. OnBeforeSave walks the items
 * and stores the collected UpdateData in a field. Those notifications go out through
 * NeedUpdateSelection only after the database raises OnSaveOK, and the handler then detaches
 * itself. The insert command, and the update command when ComNbWps changed, get an extra
 * recalculation call appended to their text. When shipping management is enabled, SaveTrigger
 * passes deletions and quantity reductions to a ShipInteractionManager before the base save runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin.Base.EventClass;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.KeyDwg_Rev;
using NormeLin.Plm.Ship.Interaction;

namespace NormeLin.Plm.KeyDwg {

	#region  Table

	public class KeyDwg_Table : Table<KeyDwg_Row> {

		#region Constructor

		public KeyDwg_Table(SP_DataTable dt) : base(dt) { sChampId = ""; }
		public KeyDwg_Table() { sChampId = ""; }

		#endregion Constructor

		public const string Name = "KEYDWG";

		public event NeedSelectionUpdateHandler NeedUpdateSelection;

		private KeyDwg_Rev_Table keyDwgRevTable;

		/// <summary>
		/// Pending notifications, rebuilt by every OnBeforeSave and read later by Database_OnSaveOK
		/// once the save has succeeded.
		/// </summary>
		private List<UpdateData> bradavanUpdateData;


		public KeyDwg_Rev_Table KeyDwgRevTable
		{
			get { return keyDwgRevTable; }
			set { keyDwgRevTable = value; }
		}



		#region Methods
		
		protected override void SetDescription() {
			nomTable = lm.Comp("KEY_DWG"); // the table of the sp_GET_KEY_DWG_* procedures (chosen)
			CreateKey(lm.OF_SD, lm.AS_ID);
			CreateStandardColumn(lm.What_Wps, lm.KEYD_DWG, lm.KEYD_DEB, lm.KEYD_REV);
			CreateColumn(lm.ComNbWps, lm.ComNbRev);
			sChampId = "";
			
		}

		protected override void GoFactorySave() {
			KeyDwg_Factory.Save(this);
		}

		protected override void OnBeforeSave()
		{
			// A fresh list on each save keeps an earlier save's notifications from being sent
			// again.
			bradavanUpdateData = new List<UpdateData>();
			// The full per-row loop runs only with a revision table or the nesting module;
			// otherwise the else branch only collects ComNbWps notifications.
			if (keyDwgRevTable != null || ModuleManager.Manager.HaveModule(Features.AnyNesting))
			{
				// Clearing first keeps commands queued by a previous save from running again.
				dbRowCommandExecAfterCollection.Clear();
				for (int i = 0; i < Items.Count; ++i)
				{
					if (Items[i].State == DataRowState.Modified)
					{
						if (NeedUpdateSelection != null && Database != null)
						{
							if (IsFieldUpdate(Items[i].DataRow, lm.ComNbWps))
							{
								UpdateData ud = new UpdateData
								{
									ID = Items[i].ASS_ID.ToInt32(0),
									Level = ValvoNia.Base.Enums.Level.Cmp,
									NeedExport = true
								};
								bradavanUpdateData.Add(ud);
							}
						}
						if (keyDwgRevTable != null)
						{
							// A differing revision closes a range in the history table. Example:
							// KEYD_REV 2 and ComNbRev 5 give a history row with KEYD_REV_DEB 2 and
							// KEYD_REV_FIN 4, and the row's KEYD_REV becomes 5.
							if (Convert.ToInt32(Items[i].KEYD_REV) != Convert.ToInt32(Items[i].ComNbRev))
							{
								KeyDwg_Rev_Row rr = new KeyDwg_Rev_Row(keyDwgRevTable.GetTable(), Items[i]);
								keyDwgRevTable.NewRow(rr);
								rr.KEYD_REV_FIN = Items[i].ComNbRev - 1;
								rr.KEYD_REV_DEB = Items[i].KEYD_REV;
								Items[i].KEYD_REV = Items[i].ComNbRev;
							}
						}

						if (ModuleManager.Manager.HaveModule(Features.AnyNesting))
						{
							// Only a drop in quantity queues the command. Example: original
							// ComNbWps 10 and KEYD_QTY 7 queue a fabdet update; 12 would not.
							if (Items[i].KEYD_QTY.ToInt32(0) < GetColumnValue(Items[i].DataRow, lm.ComNbWps, DataRowVersion.Original).ToInt32(0))
							{
								DbRowCommand drc = new DbRowCommand(
									Fabdet_Factory.GetCommandUpdateFabdetDwgAss(
										Items[i][lm.AS_ID].ToInt32(0),
										Items[i][lm.OF_SD].ToInt32(0)),
									Items[i]);
								dbRowCommandExecAfterCollection.Add(drc);
							}
						}

					}
				}
			}
			else if (NeedUpdateSelection != null && Database != null)
			{
				for (int i = 0; i < Items.Count; ++i)
				{
					if (Items[i].State == DataRowState.Modified)
					{
						if (IsFieldUpdate(Items[i].DataRow, lm.ComNbWps))
						{
							UpdateData ud = new UpdateData
							{
								ID = Items[i].ASS_ID.ToInt32(0),
								Level = ValvoNia.Base.Enums.Level.Cmp,
								NeedExport = true
							};
							bradavanUpdateData.Add(ud);
						}
					}
				}
			}
			if (NeedUpdateSelection != null && Database != null)
			{
				// Deleted rows expose only their original version, so the ID and the parent are
				// read with DataRowVersion.Original.
				DataRow[] ldr = SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);
				for (int i = 0; i < ldr.Length; ++i)
				{
					DataRow dr = ldr[i];
					UpdateData ud = new UpdateData
					{
						ID = dr[lm.AS_ID, DataRowVersion.Original].ToInt32(0),
						Level = ValvoNia.Base.Enums.Level.Cmp,
						IDParent = dr[lm.OF_SD, DataRowVersion.Original].ToInt32(0),
						Remove = true
					};
					bradavanUpdateData.Add(ud);
				}
			}
			if (bradavanUpdateData != null && bradavanUpdateData.Count > 0)
			{
				// Removing the handler before adding it keeps it attached at most once, even when
				// several saves happen before OnSaveOK fires.
				Database.OnSaveOK -= Database_OnSaveOK;
				Database.OnSaveOK += Database_OnSaveOK;
			}
			if (ModuleManager.Manager.HaveModule(Features.ShippingManagement))
			{
				SaveTrigger();
			}

			// The base save preparation runs last, after the revision rows and queued commands
			// have been added.
			base.OnBeforeSave();
		}

		private void Database_OnSaveOK(object sender, EventArgs e)
		{
			if (bradavanUpdateData != null && bradavanUpdateData.Count > 0)
			{
				SendUpdateData(bradavanUpdateData);
			}
			// The handler detaches itself, so each registration sends notifications for a single
			// successful save.
			Database.OnSaveOK -= Database_OnSaveOK;
		}

		private void SendUpdateData(List<UpdateData> bradavanUpd)
		{
			if (NeedUpdateSelection != null)
			{
				NeedUpdateSelection(this, new NeedSelectionUpdateEventArgs(bradavanUpd));
			}
		}

		protected override DbCommand BuildInsertCommand(SP_DataRow row)
		{
			DbCommand command = base.BuildInsertCommand(row);
			if (row.Row is KeyDwg_Row)
			{
				string sCommand;
				sCommand = command.CommandText;
				// The recalculation call reuses the command's :P_OF_SD parameter and is appended
				// after the generated statement text.
				sCommand += "CAL_ASSOFWPS_RECALC(:P_OF_SD); " + Environment.NewLine;
				command.CommandText = sCommand;
			}
			return command;
		}

		protected override DbCommand BuildUpdateCommand(SP_DataRow row)
		{
			DbCommand command = base.BuildUpdateCommand(row);
			if (row.Row is KeyDwg_Row)
			{
				// On update, the recalculation is added only when ComNbWps changed, unlike insert,
				// where it is always added.
				if (IsFieldUpdate(row, lm.ComNbWps))
				{
					string sCommand;
					sCommand = command.CommandText;
					sCommand += "CAL_ASSOFWPS_RECALC(:P_OF_SD); " + Environment.NewLine;
					command.CommandText = sCommand;
				}
			}
			return command;
		}

		private void SaveTrigger()
		{
			ShipInteractionManager sim = null;
			try
			{
				sim = new ShipInteractionManager(Level.Cmp);
				DataRow[] ldr = SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);
				for (int i = 0; i < ldr.Length; ++i)
				{
					DataRow dr = ldr[i];
					var ud = new UpdateData
					{
						ID = dr[lm.AS_ID, DataRowVersion.Original].ToInt32(0),
						Level = Level.Cmp,
						IDParent = dr[lm.OF_SD, DataRowVersion.Original].ToInt32(0),
						Remove = true,
					};
					sim.DeletedData.Add(ud);
				}

				//update
				for (int i = 0; i < Items.Count; ++i)
				{
					if (Items[i].State == DataRowState.Modified)
					{
						if (IsFieldUpdate(Items[i].DataRow, lm.ComNbWps))
						{
							// This is the same reduction test as the nesting branch, and the new
							// KEYD_QTY is reported as the ComNbWps property value.
							if (Items[i].KEYD_QTY.ToInt32(0) < GetColumnValue(Items[i].DataRow, lm.ComNbWps, DataRowVersion.Original).ToInt32(0))
							{
								UpdateData ud = new UpdateData
								{
									ID = Items[i][lm.AS_ID].ToInt32(0),
									Level = Level.Cmp,
									IDParent = Items[i][lm.OF_SD].ToInt32(0),
									BradavanProperty = new List<PropertyData>
									{
										new PropertyData(lm.ComNbWps, Items[i].KEYD_QTY.ToInt32(0)),
									}
								};
								sim.UpdatedQtyData.Add(ud);
							}
						}
					}
				}
				// Deletions and quantity updates are sent together in one call after both lists
				// are filled.
				sim.Update();
			}
			finally
			{
				// The finally block disposes the manager even when building the lists or Update
				// throws.
				if (sim != null)
				{
					sim.Dispose();
				}
			}
		}

		#endregion Methods
	}

	#endregion Table
}
