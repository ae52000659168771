/*
 * These methods belong to a nesting manager form and handle four jobs: syncing part data, reacting
 * to export and delete events, building the view tables when a nesting is opened or created, and
 * checking edits made in the stock view. UpdatePartMasterOrFinished loads part rows for the PCE_ID
 * values in nestdetTable and copies one part column into each matching nestdet row. OnDataExport
 * runs link imports for an optimized cutting and for deleted nestings, then may notify
 * workstations about the removed nestings. AfterOpenAndNew loads settings and tables, builds
 * optimizeCuttingViewTable and stockViewTable, and subscribes this class's handlers to their
 * events; UI work goes through InvokeMethod. The stock view handlers release the lock on an
 * unsaved stock row when it is deleted, and clear a row's material when that material no longer
 * fits the chosen profile.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Country;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Link;
using NormeLin.Base.Material;
using NormeLin.Base.Param;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using NormeLin.Base.Storage;
using NormeLin.Plm;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Part;
using NormeLin.Plm.StockView;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.Stock;
using LinkHelper = Jalvavel.Forms.Data.Link.LinkHelper;

namespace Jalvavel.Forms.Plm.Nesting
{
	public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
	{
		private void UpdatePartMasterOrFinished()
		{
			// partTable is loaded only on the first call and reused afterwards; missing or
			// non-numeric PCE_ID values become 0 in the id list.
			if (this.partTable == null)
			{
				this.partTable = Part_Factory.IsMasterOrFinishedFromListPart(((IEnumerable<Nestdet_Row>)this.nestdetTable).Select((Nestdet_Row n) => ObjectExtensions.ToInt32(((Nestdet_Base_Row)n).PCE_ID, 0)).ToList());
			}
			// Each part is matched against every nestdet row by integer id, with 0 as the
			// fallback, so the cost grows with parts times nestdet rows.
			foreach (Part_Row current in (SortableBindingList<Part_Row>)this.partTable)
			{
				foreach (Nestdet_Row row in ((IEnumerable<Nestdet_Row>)this.nestdetTable).Where((Nestdet_Row n) => ObjectExtensions.ToInt32(((Nestdet_Base_Row)n).PCE_ID, 0) == ObjectExtensions.ToInt32(((Row)current)[global::aps.aicm(426330)], 0)))
				{
					row.MASTER_OR_FINISHED = ((Row)current)[global::aps.aicm(426352)].ToString();
				}
			}
		}

		private void OnDataExport(object sender, DataExportEventArgs e)
		{
			// When LnkIdExport is zero or less, both imports are skipped, but the workstation
			// update below can still run.
			if (e.LnkIdExport > 0)
			{
				// One import manager, built from the first row returned for the link id, serves
				// both the export run and the delete run.
				LinkImportManager importManager = new LinkImportManager((ILinkData)((Table<Link_Row>)Link_Factory.GetById(e.LnkIdExport, (ConnectionFlavorBase)null)).GetFirst());
				// The export import runs before the delete import, and both run when both tables
				// are set.
				if (e.OptimizeCuttingViewTable != null)
				{
					NestDorrevikExportImportParameters exportParameters = new NestDorrevikExportImportParameters(new MultiThreading((Control)base.Form), e.OptimizeCuttingViewTable, e.LnkIdExport, e.ProfileTable, e.MaterialTable, e.TreatmentTable);
					importManager.RunImport((ILinkImportParameters)exportParameters, (string[])null, LinkHelper.GetFormImportInitializer(), DllFile.GetDllFileInitializer());
				}
				if (e.NestingTableDelete != null)
				{
					NestDorrevikExportImportParameters deleteParameters = new NestDorrevikExportImportParameters(new MultiThreading((Control)base.Form), e.NestingTableDelete);
					importManager.RunImport((ILinkImportParameters)deleteParameters, (string[])null, LinkHelper.GetFormImportInitializer(), DllFile.GetDllFileInitializer());
				}
			}
			// This block runs only when the module is present, the parameter is on and at least
			// one nesting was deleted; it does not depend on LnkIdExport.
			if (ModuleManager.Manager.HaveModule(Features.ProductionManager) && Param.MefRemovedUpdateWorkstation && e.NestingTableDelete != null && ((Collection<Nesting_Row>)(object)e.NestingTableDelete).Count > 0)
			{
				List<int> mefIds = new List<int>();
				List<int> nestingIds = new List<int>();
				// mefIds is kept unique with a linear IndexOf check, while nestingIds gets one
				// entry per row; three nestings under MEF 5 and one under MEF 7 give mefIds [5, 7]
				// and four nesting ids.
				foreach (Nesting_Row item in (SortableBindingList<Nesting_Row>)(object)e.NestingTableDelete)
				{
					if (mefIds.IndexOf(ObjectExtensions.ToInt32((object)item.MEF_ID, 0)) < 0)
					{
						mefIds.Add(ObjectExtensions.ToInt32((object)item.MEF_ID, 0));
					}
					nestingIds.Add(ObjectExtensions.ToInt32(((Nesting_Base_Row)item).NES_ID, 0));
				}
				new MefWsUpdater(mefIds, nestingIds).Update();
			}
		}

		/// <summary>
		/// The modified flags are reset on each open or new.
		/// </summary>
		protected override void AfterOpenAndNew()
		{
			bool isDDXEnabled = WSPARAM_Factory.IsDDXEnabled();
			bool isTubeCuttingEnabled = this.IsTubeCuttingEnabled();
			// The storage query is fetched at the start, although it is used only when
			// storageTable has rows.
			DataTable consolidatedStorageWithStatusAndWeightQuery = Ws_Factory.GetStorageForWsCut();
			this.optimizeCuttingModified = false;
			this.stockModified = false;
			this.workstationFunction = CurrentUser.GetFunctionByType(typeof(FormWorkstationManager));
			// A Cam3D manager is created and loaded only when nestdetTable has none yet; its
			// update level is Full or Standard depending on isCam3DFullUpdate.
			if (!this.nestdetTable.Managers.HaveTableManager())
			{
				this.cam3DNestdetmanager = new Cam3DNestdetTableManager((SOLVEVAN_Cam3DTableItem)(object)this.nestdetTable);
				if (this.isCam3DFullUpdate)
				{
					((Cam3DTableManager<Cam3DNestdetRowManager>)(object)this.cam3DNestdetmanager).Context.Level = Cam3DUpdateLevel.Full;
				}
				else
				{
					((Cam3DTableManager<Cam3DNestdetRowManager>)(object)this.cam3DNestdetmanager).Context.Level = Cam3DUpdateLevel.Standard;
				}
				((Cam3DTableManager<Cam3DNestdetRowManager>)(object)this.cam3DNestdetmanager).Load();
			}
			var paramEnumRegroupPart = Param_Factory.GetEnumForParam(global::aps.aicm(426375));
			var paramEnumRegroupPhase = Param_Factory.GetEnumForParam(global::aps.aicm(426434));
			// The option values are read before this delegate and captured by it, so the delegate
			// itself makes no lookups.
			this.InvokeMethod((MethodInvoker)delegate
			{
				this.InitializeNestingOptions(isDDXEnabled, isTubeCuttingEnabled, paramEnumRegroupPart, paramEnumRegroupPhase);
			});
			this.ReportLoadingProgress(-1, (object)this.GetOptimizeCuttingLoadingMessage());
			// Bundles are loaded by NES_ID before the view table is built, because the constructor
			// receives them.
			this.bundleTable = Bundle_Factory.GetByNesId(ObjectExtensions.ToInt32((object)((Nesting_Base_Row)this.nestingRow).NES_ID, 0));
			Fabjob_Row fabjobRow = ((IEnumerable<Fabjob_Row>)this.fabjobTable).FirstOrDefault();
			// Only the first fabjob row is checked, and an empty fabjobTable gives false.
			bool isPniOrigin = fabjobRow != null && fabjobRow.IsPniOrigin();
			// Storage and location tables are set on nestDorrevikTable before it is passed to the
			// OptimizeCuttingViewTable constructor.
			this.nestDorrevikTable.StorageTable = this.storageTable;
			this.nestDorrevikTable.LocationTable = this.locationTable;
			this.optimizeCuttingViewTable = new OptimizeCuttingViewTable(this.nestingRow, this.nestBarTable, this.nestDorrevikTable, this.nestItemTable, this.nestdetTable, this.wsParamTable, this.profileTable, this.materialTable, this.treatmentTable, this.workStationTable, this.wsCutParamsetTable, this.wsHoleParamsetTable, this.nestBarMonitorTable, this.processingTable, this.wsParamProfileTable, this.nestBarPbSuiviTable, this.nestBarPbGrugeageTable, this.bundleTable, this.toolingTable, this.nestbarToolTable, this.profileEqualityTable, isPniOrigin);
			this.optimizeCuttingViewTable.GeneratePacket = true;
			if (this.isPlmStock)
			{
				this.optimizeCuttingViewTable.DefaultStockType = this.NestingContext.DefaultStockType;
			}
			// When storageTable is empty, dtStockageWsCut keeps its previous value; when the query
			// returns no rows, it is set to null instead of an empty table.
			if (((Collection<Storage_Row>)(object)this.storageTable).Count > 0)
			{
				this.dtStockageWsCut = consolidatedStorageWithStatusAndWeightQuery;
				if (this.dtStockageWsCut.Rows.Count == 0)
				{
					this.dtStockageWsCut = null;
				}
			}
			if (Param.GestionGuid)
			{
				// GUID quantities are looked up by the nesting's MEF_ID, with 0 when MEF_ID is
				// missing.
				this.optimizeCuttingViewTable.DtFabdetGuid = (DataTable)Fabdet_Factory.GetFabdetQtyGuid(ObjectExtensions.ToInt32((object)this.nestingRow.MEF_ID, 0));
			}
			this.ReportLoadingProgress(-1, (object)global::aps.aicm(426459));
			this.stockViewTable = new StockViewTable(this.nestingRow, this.nestDorrevikTable, this.nestDorrevikRabTable, this.GetStockMaterialEquivTable(), this.profileTable, this.materialTable, this.profileEqualityTable);
			this.stockViewTable.LnkIdBranoLia = this.lnkIdExport;
			if (this.isPlmStock)
			{
				this.stockViewTable.DefaultStockType = this.NestingContext.DefaultStockType;
			}
			// stockViewTable raises ListChanged to two handlers, OnStockViewListChanged here and
			// OnOptimizeViewListChanged below, and both are attached to the instance built in this
			// call.
			this.stockViewTable.RowDeleted += this.OnStockViewRowDeleted;
			((BindingList<StockViewRow>)(object)this.stockViewTable).ListChanged += this.OnStockViewListChanged;
			// The rab table is set after construction, because the constructor does not take it.
			this.optimizeCuttingViewTable.NestDorrevikRabTable = this.nestDorrevikRabTable;
			this.FilterNestBarTableAndNestingView();
			// The shot-blasting query runs only while dtWsShotBlastingBefore is null, and
			// gestBundle turns on when it returns any row.
			if (this.dtWsShotBlastingBefore == null)
			{
				this.dtWsShotBlastingBefore = Ws_Factory.GetShotBlastingBeforeCutting((ConnectionFlavorBase)null);
				this.gestBundle = this.dtWsShotBlastingBefore.Rows.Count > 0;
			}
			// Event handlers are attached only after FilterNestBarTableAndNestingView has run.
			this.optimizeCuttingViewTable.AddNestDorrevikRow += new AddNestDorrevikRowEventHandler(this.optimizeCuttingViewTable_AddNestDorrevikRow);
			this.optimizeCuttingViewTable.DeleteNestDorrevikRow += new DeleteNestDorrevikRowEventHandler(this.optimizeCuttingViewTable_DeleteNestDorrevikRow);
			this.optimizeCuttingViewTable.OptimizeCuttingList.ListChanged += this.OnOptimizeViewListChanged;
			((BindingList<StockViewRow>)(object)this.stockViewTable).ListChanged += this.OnOptimizeViewListChanged;
			// The display unit is read before the UI delegate and captured by it, like the nesting
			// options above.
			var displayUnit = this.GetCurrentStoredUM(true);
			this.countryTable = Country_Factory.GetAll((ConnectionFlavorBase)null);
			this.InvokeMethod((MethodInvoker)delegate
			{
				this.ApplyDisplayUnit(displayUnit);
			});
			this.ReportLoadingProgress(100, (object)null);
		}

		private void OnStockViewRowDeleted(object sender, ListChangedEventArgs e)
		{
			// e.NewIndex is used against nestDorrevikTable, so this relies on stock view rows and
			// nestDorrevikTable sharing positions; the bounds check skips indexes past its end.
			if (this.isPlmStock && e.NewIndex < ((Collection<Neststk_Row>)this.nestDorrevikTable).Count)
			{
				Neststk_Row currentItem = ((Collection<Neststk_Row>)this.nestDorrevikTable)[e.NewIndex];
				// Only rows whose NST_ID is zero, negative or non-numeric release a lock, keyed by
				// their stock type and NST_CLEIMP.
				if (ObjectExtensions.ToInt32((object)((Neststk_Base_Row)currentItem).NST_ID, 0) <= 0)
				{
					Jalvavel.Processes.Plm.Stock.StockImport.TryReleaseLock(ObjectExtensions.ToEnumType<StockType>((object)((Neststk_Base_Row)currentItem).NST_TYP), ((object)currentItem.NST_CLEIMP).ToString());
				}
			}
		}

		private void OnStockViewListChanged(object sender, ListChangedEventArgs e)
		{
			// Only ItemChanged events are handled, and only for the column named below, so adds,
			// deletes and resets are ignored.
			if (e.ListChangedType == ListChangedType.ItemChanged)
			{
				HashSet<string> materialIds = new HashSet<string>();
				// This is the same column key that later names the profile id in equivalence rows
				// and in the profile reader.
				if (e.PropertyDescriptor.DisplayName == global::aps.aicm(429835))
				{
					StockViewRow stockViewRow = ((Collection<StockViewRow>)(object)this.stockViewTable)[e.NewIndex];
					int profileId = ObjectExtensions.ToInt32((object)stockViewRow.PRF_ID, 0);
					int materialId = ObjectExtensions.ToInt32((object)stockViewRow.MAT_ID, 0);
					string filter = "";
					HashSet<string> profileIds = new HashSet<string>();
					if (!CompareFunctions.NullOrDbNull(profileId) && !string.IsNullOrEmpty(profileId.ToString()))
					{
						// The filter starts with a fixed fragment and the edited profile id, and
						// the profileIds set keeps each equivalent id from being appended twice;
						// profile 12 with equivalents 15 and 12 yields ids {12, 15}, with 15
						// appended once.
						string profileFilter = global::aps.aicm(429842);
						profileFilter = profileFilter + global::aps.aicm(429846) + profileId.ToString().Trim();
						profileIds.Add(profileId.ToString().Trim());
						Equivalence_Table equivalenceTable = this.GetProfileEquivTable();
						if (equivalenceTable != null)
						{
							DataRow[] rows = ((Table<Equivalence_Row>)(object)equivalenceTable).SelectDataRows(string.Format(global::aps.aicm(429921), profileId));
							for (int i = 0; i < rows.Length; i++)
							{
								string equivalentProfileId = rows[i][global::aps.aicm(429835)].ToString();
								if (!profileIds.Contains(equivalentProfileId))
								{
									profileIds.Add(equivalentProfileId);
									profileFilter = profileFilter + global::aps.aicm(429942) + equivalentProfileId;
								}
							}
						}
						if (this.profileEqualityTable != null && ((Collection<ProfileEquality_Row>)(object)this.profileEqualityTable).Count > 0)
						{
							DataRow[] rows = ((Table<ProfileEquality_Row>)(object)this.profileEqualityTable).SelectDataRows(string.Format(global::aps.aicm(429892), profileId));
							for (int i = 0; i < rows.Length; i++)
							{
								DataRow equalityRow = rows[i];
								// An equality row links two profiles, and the code takes whichever
								// column is not the edited profile; for profile 12, a row holding
								// 30 and 12 yields 30, whichever column holds which.
								string equivalentProfileId = ((ObjectExtensions.ToInt32(equalityRow[global::aps.aicm(429997)], 0) != ObjectExtensions.ToInt32((object)profileId, 0)) ? equalityRow[global::aps.aicm(429997)].ToString() : equalityRow[global::aps.aicm(429989)].ToString());
								if (!profileIds.Contains(equivalentProfileId))
								{
									profileIds.Add(equivalentProfileId);
									profileFilter = profileFilter + global::aps.aicm(429942) + equivalentProfileId;
								}
							}
						}
						// T-profile ids are added inside their own opening and closing fragments,
						// joined by a separator, and only when the reader returns rows; the reader
						// is closed in finally even if reading throws.
						if (this.GetGestionT() == PartBarState.T)
						{
							DbDataReader reader = Profile_Factory.drProfileTForI(ObjectExtensions.ToInt32((object)profileId, 0), (ConnectionFlavorBase)null);
							try
							{
								if (reader.HasRows)
								{
									bool hasValue = false;
									profileFilter += global::aps.aicm(430005);
									while (reader.Read())
									{
										if (hasValue)
										{
											profileFilter += global::aps.aicm(430058);
										}
										profileFilter += reader[global::aps.aicm(429835)].ToString();
										hasValue = true;
									}
									profileFilter += global::aps.aicm(430072);
								}
							}
							finally
							{
								reader.Close();
								reader.Dispose();
							}
						}
						profileFilter += global::aps.aicm(430076);
						if (profileIds.Count > 0)
						{
							filter += profileFilter;
						}
					}
					// The built filter selects the nestdet rows whose materials are allowed for
					// this profile.
					DataRow[] nestdetRows = ((Table<Nestdet_Row>)(object)this.nestdetTable).SelectDataRows(filter);
					if (nestdetRows.Length != 0)
					{
						foreach (DataRow nestdetRow in nestdetRows)
						{
							materialIds.Add(nestdetRow[global::aps.aicm(430016)].ToString().Trim());
						}
						HashSet<string> equivalentMaterialIds = new HashSet<string>();
						// Equivalent materials are gathered in a separate set and merged
						// afterwards, because adding to materialIds while enumerating it would
						// throw.
						foreach (string item in materialIds)
						{
							foreach (int equivalentId in Material_Factory.GetMaterialEqualityEquivalence(ObjectExtensions.ToInt32((object)item, 0), this.bradavanMaterialEquality, this.GetMaterialEquivTable()))
							{
								if (!equivalentMaterialIds.Contains(equivalentId.ToString().Trim()))
								{
									equivalentMaterialIds.Add(equivalentId.ToString().Trim());
								}
							}
						}
						materialIds.UnionWith(equivalentMaterialIds);
					}
					// With no matching nestdet rows the set stays empty, so any material is
					// cleared when material changes are allowed; if the rows use materials {4, 9}
					// and the stock row has 7, MAT_ID becomes DBNull.
					if (!materialIds.Contains(materialId.ToString().Trim()) && this.treeViewStock.AllowMaterialChangeOnStockView)
					{
						stockViewRow.MAT_ID = DBNull.Value;
						// In multi-edit mode the shared stock item loses its material too, so it
						// matches the edited row.
						if (this.treeViewStock.MultiEdit && this.treeViewStock.MultiStockItem != null && !ObjectExtensions.IsNullOrDbNull((object)this.treeViewStock.MultiStockItem.MAT_ID))
						{
							this.treeViewStock.MultiStockItem.MAT_ID = DBNull.Value;
						}
					}
				}
			}
		}
	}
}
