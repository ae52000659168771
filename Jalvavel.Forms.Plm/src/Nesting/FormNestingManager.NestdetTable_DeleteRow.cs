/*
 * Handles detail-row deletion, locking, stock refresh, link export/import and stock updates for
 * the nesting form. Each step works on the same shared tables (details, stock, materials, storage
 * and others). A deleted detail row either adds its quantity to a row found by
 * Nestdet_Factory.IndexNestDetRow or is put back as a copy, taking a per-part lock first when no
 * row holds that part. Locks taken here sit in the locks list and the query lock built by
 * LockNesting, and UnlockNesting releases both. Import and UpdateNestingStock clear the
 * not-totally-nested filter while they run and restore it afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm.Nestdet;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Plm.Link;
using NormeLin.Base.Lock;
using NormeLin.Plm.Production;
using Jalvavel.Processes.Base.Link;
using NormeLin.Base.Link;
using Jalvavel.Processes.Api.Link;
using NormeLin.Base.Country;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.UI.Log;
using LinkHelper = Jalvavel.Forms.Data.Link.LinkHelper;

namespace Jalvavel.Forms.Plm.Nesting
{
	public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
	{
		private void NestdetTable_DeleteRow(object sender, SPDeleteRowEventArgs e)
		{
			// While flag1 is set, the deletion goes through with no quantity, lock or status
			// handling.
			if (!this.flag1)
			{
				Nestdet_Row rowPrevNestDet = null;
				Nestdet_Row deleteRow = e.Row as Nestdet_Row;

				if (deleteRow != null)
				{
					// A non-negative index means another row can absorb the deleted row's
					// quantity.
					int i = Nestdet_Factory.IndexNestDetRow(this.nestdetTable, deleteRow, false);

					if (i >= 0)
					{
						rowPrevNestDet = this.nestdetTable[i];
						// Example: that row holds 3 and the deleted row holds 2, so it becomes 5,
						// its production entity gets 5 and the deleted row's production entity
						// gets 0.
						rowPrevNestDet.NED_QTY = Convert.ToInt32(rowPrevNestDet.NED_QTY) + Convert.ToInt32(deleteRow.NED_QTY);

						if (rowPrevNestDet.ProductionEntityRow != null)
						{
							rowPrevNestDet.ProductionEntityRow.PDE_QTY = rowPrevNestDet.NED_QTY;
						}

						if (deleteRow.ProductionEntityRow != null)
						{
							deleteRow.ProductionEntityRow.PDE_QTY = 0;
						}
					}
					else
					{
						// A part lock is requested only when no remaining row carries this PCE_ID;
						// if the lock fails, e.Cancel is set and no copy is made.
						if (this.nestdetTable.SelectDataRows("PCE_ID=" + deleteRow.PCE_ID).Length == 0)
						{
							Lock Lock_ = null;
							if (LockFonction.AddVerrou(LockType.Unique, this.Name, "PcePlan", LockKey.Key("PCE_ID", "PCE_ID", "PCE_ID", "PCE_ID", deleteRow.PCE_ID.ToString()), false, out Lock_, null, null, null) == Verrou.LockOk)
							{
								// Kept so UnlockNesting can release it later.
								this.locks.Add(Lock_);
							}
							else
							{
								e.Cancel = true;
							}
						}

						if (!e.Cancel)
						{
							// The copy is tied to the current nesting before it is added back to
							// the table.
							rowPrevNestDet = Nestdet_Factory.CopyNestDetRow(this.nestdetTable, deleteRow);

							rowPrevNestDet.NES_ID = this.nestingRow.NES_ID;

							this.nestdetTable.NewRow(rowPrevNestDet);

							// With drawing status on, the nesting status drops to the copy's
							// DWG_CAT when that is lower, e.g. NES_STA 10 and DWG_CAT 5 give 5.
							if (Param.DrawingStatus)
							{
								if (rowPrevNestDet.DWG_CAT.ToInt32(0) < this.nestingRow.NES_STA.ToInt32(0))
								{
									this.nestingRow.NES_STA = rowPrevNestDet.DWG_CAT.ToInt32(0);
								}
							}
						}
					}
				}
				// Cleared after every handled deletion, whichever branch ran.
				this.partBarState = null;
			}
		}

		private void OnStockRefresh(object sender, EventArgs e)
		{
			this.RefreshStock();
		}

		private void OnStockRefreshChanged(object sender, EventArgs e)
		{
			this.RefreshStock();
		}

		private void OnStockListChanged(object sender, ListChangedEventArgs e)
		{
			// Only additions, deletions and resets refresh the stock; changes to existing items do
			// not.
			if ((e.ListChangedType == ListChangedType.ItemAdded) || (e.ListChangedType == ListChangedType.ItemDeleted) || (e.ListChangedType == ListChangedType.Reset))
			{
				this.RefreshStock();
			}
		}

		private void AssignProductionEntities(Nestdet_Table nestdets, NormeLin.Plm.Production.Production_Entity_Table productionEntities)
		{
			for (int i = 0; i < nestdets.Count; i++)
			{
				// Only the first production entity with PCE_TYP 2 and TAB_ID equal to the row's
				// PCE_ID is used; rows with no match keep their current ProductionEntityRow.
				DataRow[] rows = productionEntities.SelectDataRows("PCE_TYP=" + 2 + " and TAB_ID=" + nestdets[i]["PCE_ID"].ToInt32(0));

				if (rows.Length > 0)
				{
					nestdets[i].ProductionEntityRow = rows[0].ToSpRow<Production_Entity_Row>();
				}
			}
		}

		private void LockNesting()
		{
			List<int> bradavanPce = new List<int>();
			string clause;
			string paramText = string.Empty;

			string condition = string.Empty;

			// Builds a comma-separated list of distinct PCE_IDs, e.g. rows with 4, 7, 4 give
			// "4,7".
			foreach (Nestdet_Row row in this.nestdetTable)
			{
				if (bradavanPce.IndexOf(row.PCE_ID.ToInt32(0)) == -1)
				{
					bradavanPce.Add(row.PCE_ID.ToInt32(0));
					paramText += condition + row.PCE_ID;

					condition = ",";
				}
			}

			// Several parts are locked through Tab_Id with PCE_TYP 2, and a single part through
			// PCE_ID equality.
			if (bradavanPce.Count > 1)
			{
				clause = "(Tab_Id in (" + paramText + ") and PCE_TYP=2)";
			}
			else
			{
				clause = "PCE_ID=" + paramText;
			}

			this.lockRequete = new LockRequete("Nesting_Table", clause, this.Name);

			// If the query lock cannot be added, the form is set to write-blocked; otherwise it is
			// modifiable.
			if (!this.lockRequete.Add(true))
			{
				base.Verrou = Verrou.BloqueEnEcriture;
			}
			else
			{
				base.Verrou = Verrou.Modifiable;
			}
		}

		private void UnlockNesting()
		{
			// The query lock is deleted only when it was actually set.
			if (this.lockRequete != null)
			{
				if ((this.lockRequete.IsSet))
				{
					this.lockRequete.Delete();
				}
			}

			if ((this.locks != null))
			{
				// Each part lock is released, and the list is cleared so a later call does not
				// release them again.
				foreach (Lock Lock_ in this.locks)
				{
					LockFonction.DelVerrou(Lock_);
				}
				this.locks.Clear();
			}

		}

		private void OnRunExport(object sender, RunLinkEventArgs e)
		{
			// Export runs only once the detail table is loaded, and it passes the same shared
			// tables that import uses.
			if (this.nestdetTable != null)
			{
				NestDorrevikExportParameters parameters = new NestDorrevikExportParameters(new MultiThreading(base.Form), this.nestingRow,
														this.nestingType, this.nestDorrevikTable,
														this.profileTable, this.materialTable, this.treatmentTable,
														this.nestdetTable, this.fabjobTable, GetProfileBizLengthTable(),
														this.nestBarTable, this.nestItemTable, e.LinkId);

				parameters.MaterialEqualityTable = this.materialEqualityTable;
				parameters.StorageTable = this.storageTable;

				parameters.BradavanMaterialEquality = this.bradavanMaterialEquality;

				parameters.LocationTable = this.treeViewStock.LocationTable;

				// The link is looked up by id and only its first result is run.
				LinkManager export = new LinkManager(Link_Factory.GetById(e.LinkId, null).GetFirst());
				export.RunExport(parameters);
			}
		}

		private void OnRunImport(object sender, RunLinkEventArgs e)
		{
			Log.WriteLog(LogEventType.Trace, "Refresh After Import", "", "");

			// The stock binding and the tree view table are detached during import and reattached
			// once the stock view is rebuilt below.
			this.bsStock.DataSource = null;
			((FormNesting)this.form).btnApplyFilter.Checked = false;
			this.treeViewStock.NestDorrevikViewTable = null;

			// The filter state is remembered so it can be switched back on at the end.
			bool unTotallyNested = ((FormNesting)base.Form).btnNotTotallyNested.Checked;

			if (unTotallyNested)
			{
				((FormNesting)base.Form).btnNotTotallyNested.Checked = false;
			}
			try
			{
				((FormNesting)base.Form).btnNotTotallyNested.Enabled = false;
				// When the id is the export link, no import runs; the stock is updated without the
				// saving path.
				if (e.LinkId == this.lnkIdExport)
				{
					this.UpdateNestingStock(false);
				}
				else
				{
					Log.WriteLog(LogEventType.Trace, "StandardManagerFormLock", "", "");
					NestDorrevikImportParameters parameters = new NestDorrevikImportParameters(new MultiThreading(base.Form), this.nestingRow,
													this.nestingType, this.nestDorrevikTable,
													this.profileTable, this.materialTable, this.treatmentTable,
													this.nestdetTable, this.fabjobTable, GetProfileBizLengthTable(),
													this.nestBarTable, this.nestItemTable, e.LinkId);

					parameters.BradavanMaterialEquality = this.bradavanMaterialEquality;

					parameters.StorageTable = this.storageTable;
					parameters.MaterialEqualityTable = this.materialEqualityTable;

					parameters.LocationTable = this.treeViewStock.LocationTable;

					LinkImportManager import = new LinkImportManager(Link_Factory.GetById(e.LinkId, null).GetFirst());
					import.RunImport(parameters, null, LinkHelper.GetFormImportInitializer(), null);

					// The country list is reloaded only when the import created a country.
					if (parameters.CountryCreated)
					{
						this.treeViewStock.CountryTable = Country_Factory.GetAll(null);
					}
				}
			}
			catch (Exception exc)
			{
				// The error is shown, and the stock view is still rebuilt and rebound below.
				ElnoRa.Data.MessageBox.Show(exc);
			}
			this.stockViewTable.BuildTable(false);
			// Storage handling is on only when the storage table has rows.
			this.stockViewTable.GestStorage = this.storageTable.Count > 0;
			this.treeViewStock.NestDorrevikViewTable = this.stockViewTable;
			this.bsStock.DataSource = this.nestDorrevikTable;
			((FormNesting)base.Form).btnNotTotallyNested.Enabled = true;

			if (unTotallyNested)
			{
				((FormNesting)base.Form).btnNotTotallyNested.Checked = true;
			}
		}

		private void UpdateNestingStock(bool savingNest)
		{
			bool notTotallyNested = ((FormNesting)this.form).btnNotTotallyNested.Checked;
			// During a save, the filter is unchecked while the update runs and checked again at
			// the end.
			if (savingNest)
			{
				if (notTotallyNested)
				{
					((FormNesting)this.form).btnNotTotallyNested.Checked = false;
				}
			}
			Log.WriteLog(LogEventType.Trace, "Start Update Stock", "", "");
			// The update needs detail rows and, with drawing status on, a nesting status other
			// than 10; status 10 shows an error, and an empty table just skips.
			if (this.nestdetTable.Count > 0 && (!Param.DrawingStatus || this.nestingRow.NES_STA.ToInt32(0) != 10))
			{
				UpdateStockNesting updateStock = new UpdateStockNesting(this.lnkIdExport);
				updateStock.BradavanMaterialEquality = this.bradavanMaterialEquality;

				updateStock.LocationTable = this.treeViewStock.LocationTable;
				updateStock.PlateBizLenTable = this.GetPlateBizLengthTable();
				updateStock.RefreshStock = false;
				updateStock.TreatmentTable = this.treatmentTable;
				updateStock.ProfileTable = this.profileTable;
				updateStock.PlateOffcutTable = this.plateOffcutTable;
				updateStock.SavingNest = savingNest;

				updateStock.MaterialTable = this.materialTable;
				updateStock.OptimizeCuttingViewTable = this.optimizeCuttingViewTable;
				updateStock.ProfileBizLengthTable = this.GetProfileBizLengthTable();

				updateStock.StorageTable = this.storageTable;
				updateStock.MaterialEqualityTable = this.materialEqualityTable;

				if (savingNest)
				{
					// The cached id and string lists are passed in only when saving.
					updateStock.BradavanNestingAppro = this.idList;
					updateStock.BradavanReservedProject = this.stringList;
				}
				updateStock.NestdetExeClassTable = this.dtCache;
				// The cutting optimizer is suspended during Start, refreshed after it if it asks
				// for that, then resumed.
				this.optimizeCuttingManager.Suspend = true;
				updateStock.Start();

				// flag5 stays true once set; a later update can only turn it on.
				if (!this.flag5)
				{
					this.flag5 = updateStock.NeedExport;
				}

				// Lists returned by the update replace the cached ones only when they are not
				// null.
				if (updateStock.BradavanNestingAppro != null)
				{
					this.idList = updateStock.BradavanNestingAppro;
				}

				if (updateStock.BradavanReservedProject != null)
				{
					this.stringList = updateStock.BradavanReservedProject;
				}

				if (updateStock.NestdetExeClassTable != null)
				{
					// The exe-class table is cached only the first time; later results do not
					// replace it.
					if (this.dtCache == null)
					{
						this.dtCache = updateStock.NestdetExeClassTable;
					}
				}

				if (this.optimizeCuttingManager.NeedRefreshsuspend)
				{
					this.optimizeCuttingManager.Refresh();
				}
				this.optimizeCuttingManager.Suspend = false;
			}
			else
			{
				if (Param.DrawingStatus && this.nestingRow.NES_STA.ToInt32(0) == 10)
				{
					ElnoRa.MessageBox.Show(Traduction.TradWord("Nesting item is released, Update is forbidden"), Traduction.TradWord("Message"), SP_Message_Image.Error);
				}
			}
			if (savingNest && notTotallyNested)
			{
				((FormNesting)this.form).btnNotTotallyNested.Checked = true;
			}
		}
	}
}
