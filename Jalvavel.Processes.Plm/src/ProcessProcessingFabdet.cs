/*
 * Builds the processing_fabdet rows of a production run by spreading fabdet quantities (LMF_ID)
 * from DtNestdetFabdet over the order slots (PCF_ORD) of each processing, then carrying them down
 * the chain of processings fed by it. OnRun calls ProcessProcessingFabdetData, which seeds a
 * shared pool of quantity per LMF_ID and feeds processings with no source rows, plus the uncovered
 * remainder of partly sourced ones, through CreateFabdetByPcsId. AddFabdetInProcessing then passes
 * what was created, recursively, into each processing fed by it, and AddFabdet writes or updates
 * every single row. Rows present before the run are unchecked first, and those that no pass
 * touches again are removed. When a processing's fabdet total disagrees with its nestdet demand,
 * GetNestingForRedoControl tries once to reconcile the dtFabdet and dtNestdet rows, may save and
 * rerun the whole pass, and otherwise an exception is raised or NeedRestart or NeedRedoControl is
 * left set for the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Production;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestItem;

namespace Jalvavel.Processes.Plm
{
	/// <summary>
	/// State lives in the fields below; the pool and the base flag are rebuilt by each pass, while
	/// _bGetLockedData, _needRestart and _needRedoControl are only ever set to true, so once set
	/// they stay set for the life of the instance.
	/// </summary>
	public class ProcessProcessingFabdet : ApplicationProcess
	{
		#region Members

		/// <summary>
		/// Shared input and output of every pass: the processing, source, workstation, production
		/// entity and nesting tables, plus ProcessingFabdetTable, which the process fills. It must
		/// be assigned before OnRun, otherwise the first access throws and OnRun reports the run as
		/// aborted.
		/// </summary>
		NormeLin.Plm.Production.ProcessProductionData _ProcessProductionData;
		/// <summary>
		/// Pool of fabdet quantity still to hand out, seeded from DtNestdetFabdet.
		/// CreateFabdetByPcsId and AddFabdetInProcessing take from it and drop entries that reach
		/// zero, so quantity given to one processing is not given again in the same pass.
		/// </summary>
		List<NewLmfQty> _bradavanNewLmfQty;
		/// <summary>
		/// True when ProcessingFabdetTable was empty at the start of the pass; AddFabdet then
		/// appends rows without first looking for an existing one, and the final removal of
		/// unchecked rows is skipped.
		/// </summary>
		bool _bNeedCreateFabdetBase;
		/// <summary>
		/// True when some processing has PCS_TYP 1; AddFabdetInProcessing then moves sources whose
		/// processing has PCS_TYP 0 to the front.
		/// </summary>
		bool _bHasAssembly;
		/// <summary>
		/// Ensures GetNestingForRedoControl runs at most once per instance, including during the
		/// rerun it may start.
		/// </summary>
		bool _bGetLockedData;
		/// <summary>
		/// Set by step 6 of GetNestingForRedoControl when it rewrites nesting quantities in memory;
		/// the pass then stops instead of rerunning.
		/// </summary>
		bool _needRestart;
		/// <summary>
		/// Set when GetNestingForRedoControl changes fabdet rows (step 8, or a save of the loaded
		/// fabdet table); the pass then returns without error after the current processing.
		/// </summary>
		bool _needRedoControl;
		/// <summary>
		/// When false the redo control is never attempted, so the first quantity mismatch raises an
		/// exception.
		/// </summary>
		bool _bCanRedoControl = true;

		#endregion Members

		#region Properties

		public override string Name
		{
			get { return "ProcessProcessingFabdet"; }
		}

		public override string Text
		{
			get { return "Processing fabdet"; }
		}

		public NormeLin.Plm.Production.ProcessProductionData ProcessProductionData
		{
			get { return _ProcessProductionData; }
			set { _ProcessProductionData = value; }
		}

		/// <summary>
		/// Exposes _needRestart; when true the pass stopped after nesting quantities were adjusted
		/// in memory.
		/// </summary>
		public bool NeedRestart
		{
			get { return _needRestart; }
		}

		/// <summary>
		/// Exposes _needRedoControl; when true the pass returned early after the redo control
		/// changed fabdet rows.
		/// </summary>
		public bool NeedRedoControl
		{
			get { return _needRedoControl; }
		}

		/// <summary>
		/// Exposes _bCanRedoControl, which defaults to true.
		/// </summary>
		public bool CanRedo
		{
			get { return _bCanRedoControl; }
			set { _bCanRedoControl = value; }
		}

		#endregion Properties

		public ProcessProcessingFabdet()
		{
		}

		#region OnRun(RunParam<object, object> param)

		/// <summary>
		/// Runs the whole pass synchronously; any exception, including the message-coded ones
		/// thrown for unresolved mismatches, is logged and turned into OnAborted instead of being
		/// propagated.
		/// </summary>
		protected override void OnRun(RunParam<object, object> param)
		{
			OnLog(LogEventType.Important, "OnRunProcess : OnLog(LogEventType.Important, \"Started\");", "");
			OnStarted("");
			try
			{
				ProcessProcessingFabdetData();
			}
			catch (Exception ex)
			{
				OnLog(ex, "ProcessProcessingFabdet");
				OnAborted(ex);
			}
		}

		#endregion OnRun(RunParam<object, object> param)

		#region ProcessProcessingFabdetData()

		/// <summary>
		/// Order matters: the pool is seeded and existing rows unchecked before any creation, roots
		/// and partial remainders are created before unchecked rows are pruned, the supplier
		/// workstation rows are added after pruning, and the consistency check runs last over
		/// everything. The method may call itself once, after ReinitDtFabdetNestdet, when the redo
		/// control succeeded.
		/// </summary>
		private void ProcessProcessingFabdetData()
		{
			//init list-new-lmf-qty
			_bradavanNewLmfQty = new List<NewLmfQty>();
			// Entries made with the one-argument constructor have NedId -1 and Ord 0, so IndexOf,
			// which uses NewLmfQty.Equals, matches on LMF_ID alone here; only the first row of
			// each LMF_ID is kept and its NED_QTY becomes the pool quantity. Example: rows (LMF 5,
			// qty 3) and (LMF 5, qty 2) give one entry for LMF 5 with Qty 3.
			foreach (DataRow dr in _ProcessProductionData.DtNestdetFabdet.Rows)
			{
				NewLmfQty tmpNewLmfQty = new NewLmfQty(dr[PlmFieldName.FABDET.LMF_ID].ToInt32());
				if (_bradavanNewLmfQty.IndexOf(tmpNewLmfQty) < 0)
				{
					tmpNewLmfQty.Qty = dr[PlmFieldName.NESTDET.NED_QTY].ToInt32();
					_bradavanNewLmfQty.Add(tmpNewLmfQty);
				}
			}

			// Existing processing_fabdet rows are deleted only when both monitor lists are empty;
			// otherwise they are kept and reconciled through the Check flag.
			if (_ProcessProductionData.ProcessingMonitor.Count == 0 && _ProcessProductionData.ProcessingMonitorMan.Count == 0)
			{
				//Suppresion des Fabdet_in_processing
				_ProcessProductionData.DeleteAllProcessingFabdet();
			}
			// Read after the possible deletion, so a wiped table counts as empty and every later
			// AddFabdet call appends without a lookup.
			_bNeedCreateFabdetBase = _ProcessProductionData.ProcessingFabdetTable.Count == 0;
			//Uncheck processing_fabdet
			foreach (Processing_Fabdet_Row pf in _ProcessProductionData.ProcessingFabdetTable)
			{
				// AddFabdet sets Check again on each row it creates or updates; the flag then
				// decides which rows are pruned and which count when the next PCF_ORD is computed.
				pf.Check = false;
			}
			_bHasAssembly = _ProcessProductionData.ProcessingTable.SelectFirst(PlmFieldName.PROCESSING.PCS_TYP + "=" + 1) != null;

			#region Récupérer la liste des poste de charge

			IEnumerable<int> loadingStations = null;
			// Supplier mode needs subcontracting off and at least one supplier row; it changes
			// which processings count as roots and enables the workstation pass further down.
			bool bSupplier = Param.SubContracting == false && ProcessProductionData.SupplierTable.Count > 0;
			if (!bSupplier)
			{
				// Left anti-join that keeps each processing having no ProcessingSrcTable row with
				// its PCS_ID, so that no other processing feeds it. The query is deferred and runs
				// when the loop below enumerates it.
				loadingStations = _ProcessProductionData.ProcessingTable
					.GroupJoin(_ProcessProductionData.ProcessingSrcTable, (processing) => processing.PCS_ID,
								(processSrc) => processSrc.PCS_ID,
								(processing, jointure) => new { processing, jointure })
					.SelectMany(a => a.jointure.DefaultIfEmpty(),
								(a, process) => new { a, process })
					.Where(a => a.process == null)
					.Select(a => a.a.processing.PCS_ID.ToInt32()).Distinct(); // JobId 310 Le DISTINCT permet de ne pas exécuter plusieurs fois
			}
			else
			{
				// Same anti-join, limited to processings whose workstation reads WS_CON 0;
				// processings on WS_CON 1 workstations are handled by the supplier pass. The inner
				// Join drops processings without a matching WsTable row.
				loadingStations = _ProcessProductionData.ProcessingTable
					.Join(_ProcessProductionData.WsTable, (processing) => processing.WS_ID,
								(ws) => ws.WS_ID,
								(processing, ws) => new { processing, ws })
					.GroupJoin(_ProcessProductionData.ProcessingSrcTable, (a) => a.processing.PCS_ID,
								(processSrc) => processSrc.PCS_ID,
								(a, jointure) => new { a, jointure })
					.SelectMany(a => a.jointure.DefaultIfEmpty(),
								(a, process) => new { a, process })
					.Where(a => a.process == null && a.a.a.ws.WS_CON.ToInt32(0) == 0)
					.Select(a => a.a.a.processing.PCS_ID.ToInt32()).Distinct(); // JobId 310 Le DISTINCT permet de ne pas exécuter plusieurs fois
			}

			#endregion Récupérer la liste des poste de charge

			#region Création des processing_fabdet

			// Each root gets its full PCS_QTY worth of slots, and CreateFabdetByPcsId cascades
			// into the processings fed by it.
			foreach (var tmpPCSID in loadingStations)
			{
				// Parcours de tout les Postes de charge non créé
				CreateFabdetByPcsId(tmpPCSID);
			}

			// Total PSS_QTY each processing receives from its source rows.
			var partialProcesses = _ProcessProductionData.ProcessingSrcTable
				.GroupBy(processingsrc => new { processingsrc.PCS_ID })
				.Select(srcgroup => new
				{
					PcsId = srcgroup.Key.PCS_ID,
					PcsQty = srcgroup.Sum(processingSrc => processingSrc.PSS_QTY.ToInt32())
				});
			// Processings that receive less than PCS_QTY from their sources get the missing part
			// created directly. Example: PCS_QTY 5 with source rows of PSS_QTY 2 and 1 gives Qty
			// 2. Fully or over-covered processings are skipped, as are those with no source rows,
			// which were handled as roots.
			var processingsToUpdate = _ProcessProductionData.ProcessingTable
				.Join(partialProcesses, (processing) => processing.PCS_ID,
							(partialProcess) => partialProcess.PcsId,
							(processing, partialProcess) => new { processing, partialProcess })
				.Where(a => a.processing.PCS_QTY.ToInt32() > a.partialProcess.PcsQty)
				.Select(a => new { PCS_ID = a.processing.PCS_ID, Qty = a.processing.PCS_QTY.ToInt32() - a.partialProcess.PcsQty.ToInt32() });

			foreach (var processPartial in processingsToUpdate)
			{
				// With pcsQty greater than 0, CreateFabdetByPcsId numbers the new slots after the
				// highest checked PCF_ORD of that processing instead of from 0.
				CreateFabdetByPcsId(processPartial.PCS_ID.ToInt32(), processPartial.Qty.ToInt32());
			}

			#endregion Création des processing_fabdet

			if (!_bNeedCreateFabdetBase)
			{
				// Only rows that existed before the pass can still be unchecked; the loop runs
				// backwards so a removal does not shift indexes still to be visited.
				for (int i = _ProcessProductionData.ProcessingFabdetTable.Count - 1; i >= 0; i--)
				{
					Processing_Fabdet_Row pfRow = _ProcessProductionData.ProcessingFabdetTable[i];
					if (!pfRow.Check)
						_ProcessProductionData.ProcessingFabdetTable.Remove(pfRow);
				}
			}

			if (bSupplier)
			{
				// Processings on WS_CON 1 workstations, one per (processing, workstation) pair,
				// ordered by WsId so that the processings of one workstation come one after
				// another.
				var processingWorkStation = _ProcessProductionData.ProcessingTable
					.Join(_ProcessProductionData.WsTable, (processing) => processing.WS_ID,
								(ws) => ws.WS_ID,
								(processing, ws) => new { processing, ws })
					.Where(a => a.ws.WS_CON.ToInt32() == 1)
					.Select(a => new
					{
						PcsId = a.processing.PCS_ID,
						WsId = a.ws.WS_ID,
					})
					.Distinct()
					.OrderBy(wsOrd => wsOrd.WsId);

				// Last workstation for which the pool was rebuilt; -1 forces a rebuild on the
				// first processing that is not a part.
				int tmpWSID = -1;
				foreach (var pcsWs in processingWorkStation)
				{
					Processing_Row pcsRow = _ProcessProductionData.ProcessingTable.FindPrimaryKey(pcsWs.PcsId.ToInt32());
					Production_Entity_Row peRow = _ProcessProductionData.ProductionEntityTable.FindPrimaryKey(pcsRow.PDE_ID.ToInt32());
					// The entity's concrete type picks the strategy: a part gets one-unit rows per
					// nestdet quantity, and a bar draws from the per-workstation pool; other types
					// only trigger the pool rebuild.
					ProductionEntity_Part pePart = peRow.ProductionEntity as ProductionEntity_Part;

					if (pePart != null)
					{
						// Rows of DtNestdetFabdet whose NED_ID equals the part's PDE_KEY_1.
						DataRow[] drParts = _ProcessProductionData.DtNestdetFabdet.Select(string.Format(PlmFieldName.NESTDET.NED_ID + "={0}", pePart.PDE_KEY_1));
						// ord keeps counting across all matched rows, so every unit of the part
						// gets its own slot.
						int ord = 0;
						foreach (DataRow drPart in drParts)
						{
							for (int iQty = 0; iQty < drPart[PlmFieldName.NESTDET.NED_QTY].ToInt32(); iQty++)
							{
								NewLmfQty tmpNewLmfQty = new NewLmfQty(drPart[PlmFieldName.FABDET.LMF_ID].ToInt32());
								tmpNewLmfQty.Ord = ord;
								ord++;
								tmpNewLmfQty.NedId = drPart[PlmFieldName.NESTDET.NED_ID].ToInt32();
								tmpNewLmfQty.Qty = 1;
								AddFabdet(pcsRow.PCS_ID.ToInt32(), tmpNewLmfQty, _ProcessProductionData.ProcessingFabdetTable, _bNeedCreateFabdetBase, false);
								// Caps each row at PCS_QTY units, because the break fires right
								// after unit PCS_QTY-1 is added. Example: NED_QTY 4 with PCS_QTY 2
								// adds units 0 and 1 and stops; the cap applies per row, not to
								// the running ord.
								if (pcsRow.PCS_QTY.ToInt32() - 1 == iQty)
									break;
							}
						}
					}
					else
					{
						// The pool is rebuilt once per workstation from every DtNestdetFabdet row,
						// without de-duplication and with NED_ID filled in. The processings of one
						// workstation therefore share a pool, while the next workstation starts
						// again from the full quantities; the pool left by the earlier passes is
						// discarded.
						if (pcsWs.WsId.ToInt32() != tmpWSID)
						{
							_bradavanNewLmfQty.Clear();
							foreach (DataRow dr in _ProcessProductionData.DtNestdetFabdet.Rows)
							{
								NewLmfQty tmpNewLmfQty = new NewLmfQty(dr[PlmFieldName.FABDET.LMF_ID].ToInt32(), dr[PlmFieldName.NESTDET.NED_ID].ToInt32());
								tmpNewLmfQty.Qty = dr[PlmFieldName.NESTDET.NED_QTY].ToInt32();
								_bradavanNewLmfQty.Add(tmpNewLmfQty);
							}
							tmpWSID = pcsWs.WsId.ToInt32();
						}

						ProductionEntity_Bar peBar = peRow.ProductionEntity as ProductionEntity_Bar;
						if (peBar != null)
						{
							// One round per slot of the processing; in each round every nestdet
							// row of the bar needs prNed.Qty units.
							for (int ord = 0; ord < pcsRow.PCS_QTY.ToInt32(); ord++)
							{
								foreach (PENestdetRow prNed in peBar.BradavanPENestdetRow)
								{
									int toAdd = prNed.Qty;
									// Draws toAdd from pool entries with the same NED_ID, scanning
									// backwards so that RemoveAt does not disturb the scan.
									// Example: toAdd 3 and a last matching entry of Qty 5 take 3
									// and leave 2. The while loop stops when a full scan took
									// nothing, which happens once the matching entries are used
									// up.
									while (toAdd > 0)
									{
										int toAddBefore = toAdd;
										for (int idx = _bradavanNewLmfQty.Count - 1; idx >= 0; idx--)
										{
											if (_bradavanNewLmfQty[idx].NedId == prNed.NED_ID)
											{
												int qty = 0;
												if (_bradavanNewLmfQty[idx].Qty > toAdd)
													qty = toAdd;
												else
													qty = _bradavanNewLmfQty[idx].Qty;

												NewLmfQty tmpNewLmfQty = new NewLmfQty(_bradavanNewLmfQty[idx].LmfId, _bradavanNewLmfQty[idx].NedId);
												tmpNewLmfQty.Ord = ord;
												tmpNewLmfQty.Qty = qty;
												// Supplier rows go in with bplus false, so on an
												// existing table they overwrite the quantity of the
												// matching (processing, slot, LMF_ID) row.
												AddFabdet(pcsRow.PCS_ID.ToInt32(), tmpNewLmfQty, _ProcessProductionData.ProcessingFabdetTable, _bNeedCreateFabdetBase, false);
												_bradavanNewLmfQty[idx].Qty = _bradavanNewLmfQty[idx].Qty - qty;
												if (_bradavanNewLmfQty[idx].Qty == 0)
													_bradavanNewLmfQty.RemoveAt(idx);
												toAdd -= qty;
											}
											if (toAdd == 0)
												break;
										}
										if (toAdd == toAddBefore)
											break;
									}
								}
							}
						}
					}
				}
			}

			//Création des nosorts pour les papas non créé ou partiellement créé
			foreach (Processing_Row PcsSrcRow in _ProcessProductionData.ProcessingTable)
			{
				// Consistency check per processing: the expected total is the entity's nestdet
				// quantities times PCS_QTY, and the actual total is the sum of PCF_QTY in
				// ProcessingFabdetTable for this PCS_ID. Example: nestdet quantities 2 and 1 with
				// PCS_QTY 3 expect 9.
				int totalPf = 0;
				int totalPFF = 0;
				ProductionEntity pe = _ProcessProductionData.ProductionEntityTable.FindPrimaryKey(PcsSrcRow.PDE_ID).ProductionEntity;
				foreach (PENestdetRow pr in pe.BradavanPENestdetRow)
				{
					totalPf += (pr.Qty * PcsSrcRow.PCS_QTY.ToInt32(0));
				}
				DataRow[] drBradavanPF = _ProcessProductionData.ProcessingFabdetTable.SelectDataRows(string.Format(PlmFieldName.PROCESSING_FABDET.PCS_ID + "={0}", PcsSrcRow.PCS_ID));
				if (drBradavanPF != null)
				{
					foreach (DataRow dr in drBradavanPF)
					{
						Processing_Fabdet_Row pfRow = dr.ToSpRow<Processing_Fabdet_Row>();
						totalPFF += pfRow.PCF_QTY.ToInt32();
					}
				}
				// A mismatch is tolerated only when the redo control is allowed and has not been
				// tried yet; otherwise it ends the run with a message-coded exception naming the
				// processing and its entity.
				if (totalPf != totalPFF)
				{
					if (pe != null)
					{
						CreateProcessingSources(pe, PcsSrcRow);
						// Subcontracting without any supplier row is rejected before any redo
						// attempt.
						if (Param.SubContracting && ProcessProductionData.SupplierTable.Count == 0)
							throw new Exception("WARNING : PROCESS_PROCESSING_FABDET_FAB_01");
						if (_bGetLockedData == false && _bCanRedoControl)
						{
							// The flag is set before the call, so the rerun below and any later
							// mismatch in this loop cannot start the redo control again.
							_bGetLockedData = true;
							// True means every dtFabdet row was matched, the nesting was saved and
							// step 8 never pushed a quantity back. If step 6 asked for a restart,
							// the pass does not rerun here, and the break below ends it.
							if (GetNestingForRedoControl())
							{
								if (!_needRestart)
								{
									//we have create nesting for redo control we relance fab base proc
									_ProcessProductionData.ReinitDtFabdetNestdet();
									// Full rerun from the top on the same instance; when it
									// returns, this loop carries on with the remaining
									// processings, and any further mismatch now raises an
									// exception.
									ProcessProcessingFabdetData();
								}
							}
							else if (!_needRedoControl)
							{
								// Reached when some dtFabdet rows stayed unmatched and no fabdet
								// row was changed.
								throw new Exception("NRI_MSG_OPERATION_UNSECCESSFUL=" + PcsSrcRow.PCS_ID.ToInt32() + System.Environment.NewLine + System.Environment.NewLine + ValvoNia.Base.Traduction.TradWord(pe.DisplayType) + "= " + pe.DisplayName);
							}
						}
						else
						{
							throw new Exception("NRI_MSG_OPERATION_UNSECCESSFUL=" + PcsSrcRow.PCS_ID.ToInt32() + System.Environment.NewLine + System.Environment.NewLine + ValvoNia.Base.Traduction.TradWord(pe.DisplayType) + "= " + pe.DisplayName);
						}
					}
					else
					{
						throw new InvalidOperationException("NRI_MSG_OPERATION_UNSECCESSFUL=" + PcsSrcRow.PCS_ID.ToInt32());
					}
				}

				// Either flag ends the pass at once; both are exposed as properties.
				if (_needRestart)
					break;

				if (_needRedoControl)
					return;
			}
		}

		#endregion ProcessProcessingFabdetData()

		#region private bool GetNestingForRedoControl()

		/// <summary>
		/// Tries to reconcile the dtFabdet rows with the dtNestdet rows of the current MefId in
		/// nine steps. Throughout, BAR_QTY on a dtNestdet row accumulates the LMF_QTY of the fabdet
		/// rows matched to it, NED_QTY &lt;&gt; BAR_QTY marks a row still unbalanced, and LMF_STA 1
		/// marks a fabdet row as matched. Matches may rewrite the identifying columns of rows in
		/// the in-memory NestdetTable. Saving happens only when every fabdet row ends up matched,
		/// and the method returns true only then, and only if step 8 pushed nothing back to the
		/// fabdet rows.
		/// </summary>
		private bool GetNestingForRedoControl()
		{
			DataRow[] drNestdet;
			string nestString = string.Empty;
			bool bCanRestart = true;
			// NED_IDs of NestdetTable rows already paired with a fabdet row; steps 2 and 4 skip
			// them.
			List<int> bradavanNedIdDone = new List<int>();
			// Persisted fabdet rows, loaded on first need by steps 7 to 9 and saved at the end
			// only if they were loaded.
			Fabdet_Table fabdetTable = null;
			DataTable dtFabdet = Fabdet_Factory.GetFabdetProblemNestdet(_ProcessProductionData.MefId);
			DataTable dtNestdet = Nestdet_Factory.GetNestdetProblemFabdet(_ProcessProductionData.MefId);
			DataTable dtItem = NestItem_Factory.GetAnomalyQtyItem(_ProcessProductionData.MefId);
			// Distinct PCE_IDs taken from the three queries; dtFabdet and dtNestdet are then
			// queried again with this list.
			List<int> bradavanPceId = new List<int>();

			foreach (DataRow dr in dtFabdet.Rows)
			{
				if (bradavanPceId.IndexOf(dr[PlmFieldName.NESTDET.PCE_ID].ToInt32()) < 0)
					bradavanPceId.Add(dr[PlmFieldName.NESTDET.PCE_ID].ToInt32());
			}
			foreach (DataRow dr in dtNestdet.Rows)
			{
				if (bradavanPceId.IndexOf(dr[PlmFieldName.NESTDET.PCE_ID].ToInt32()) < 0)
					bradavanPceId.Add(dr[PlmFieldName.NESTDET.PCE_ID].ToInt32());
			}
			foreach (DataRow dr in dtItem.Rows)
			{
				if (bradavanPceId.IndexOf(dr[PlmFieldName.NESTDET.PCE_ID].ToInt32()) < 0)
					bradavanPceId.Add(dr[PlmFieldName.NESTDET.PCE_ID].ToInt32());
			}

			dtFabdet = Fabdet_Factory.GetFabdetPartProblem(_ProcessProductionData.MefId, bradavanPceId);
			dtNestdet = Nestdet_Factory.GetNestdetPartProblem(_ProcessProductionData.MefId, bradavanPceId);

			// For each dtItem row, the first dtNestdet row with the same NED_ID takes ITM_QTY_REQ
			// as its NED_QTY, so every later comparison uses that quantity.
			foreach (DataRow drItem in dtItem.Rows)
			{
				DataRow[] drNed = dtNestdet.Select(PlmFieldName.NESTDET.NED_ID + "=" + drItem[PlmFieldName.NESTDET.NED_ID]);
				if (drNed.Length != 0)
					drNed[0][PlmFieldName.NESTDET.NED_QTY] = drItem[PlmFieldName.NESTITEM.ITM_QTY_REQ].ToInt32();
			}

			//step 1
			foreach (DataRow drFab in dtFabdet.Rows)
			{
				// Step 1 filter: same DWG_ID, ASS_ID and PCE_ID, plus JOB_ID only when the fabdet
				// row has one.
				nestString = PlmFieldName.NESTDET.DWG_ID + "=" + drFab[PlmFieldName.NESTDET.DWG_ID] +
										 " and " + PlmFieldName.NESTDET.ASS_ID + "=" + drFab[PlmFieldName.NESTDET.ASS_ID] +
										 " and " + PlmFieldName.NESTDET.PCE_ID + "=" + drFab[PlmFieldName.NESTDET.PCE_ID];
				if (drFab[PlmFieldName.NESTDET.JOB_ID] != DBNull.Value)
					nestString = nestString + " and " + PlmFieldName.NESTDET.JOB_ID + "=" + drFab[PlmFieldName.NESTDET.JOB_ID];

				DataRow[] drNed = dtNestdet.Select(nestString);
				// Taken only when exactly one dtNestdet row matches and its open quantity is
				// strictly greater than LMF_QTY. Example: NED_QTY 10, BAR_QTY 0 and LMF_QTY 4 give
				// BAR_QTY 4; with NED_QTY 4 the fabdet row is left to later steps.
				if (drNed.Length == 1 && drNed[0][PlmFieldName.NESTDET.NED_QTY].ToInt32() - drNed[0][PlmFieldName.NESTDET.BAR_QTY].ToInt32() > drFab[PlmFieldName.FABDET.LMF_QTY].ToInt32())
				{
					drNed[0][PlmFieldName.NESTDET.BAR_QTY] = drNed[0][PlmFieldName.NESTDET.BAR_QTY].ToInt32() + drFab[PlmFieldName.FABDET.LMF_QTY].ToInt32();
					drFab[PlmFieldName.FABDET.LMF_STA] = 1;
					// The same filter on the in-memory NestdetTable finds the nesting row to
					// protect; if that row is not unique, the fabdet row stays matched but no
					// NED_ID is recorded.
					drNestdet = _ProcessProductionData.NestdetTable.SelectDataRows(nestString);
					if (drNestdet.Length != 1)
						continue;
					bradavanNedIdDone.Add(drNestdet[0][PlmFieldName.NESTDET.NED_ID].ToInt32());
				}
			}

			//step 2
			foreach (DataRow drFab in dtFabdet.Select(PlmFieldName.FABDET.LMF_STA + "=0"))
			{
				// Step 2, for fabdet rows still unmatched: take the first dtNestdet row of the
				// same PCE_ID whose NED_QTY can hold LMF_QTY, and build an exact filter from it,
				// using "is null" where DWG_ID or ASS_ID is missing.
				DataRow[] drNed = dtNestdet.Select(PlmFieldName.NESTDET.PCE_ID + "=" + drFab[PlmFieldName.NESTDET.PCE_ID] + " and " + PlmFieldName.NESTDET.NED_QTY + ">=" + drFab[PlmFieldName.FABDET.LMF_QTY]);
				if (drNed.Length != 0)
				{
					nestString = drNed[0][PlmFieldName.NESTDET.DWG_ID] != DBNull.Value
						? PlmFieldName.NESTDET.DWG_ID + "=" + drNed[0][PlmFieldName.NESTDET.DWG_ID]
						: PlmFieldName.NESTDET.DWG_ID + " is null";
					if (drNed[0][PlmFieldName.NESTDET.ASS_ID] != DBNull.Value)
						nestString = nestString + " and " + PlmFieldName.NESTDET.ASS_ID + "=" + drNed[0][PlmFieldName.NESTDET.ASS_ID];
					else
						nestString += " and " + PlmFieldName.NESTDET.ASS_ID + " is null";
					nestString = nestString + " and " + PlmFieldName.NESTDET.PCE_ID + "=" + drNed[0][PlmFieldName.NESTDET.PCE_ID];
					if (drNed[0][PlmFieldName.NESTDET.JOB_ID] != DBNull.Value)
						nestString = nestString + " and " + PlmFieldName.NESTDET.JOB_ID + "=" + drNed[0][PlmFieldName.NESTDET.JOB_ID] + System.Environment.NewLine;

					DataRow[] drNested = _ProcessProductionData.NestdetTable.SelectDataRows(nestString);
					// BAR_QTY units of that dtNestdet row are already accounted for, so in-memory
					// rows that fit whole inside that amount are passed over. Example: BAR_QTY 5
					// and rows of NED_QTY 3, 2 and 4 skip the 3 and the 2, leaving the 4 as the
					// candidate.
					int toSkip = drNed[0][PlmFieldName.NESTDET.BAR_QTY].ToInt32();
					foreach (DataRow drX in drNested)
					{
						if (toSkip > 0 && drX[PlmFieldName.NESTDET.NED_QTY].ToInt32() <= toSkip)
						{
							toSkip -= drX[PlmFieldName.NESTDET.NED_QTY].ToInt32();
						}
						else
						{
							Nestdet_Row nestdetRow = drX.ToSpRow() as Nestdet_Row;
							// Rows paired in step 1, or earlier in this step, are passed over
							// without using up toSkip.
							if (bradavanNedIdDone.IndexOf(nestdetRow.NED_ID.ToInt32()) < 0)
							{
								// The identifying columns are copied from the fabdet row only when
								// the row's open quantity equals LMF_QTY, and only into columns
								// that are not null; the bookkeeping after the "After" line runs
								// for the first eligible row either way and ends the search.
								if (nestdetRow.NED_QTY.ToInt32() - nestdetRow[PlmFieldName.NESTDET.BAR_QTY].ToInt32() == drFab[PlmFieldName.FABDET.LMF_QTY].ToInt32())
								{
									// RedoControl.log in Param.sBaseFolder is appended to, with
									// one line before and one line after each change.
									using (StreamWriter sw = new StreamWriter(Param.sBaseFolder + "RedoControl.log", true))
									{
										sw.WriteLine("Before : " + DateTime.Now + " NED_ID=" + nestdetRow.NED_ID + " DWG_ID=" + nestdetRow.DWG_ID + " ASS_ID=" + nestdetRow.ASS_ID + " PCE_ID=" + nestdetRow.PCE_ID + " JOB_ID=" + nestdetRow.JOB_ID);
									}
									if (nestdetRow.DWG_ID != DBNull.Value)
										nestdetRow.DWG_ID = drFab[PlmFieldName.NESTDET.DWG_ID];
									if (nestdetRow.ASS_ID != DBNull.Value)
										nestdetRow.ASS_ID = drFab[PlmFieldName.NESTDET.ASS_ID];
									if (nestdetRow.JOB_ID != DBNull.Value)
										nestdetRow.JOB_ID = drFab[PlmFieldName.NESTDET.JOB_ID];
								}
								using (StreamWriter sw = new StreamWriter(Param.sBaseFolder + "RedoControl.log", true))
								{
									sw.WriteLine("After : " + DateTime.Now + " NED_ID=" + nestdetRow.NED_ID + " DWG_ID=" + nestdetRow.DWG_ID + " ASS_ID=" + nestdetRow.ASS_ID + " PCE_ID=" + nestdetRow.PCE_ID + " JOB_ID=" + nestdetRow.JOB_ID);
								}
								drNed[0][PlmFieldName.NESTDET.BAR_QTY] = drNed[0][PlmFieldName.NESTDET.BAR_QTY].ToInt32() + drFab[PlmFieldName.FABDET.LMF_QTY].ToInt32();
								drFab[PlmFieldName.FABDET.LMF_STA] = 1;
								bradavanNedIdDone.Add(nestdetRow.NED_ID.ToInt32());
								break;
							}
						}
					}
				}
			}

			//step 3
			foreach (DataRow drNed in dtNestdet.Select(PlmFieldName.NESTDET.NED_QTY + "<>" + PlmFieldName.NESTDET.BAR_QTY))
			{
				// Step 3, for each unbalanced dtNestdet row: unmatched fabdet rows of the same
				// PCE_ID, also constrained on DWG_ID, ASS_ID and JOB_ID where the row has them. If
				// their LMF_QTY sum equals the full NED_QTY, all of them are matched and the row
				// becomes balanced; no nesting row is rewritten.
				nestString = PlmFieldName.NESTDET.PCE_ID + "=" + drNed[PlmFieldName.NESTDET.PCE_ID] + " and " + PlmFieldName.FABDET.LMF_STA + "=0";
				if (drNed[PlmFieldName.NESTDET.DWG_ID] != DBNull.Value)
					nestString = nestString + " and " + PlmFieldName.NESTDET.DWG_ID + "=" + drNed[PlmFieldName.NESTDET.DWG_ID];
				if (drNed[PlmFieldName.NESTDET.ASS_ID] != DBNull.Value)
					nestString = nestString + " and " + PlmFieldName.NESTDET.ASS_ID + "=" + drNed[PlmFieldName.NESTDET.ASS_ID];
				if (drNed[PlmFieldName.NESTDET.JOB_ID] != DBNull.Value)
					nestString = nestString + " and " + PlmFieldName.NESTDET.JOB_ID + "=" + drNed[PlmFieldName.NESTDET.JOB_ID] + System.Environment.NewLine;

				int totalFab = 0;
				DataRow[] drFabs = dtFabdet.Select(nestString);
				foreach (DataRow drFab in drFabs)
				{
					totalFab += drFab[PlmFieldName.FABDET.LMF_QTY].ToInt32();
				}
				if (drNed[PlmFieldName.NESTDET.NED_QTY].ToInt32() == totalFab)
				{
					drNed[PlmFieldName.NESTDET.BAR_QTY] = drNed[PlmFieldName.NESTDET.NED_QTY].ToInt32();
					foreach (DataRow drFab in drFabs)
					{
						drFab[PlmFieldName.FABDET.LMF_STA] = 1;
					}
				}
			}

			//step 4
			List<int> bradavanPceDone = new List<int>();
			// Step 4 handles only the first unbalanced row of each PCE_ID, since bradavanPceDone
			// receives the PCE_ID after every row, matched or not.
			foreach (DataRow drNed in dtNestdet.Select(PlmFieldName.NESTDET.NED_QTY + "<>" + PlmFieldName.NESTDET.BAR_QTY))
			{
				if (bradavanPceDone.IndexOf(drNed[PlmFieldName.NESTDET.PCE_ID].ToInt32()) < 0)
				{
					nestString = PlmFieldName.NESTDET.PCE_ID + "=" + drNed[PlmFieldName.NESTDET.PCE_ID] + " and " + PlmFieldName.FABDET.LMF_STA + "=0";
					int totalFab = 0;
					DataRow[] drFabs = dtFabdet.Select(nestString);
					foreach (DataRow drFab in drFabs)
					{
						totalFab += drFab[PlmFieldName.FABDET.LMF_QTY].ToInt32();
					}
					// All unmatched fabdet rows of the PCE_ID must add up to this row's open
					// quantity, and the unpaired in-memory nesting rows of the PCE_ID must be as
					// many as those fabdet rows. Pairs are then formed by position, in the order
					// the two selects return, and only pairs of equal quantity are rewritten and
					// matched.
					if (drNed[PlmFieldName.NESTDET.NED_QTY].ToInt32() - drNed[PlmFieldName.NESTDET.BAR_QTY].ToInt32() == totalFab)
					{
						DataRow[] drPce = _ProcessProductionData.NestdetTable.SelectDataRows(PlmFieldName.NESTDET.PCE_ID + "=" + drNed[PlmFieldName.NESTDET.PCE_ID]);
						List<Nestdet_Row> bradavanNestdet = new List<Nestdet_Row>();
						foreach (DataRow dr in drPce)
						{
							Nestdet_Row nestdetRow = dr.ToSpRow() as Nestdet_Row;
							if (nestdetRow != null && bradavanNedIdDone.IndexOf(nestdetRow.NED_ID.ToInt32()) < 0)
								bradavanNestdet.Add(nestdetRow);
						}
						if (bradavanNestdet.Count == drFabs.Length)
						{
							for (int i = 0; i < bradavanNestdet.Count; i++)
							{
								if (drFabs[i][PlmFieldName.FABDET.LMF_QTY].ToInt32() == bradavanNestdet[i][PlmFieldName.NESTDET.NED_QTY].ToInt32())
								{
									if (bradavanNestdet[i].DWG_ID != DBNull.Value)
										bradavanNestdet[i].DWG_ID = drFabs[i][PlmFieldName.NESTDET.DWG_ID];
									if (bradavanNestdet[i].ASS_ID != DBNull.Value)
										bradavanNestdet[i].ASS_ID = drFabs[i][PlmFieldName.NESTDET.ASS_ID];
									if (bradavanNestdet[i].JOB_ID != DBNull.Value)
										bradavanNestdet[i].JOB_ID = drFabs[i][PlmFieldName.NESTDET.JOB_ID];
									drFabs[i][PlmFieldName.FABDET.LMF_STA] = 1;
									drNed[PlmFieldName.NESTDET.BAR_QTY] = drNed[PlmFieldName.NESTDET.BAR_QTY].ToInt32() + bradavanNestdet[i][PlmFieldName.NESTDET.NED_QTY].ToInt32();
								}
							}
						}
					}
				}
				bradavanPceDone.Add(drNed[PlmFieldName.NESTDET.PCE_ID].ToInt32());
			}

			//step 5
			foreach (DataRow drFab in dtFabdet.Select(PlmFieldName.FABDET.LMF_STA + "=0"))
			{
				// Step 5 takes the first dtNestdet row whose NED_QTY equals LMF_QTY, of any
				// PCE_ID. Unlike step 2 it does not consult bradavanNedIdDone, and the chosen
				// in-memory row moves to the fabdet row's PCE_ID, with NED_GUID cleared and
				// NED_STA set to 1.
				DataRow[] drNed = dtNestdet.Select(PlmFieldName.NESTDET.NED_QTY + "=" + drFab[PlmFieldName.FABDET.LMF_QTY]);
				if (drNed.Length != 0)
				{
					nestString = drNed[0][PlmFieldName.NESTDET.DWG_ID] != DBNull.Value
						? PlmFieldName.NESTDET.DWG_ID + "=" + drNed[0][PlmFieldName.NESTDET.DWG_ID]
						: PlmFieldName.NESTDET.DWG_ID + " is null";
					if (drNed[0][PlmFieldName.NESTDET.ASS_ID] != DBNull.Value)
						nestString = nestString + " and " + PlmFieldName.NESTDET.ASS_ID + "=" + drNed[0][PlmFieldName.NESTDET.ASS_ID];
					else
						nestString += " and " + PlmFieldName.NESTDET.ASS_ID + " is null";
					nestString = nestString + " and " + PlmFieldName.NESTDET.PCE_ID + "=" + drNed[0][PlmFieldName.NESTDET.PCE_ID];
					if (drNed[0][PlmFieldName.NESTDET.JOB_ID] != DBNull.Value)
						nestString = nestString + " and " + PlmFieldName.NESTDET.JOB_ID + "=" + drNed[0][PlmFieldName.NESTDET.JOB_ID] + System.Environment.NewLine;

					DataRow[] drNested = _ProcessProductionData.NestdetTable.SelectDataRows(nestString);
					// Same skipping rule as in step 2; a row whose NED_QTY differs from LMF_QTY
					// does not end the search, so the next row is tried.
					int toSkip = drNed[0][PlmFieldName.NESTDET.BAR_QTY].ToInt32();
					foreach (DataRow drX in drNested)
					{
						if (toSkip > 0 && drX[PlmFieldName.NESTDET.NED_QTY].ToInt32() <= toSkip)
						{
							toSkip -= drX[PlmFieldName.NESTDET.NED_QTY].ToInt32();
						}
						else
						{
							Nestdet_Row nestdetRow = drX.ToSpRow() as Nestdet_Row;
							if (nestdetRow.NED_QTY.ToInt32() == drFab[PlmFieldName.FABDET.LMF_QTY].ToInt32())
							{
								using (StreamWriter sw = new StreamWriter(Param.sBaseFolder + "RedoControl.log", true))
								{
									sw.WriteLine("Before : " + DateTime.Now + " NED_ID=" + nestdetRow.NED_ID + " DWG_ID=" + nestdetRow.DWG_ID + " ASS_ID=" + nestdetRow.ASS_ID + " PCE_ID=" + nestdetRow.PCE_ID + " JOB_ID=" + nestdetRow.JOB_ID);
								}
								if (nestdetRow.DWG_ID != DBNull.Value)
									nestdetRow.DWG_ID = drFab[PlmFieldName.NESTDET.DWG_ID];
								if (nestdetRow.ASS_ID != DBNull.Value)
									nestdetRow.ASS_ID = drFab[PlmFieldName.NESTDET.ASS_ID];
								nestdetRow.PCE_ID = drFab[PlmFieldName.NESTDET.PCE_ID];
								nestdetRow.NED_GUID = DBNull.Value;
								nestdetRow.NED_STA = 1;
								if (nestdetRow.JOB_ID != DBNull.Value)
									nestdetRow.JOB_ID = drFab[PlmFieldName.NESTDET.JOB_ID];
								using (StreamWriter sw = new StreamWriter(Param.sBaseFolder + "RedoControl.log", true))
								{
									sw.WriteLine("After : " + DateTime.Now + " NED_ID=" + nestdetRow.NED_ID + " DWG_ID=" + nestdetRow.DWG_ID + " ASS_ID=" + nestdetRow.ASS_ID + " PCE_ID=" + nestdetRow.PCE_ID + " JOB_ID=" + nestdetRow.JOB_ID);
								}
								drNed[0][PlmFieldName.NESTDET.BAR_QTY] = drNed[0][PlmFieldName.NESTDET.BAR_QTY].ToInt32() + drFab[PlmFieldName.FABDET.LMF_QTY].ToInt32();
								drFab[PlmFieldName.FABDET.LMF_STA] = 1;
								break;
							}
						}
					}
				}
			}

			//step 6
			foreach (DataRow drNed in dtNestdet.Select(PlmFieldName.NESTDET.NED_QTY + "<>" + PlmFieldName.NESTDET.BAR_QTY))
			{
				// Step 6 works on unbalanced dtNestdet rows that resolve to exactly one in-memory
				// nesting row, and compares the quantity actually nested for that row with the
				// matched quantity.
				nestString = drNed[PlmFieldName.NESTDET.DWG_ID] != DBNull.Value
					? PlmFieldName.NESTDET.DWG_ID + "=" + drNed[PlmFieldName.NESTDET.DWG_ID]
					: PlmFieldName.NESTDET.DWG_ID + " is null";
				if (drNed[PlmFieldName.NESTDET.ASS_ID] != DBNull.Value)
					nestString = nestString + " and " + PlmFieldName.NESTDET.ASS_ID + "=" + drNed[PlmFieldName.NESTDET.ASS_ID];
				else
					nestString += " and " + PlmFieldName.NESTDET.ASS_ID + " is null";
				nestString = nestString + " and " + PlmFieldName.NESTDET.PCE_ID + "=" + drNed[PlmFieldName.NESTDET.PCE_ID];
				if (drNed[PlmFieldName.NESTDET.JOB_ID] != DBNull.Value)
					nestString = nestString + " and " + PlmFieldName.NESTDET.JOB_ID + "=" + drNed[PlmFieldName.NESTDET.JOB_ID] + System.Environment.NewLine;

				drNestdet = _ProcessProductionData.NestdetTable.SelectDataRows(nestString);
				if (drNestdet.Length == 1)
				{
					int nestedQty = 0;
					int iNext = -1;
					int nbBar = -1;
					// nestedQty sums nbBar times ITM_QTY_REQ over the nest items of the nesting
					// row. nbBar is looked up again whenever NES_ID differs from the previous
					// item's, from the first NestbarTable row of that NES_ID with BAR_QTY above 0,
					// and stays -1 when no bar quantity is found, so such items add nothing.
					// Example: items of ITM_QTY_REQ 2 and 3 under one NES_ID with BAR_QTY 4 give
					// 20.
					DataRow[] drNestItems = _ProcessProductionData.NestItemTable.SelectDataRows(PlmFieldName.NESTDET.NED_ID + "=" + drNestdet[0][PlmFieldName.NESTDET.NED_ID], PlmFieldName.NESTITEM.NES_ID);
					foreach (DataRow drItem in drNestItems)
					{
						if (drItem[PlmFieldName.NESTITEM.NES_ID].ToInt32() != iNext)
						{
							nbBar = -1;
							iNext = drItem[PlmFieldName.NESTITEM.NES_ID].ToInt32();
							DataRow[] drNestbar = _ProcessProductionData.NestbarTable.SelectDataRows(PlmFieldName.NESTBAR.NES_ID + "=" + drItem[PlmFieldName.NESTITEM.NES_ID] + " and " + PlmFieldName.NESTBAR.BAR_QTY + ">0");
							if (drNestbar != null && drNestbar.Length != 0)
								nbBar = drNestbar[0][PlmFieldName.NESTBAR.BAR_QTY].ToInt32();
							else
							{
								DataRow[] drParentItem = _ProcessProductionData.NestItemTable.SelectDataRows(PlmFieldName.NESTITEM.NES_ID + "=" + drItem[PlmFieldName.NESTITEM.NES_ID]);
								if (drParentItem != null && drParentItem.Length != 0)
								{
									drNestbar = _ProcessProductionData.NestbarTable.SelectDataRows(PlmFieldName.NESTBAR.NES_ID + "=" + drParentItem[0][PlmFieldName.NESTITEM.NES_ID] + " and " + PlmFieldName.NESTBAR.BAR_QTY + ">0");
									if (drNestbar != null && drNestbar.Length != 0)
										nbBar = drNestbar[0][PlmFieldName.NESTBAR.BAR_QTY].ToInt32();
								}
							}
						}
						if (nbBar > 0)
							nestedQty += nbBar * drItem[PlmFieldName.NESTITEM.ITM_QTY_REQ].ToInt32();
					}

					// When the nested quantity equals the matched quantity and a single fabdet row
					// under the same filter has exactly that LMF_QTY, both NED_QTY values are set
					// to it; the fabdet row is not marked as matched here.
					if (nestedQty == drNed[PlmFieldName.NESTDET.BAR_QTY].ToInt32())
					{
						DataRow[] drFabs = dtFabdet.Select(nestString);
						if (drFabs != null && drFabs.Length == 1 && drFabs[0][PlmFieldName.FABDET.LMF_QTY].ToInt32() == nestedQty)
						{
							drNestdet[0][PlmFieldName.NESTDET.NED_QTY] = nestedQty;
							drNed[PlmFieldName.NESTDET.NED_QTY] = nestedQty;
							_needRestart = true;
						}
					}
					else
					{
						// Otherwise the single unmatched fabdet row of the same PCE_ID is used if
						// its LMF_QTY can hold nestedQty: differing non-null DWG_ID, ASS_ID and
						// JOB_ID are copied over, and both NED_QTY values become LMF_QTY. Example:
						// nestedQty 6 with LMF_QTY 8 sets NED_QTY 8 and balances the row. Either
						// branch sets _needRestart.
						nestString = PlmFieldName.NESTDET.PCE_ID + "=" + drNestdet[0][PlmFieldName.NESTDET.PCE_ID] + " and " + PlmFieldName.FABDET.LMF_STA + "=0";
						DataRow[] drFabs = dtFabdet.Select(nestString);
						if (drFabs.Length == 1 && nestedQty <= drFabs[0][PlmFieldName.FABDET.LMF_QTY].ToInt32())
						{
							if (drNestdet[0][PlmFieldName.NESTDET.DWG_ID] != DBNull.Value && drNestdet[0][PlmFieldName.NESTDET.DWG_ID].ToInt32() != drFabs[0][PlmFieldName.NESTDET.DWG_ID].ToInt32())
								drNestdet[0][PlmFieldName.NESTDET.DWG_ID] = drFabs[0][PlmFieldName.NESTDET.DWG_ID].ToInt32();
							if (drNestdet[0][PlmFieldName.NESTDET.ASS_ID] != DBNull.Value && drNestdet[0][PlmFieldName.NESTDET.ASS_ID].ToInt32() != drFabs[0][PlmFieldName.NESTDET.ASS_ID].ToInt32())
								drNestdet[0][PlmFieldName.NESTDET.ASS_ID] = drFabs[0][PlmFieldName.NESTDET.ASS_ID].ToInt32();
							if (drNestdet[0][PlmFieldName.NESTDET.JOB_ID] != DBNull.Value && drNestdet[0][PlmFieldName.NESTDET.JOB_ID].ToInt32() != drFabs[0][PlmFieldName.NESTDET.JOB_ID].ToInt32())
								drNestdet[0][PlmFieldName.NESTDET.JOB_ID] = drFabs[0][PlmFieldName.NESTDET.JOB_ID].ToInt32();
							drNestdet[0][PlmFieldName.NESTDET.NED_QTY] = drFabs[0][PlmFieldName.FABDET.LMF_QTY].ToInt32();
							drNed[PlmFieldName.NESTDET.NED_QTY] = drFabs[0][PlmFieldName.FABDET.LMF_QTY].ToInt32();
							drNed[PlmFieldName.NESTDET.BAR_QTY] = drNed[PlmFieldName.NESTDET.NED_QTY];
							drFabs[0][PlmFieldName.FABDET.LMF_STA] = 1;
							_needRestart = true;
						}
					}
				}
			}

			//step 7
			DataRow[] drNedLeft = dtNestdet.Select(PlmFieldName.NESTDET.BAR_QTY + "<" + PlmFieldName.NESTDET.NED_QTY);
			DataRow[] drFabLeft = dtFabdet.Select(PlmFieldName.FABDET.LMF_STA + "=0");
			// Step 7 applies only when exactly one dtNestdet row is still under-matched (BAR_QTY
			// below NED_QTY) and exactly one fabdet row is unmatched; the two are then paired by
			// force.
			if (drNedLeft.Length == 1 && drFabLeft.Length == 1)
			{
				nestString = PlmFieldName.NESTDET.NED_ID + "=" + drNedLeft[0][PlmFieldName.NESTDET.NED_ID].ToString();
				drNestdet = _ProcessProductionData.NestdetTable.SelectDataRows(nestString);
				if (drNestdet.Length == 1)
				{
					int nestedQty = 0;
					int iNext = -1;
					int nbBar = -1;
					DataRow[] drNestItems = _ProcessProductionData.NestItemTable.SelectDataRows(PlmFieldName.NESTDET.NED_ID + "=" + drNestdet[0][PlmFieldName.NESTDET.NED_ID], PlmFieldName.NESTITEM.NES_ID);
					foreach (DataRow drItem in drNestItems)
					{
						if (drItem[PlmFieldName.NESTITEM.NES_ID].ToInt32() != iNext)
						{
							nbBar = -1;
							iNext = drItem[PlmFieldName.NESTITEM.NES_ID].ToInt32();
							DataRow[] drNestbar = _ProcessProductionData.NestbarTable.SelectDataRows(PlmFieldName.NESTBAR.NES_ID + "=" + drItem[PlmFieldName.NESTITEM.NES_ID] + " and " + PlmFieldName.NESTBAR.BAR_QTY + ">0");
							if (drNestbar != null && drNestbar.Length != 0)
								nbBar = drNestbar[0][PlmFieldName.NESTBAR.BAR_QTY].ToInt32();
							else
							{
								DataRow[] drParentItem = _ProcessProductionData.NestItemTable.SelectDataRows(PlmFieldName.NESTITEM.NES_ID + "=" + drItem[PlmFieldName.NESTITEM.NES_ID]);
								if (drParentItem != null && drParentItem.Length != 0)
								{
									drNestbar = _ProcessProductionData.NestbarTable.SelectDataRows(PlmFieldName.NESTBAR.NES_ID + "=" + drParentItem[0][PlmFieldName.NESTITEM.NES_ID] + " and " + PlmFieldName.NESTBAR.BAR_QTY + ">0");
									if (drNestbar != null && drNestbar.Length != 0)
										nbBar = drNestbar[0][PlmFieldName.NESTBAR.BAR_QTY].ToInt32();
								}
							}
						}
						if (nbBar > 0)
							nestedQty += nbBar * drItem[PlmFieldName.NESTITEM.ITM_QTY_REQ].ToInt32();
					}

					if (drNestdet[0][PlmFieldName.NESTDET.DWG_ID] != DBNull.Value && drNestdet[0][PlmFieldName.NESTDET.DWG_ID].ToInt32() != drFabLeft[0][PlmFieldName.NESTDET.DWG_ID].ToInt32())
						drNestdet[0][PlmFieldName.NESTDET.DWG_ID] = drFabLeft[0][PlmFieldName.NESTDET.DWG_ID].ToInt32();
					if (drNestdet[0][PlmFieldName.NESTDET.ASS_ID] != DBNull.Value && drNestdet[0][PlmFieldName.NESTDET.ASS_ID].ToInt32() != drFabLeft[0][PlmFieldName.NESTDET.ASS_ID].ToInt32())
						drNestdet[0][PlmFieldName.NESTDET.ASS_ID] = drFabLeft[0][PlmFieldName.NESTDET.ASS_ID].ToInt32();
					if (drNestdet[0][PlmFieldName.NESTDET.JOB_ID] != DBNull.Value && drNestdet[0][PlmFieldName.NESTDET.JOB_ID].ToInt32() != drFabLeft[0][PlmFieldName.NESTDET.JOB_ID].ToInt32())
						drNestdet[0][PlmFieldName.NESTDET.JOB_ID] = drFabLeft[0][PlmFieldName.NESTDET.JOB_ID].ToInt32();
					drNestdet[0][PlmFieldName.NESTDET.PCE_ID] = drFabLeft[0][PlmFieldName.NESTDET.PCE_ID];
					drNestdet[0][PlmFieldName.NESTDET.NED_GUID] = DBNull.Value;
					drNestdet[0][PlmFieldName.NESTDET.NED_STA] = 1;

					// The nesting row takes the larger of the two quantities. Example: LMF_QTY 6
					// with nestedQty 8 sets NED_QTY 8 and also raises the persisted fabdet row to
					// LMF_QTY 8 with MGR_ID 3; with nestedQty 5, NED_QTY becomes 6 and the fabdet
					// row is left alone.
					if (nestedQty <= drFabLeft[0][PlmFieldName.FABDET.LMF_QTY].ToInt32())
					{
						drNestdet[0][PlmFieldName.NESTDET.NED_QTY] = drFabLeft[0][PlmFieldName.FABDET.LMF_QTY].ToInt32();
					}
					else
					{
						drNestdet[0][PlmFieldName.NESTDET.NED_QTY] = nestedQty;
						if (fabdetTable == null)
							fabdetTable = Fabdet_Factory.GetByMefId(_ProcessProductionData.MefId);
						Fabdet_Row fRow = fabdetTable.FindPrimaryKey(drFabLeft[0][PlmFieldName.FABDET.LMF_ID]);
						if (fRow != null)
						{
							fRow[PlmFieldName.FABDET.LMF_QTY] = nestedQty;
							fRow[PlmFieldName.FABDET.MGR_ID] = 3;
						}
					}
					// The dtNestdet row is balanced and the fabdet row matched, whichever quantity
					// was chosen.
					drNedLeft[0][PlmFieldName.NESTDET.BAR_QTY] = drNedLeft[0][PlmFieldName.NESTDET.NED_QTY];
					drFabLeft[0][PlmFieldName.FABDET.LMF_STA] = 1;
				}
			}

			//step 8
			foreach (DataRow drNed in dtNestdet.Select(PlmFieldName.NESTDET.NED_QTY + "<" + PlmFieldName.NESTDET.BAR_QTY))
			{
				// Step 8 handles over-matched dtNestdet rows (NED_QTY below BAR_QTY) that resolve
				// to exactly one in-memory nesting row.
				nestString = drNed[PlmFieldName.NESTDET.DWG_ID] != DBNull.Value
					? PlmFieldName.NESTDET.DWG_ID + "=" + drNed[PlmFieldName.NESTDET.DWG_ID]
					: PlmFieldName.NESTDET.DWG_ID + " is null";
				if (drNed[PlmFieldName.NESTDET.ASS_ID] != DBNull.Value)
					nestString = nestString + " and " + PlmFieldName.NESTDET.ASS_ID + "=" + drNed[PlmFieldName.NESTDET.ASS_ID];
				else
					nestString += " and " + PlmFieldName.NESTDET.ASS_ID + " is null";
				nestString = nestString + " and " + PlmFieldName.NESTDET.PCE_ID + "=" + drNed[PlmFieldName.NESTDET.PCE_ID];
				if (drNed[PlmFieldName.NESTDET.JOB_ID] != DBNull.Value)
					nestString = nestString + " and " + PlmFieldName.NESTDET.JOB_ID + "=" + drNed[PlmFieldName.NESTDET.JOB_ID] + System.Environment.NewLine;

				drNestdet = _ProcessProductionData.NestdetTable.SelectDataRows(nestString);
				if (drNestdet.Length == 1)
				{
					int nestedQty = 0;
					int iNext = -1;
					int nbBar = -1;
					DataRow[] drNestItems = _ProcessProductionData.NestItemTable.SelectDataRows(PlmFieldName.NESTDET.NED_ID + "=" + drNestdet[0][PlmFieldName.NESTDET.NED_ID], PlmFieldName.NESTITEM.NES_ID);
					foreach (DataRow drItem in drNestItems)
					{
						if (drItem[PlmFieldName.NESTITEM.NES_ID].ToInt32() != iNext)
						{
							nbBar = -1;
							iNext = drItem[PlmFieldName.NESTITEM.NES_ID].ToInt32();
							DataRow[] drNestbar = _ProcessProductionData.NestbarTable.SelectDataRows(PlmFieldName.NESTBAR.NES_ID + "=" + drItem[PlmFieldName.NESTITEM.NES_ID] + " and " + PlmFieldName.NESTBAR.BAR_QTY + ">0");
							if (drNestbar != null && drNestbar.Length != 0)
								nbBar = drNestbar[0][PlmFieldName.NESTBAR.BAR_QTY].ToInt32();
							else
							{
								DataRow[] drParentItem = _ProcessProductionData.NestItemTable.SelectDataRows(PlmFieldName.NESTITEM.NES_ID + "=" + drItem[PlmFieldName.NESTITEM.NES_ID]);
								if (drParentItem != null && drParentItem.Length != 0)
								{
									drNestbar = _ProcessProductionData.NestbarTable.SelectDataRows(PlmFieldName.NESTBAR.NES_ID + "=" + drParentItem[0][PlmFieldName.NESTITEM.NES_ID] + " and " + PlmFieldName.NESTBAR.BAR_QTY + ">0");
									if (drNestbar != null && drNestbar.Length != 0)
										nbBar = drNestbar[0][PlmFieldName.NESTBAR.BAR_QTY].ToInt32();
								}
							}
						}
						if (nbBar > 0)
							nestedQty += nbBar * drItem[PlmFieldName.NESTITEM.ITM_QTY_REQ].ToInt32();
					}

					// If the nested quantity fits in the matched quantity, both NED_QTY values are
					// raised to BAR_QTY. Otherwise the persisted fabdet rows under the same filter
					// get LMF_QTY set to the nesting row's NED_QTY and MGR_ID set to
					// FabdetMod.Kanban, and the method returns false with _needRedoControl set.
					if (nestedQty <= drNed[PlmFieldName.NESTDET.BAR_QTY].ToInt32())
					{
						drNestdet[0][PlmFieldName.NESTDET.NED_QTY] = drNed[PlmFieldName.NESTDET.BAR_QTY];
						drNed[PlmFieldName.NESTDET.NED_QTY] = drNed[PlmFieldName.NESTDET.BAR_QTY];
					}
					else
					{
						if (fabdetTable == null)
							fabdetTable = Fabdet_Factory.GetByMefId(_ProcessProductionData.MefId);
						foreach (DataRow drFab in fabdetTable.SelectDataRows(nestString))
						{
							drFab[PlmFieldName.FABDET.LMF_QTY] = drNestdet[0][PlmFieldName.NESTDET.NED_QTY];
							drFab[PlmFieldName.FABDET.MGR_ID] = FabdetMod.Kanban;
						}
						_needRedoControl = true;
						bCanRestart = false;
					}
				}
			}

			//step 9
			if (dtNestdet.Select(PlmFieldName.NESTDET.NED_QTY + "<>" + PlmFieldName.NESTDET.BAR_QTY).Length == 0)
			{
				// Step 9: once every dtNestdet row is balanced, the fabdet rows still unmatched
				// get MGR_ID 99 in the persisted table and count as matched, which allows the save
				// below.
				foreach (DataRow drFab in dtFabdet.Select(PlmFieldName.FABDET.LMF_STA + "=0"))
				{
					if (fabdetTable == null)
						fabdetTable = Fabdet_Factory.GetByMefId(_ProcessProductionData.MefId);
					Fabdet_Row fRow = fabdetTable.FindPrimaryKey(drFab[PlmFieldName.FABDET.LMF_ID]);
					if (fRow != null)
						fRow[PlmFieldName.FABDET.MGR_ID] = 99;
					drFab[PlmFieldName.FABDET.LMF_STA] = 1;
				}
			}

			// FactorySave runs only when no fabdet row is left unmatched; saving a loaded fabdet
			// table also sets _needRedoControl.
			DataRow[] drFabNotDone = dtFabdet.Select(PlmFieldName.FABDET.LMF_STA + "=0");
			if (drFabNotDone.Length == 0)
			{
				if (fabdetTable != null)
				{
					fabdetTable.FactorySave();
					_needRedoControl = true;
				}
				_ProcessProductionData.NestdetTable.FactorySave();
			}

			return drFabNotDone.Length == 0 & bCanRestart;
		}

		#endregion private bool GetNestingForRedoControl()

		#region CreateProcessingSources()

		private void CreateProcessingSources(ProductionEntity pe, Processing_Row pcsSrcRow)
		{
		}

		#endregion CreateProcessingSources()

		#region CreateFabdetByPcsId(int pcsId, int pcsQty = -1)

		/// <summary>
		/// Creates the processing_fabdet rows of one processing from the pool, then cascades them
		/// through AddFabdetInProcessing. By default it fills PCS_QTY slots numbered from 0. With
		/// pcsQty above 0 it fills that many slots, and each entry's PCF_ORD is one past the
		/// highest checked PCF_ORD of the processing at that moment. A processing whose entity has
		/// no nestdet rows creates nothing itself and recurses into its child processings.
		/// </summary>
		private void CreateFabdetByPcsId(int pcsId, int pcsQty = -1)
		{
			Processing_Row pcsSrcRow = _ProcessProductionData.ProcessingTable.FindPrimaryKey(pcsId);

			ProductionEntity pe = _ProcessProductionData.ProductionEntityTable.FindPrimaryKey(pcsSrcRow.PDE_ID).ProductionEntity;
			if (pe.BradavanPENestdetRow.Count > 0)
			{
				List<NewLmfQty> bradavanCreated = new List<NewLmfQty>();
				List<NewLmfQty> bradavanOrdCreated = new List<NewLmfQty>();
				int nbOrd = pcsSrcRow.PCS_QTY.ToInt32();
				if (pcsQty > 0)
					nbOrd = pcsQty;

				for (int ord = 0; ord < nbOrd; ord++)
				{
					// bradavanOrdCreated holds only the current slot's entries, for the duplicate
					// LMF_ID check below.
					bradavanOrdCreated.Clear();
					foreach (PENestdetRow peNedPart in pe.BradavanPENestdetRow)
					{
						//Parcours de tout les nestdet du PE
						int toAdd = peNedPart.Qty;
						// DtNestdetFabdet rows of this nestdet row; each one is a candidate LMF_ID
						// to take quantity from, in the order returned.
						DataRow[] drFabdetKeri = _ProcessProductionData.DtNestdetFabdet.Select(string.Format(PlmFieldName.FABDET.NED_ID + "={0}", peNedPart.NED_ID));
						if (drFabdetKeri != null)
						{
							foreach (DataRow drFab in drFabdetKeri)
							{
								bool bMatch = true;

								// When the nestdet row's BOO_GUID reads 1, a candidate is used
								// only if a NestdetGuid built from its NED_ID, KEYRI_ID, KEYDI_ID
								// and ASS_ID is found in the entity's BradavanKeyAssGUID.
								if (peNedPart.NestdetRow.BOO_GUID.ToInt32() == 1)
								{
									NestdetGuid rNG = new NestdetGuid(
										peNedPart.NestdetRow.NED_ID.ToInt32(),
										drFab[PlmFieldName.NESTDET_GUID.KEYRI_ID].ToInt32(),
										drFab[PlmFieldName.NESTDET_GUID.KEYDI_ID].ToInt32(),
										drFab[PlmFieldName.NESTDET_GUID.ASS_ID].ToInt32());

									bMatch = pe.BradavanKeyAssGUID.IndexOf(rNG) >= 0;
								}

								if (bMatch)
								{
									NewLmfQty tmpNewLmfQty = new NewLmfQty(drFab[PlmFieldName.FABDET.LMF_ID].ToInt32());
									// The probe still has NedId -1 and Ord 0, like the seeded pool
									// entries, so this finds the pool entry by LMF_ID; NedId and
									// Ord are set only after the lookup. A missing entry means
									// that LMF_ID is used up.
									int iIdx = _bradavanNewLmfQty.IndexOf(tmpNewLmfQty);
									if (iIdx >= 0)
									{
										tmpNewLmfQty.NedId = peNedPart.NED_ID;
										// Takes the smaller of need and availability. Example:
										// pool Qty 5 with toAdd 2 takes 2 and leaves 3; pool Qty 2
										// with toAdd 5 takes 2, removes the entry and leaves toAdd
										// 3 for the next candidate.
										if (_bradavanNewLmfQty[iIdx].Qty > toAdd)
										{
											tmpNewLmfQty.Qty = toAdd;
											_bradavanNewLmfQty[iIdx].Qty = _bradavanNewLmfQty[iIdx].Qty - toAdd;
											toAdd = 0;
										}
										else
										{
											tmpNewLmfQty.Qty = _bradavanNewLmfQty[iIdx].Qty;
											_bradavanNewLmfQty.RemoveAt(iIdx);
											toAdd -= tmpNewLmfQty.Qty;
										}

										if (pcsQty > 0)
										{
											int newMaxOrd = 0;
											DataRow[] drBradavanPF = _ProcessProductionData.ProcessingFabdetTable.SelectDataRows(string.Format(PlmFieldName.PROCESSING_FABDET.PCS_ID + "={0}", pcsSrcRow.PCS_ID));
											if (drBradavanPF != null)
											{
												foreach (DataRow drPF in drBradavanPF)
												{
													Processing_Fabdet_Row pfRow = drPF.ToSpRow<Processing_Fabdet_Row>();
													if (pfRow.Check && pfRow.PCF_ORD.ToInt32() + 1 > newMaxOrd)
														newMaxOrd = pfRow.PCF_ORD.ToInt32() + 1;
												}
											}
											tmpNewLmfQty.Ord = newMaxOrd;
										}
										else
										{
											tmpNewLmfQty.Ord = ord;
										}

										bradavanCreated.Add(tmpNewLmfQty);
										// While a new table is being built, a second entry of the
										// same LMF_ID in the same slot is added onto the row
										// already created (bplus) instead of appending a
										// duplicate; on an existing table AddFabdet looks the row
										// up and overwrites its quantity.
										bool bNew = true;
										if (_bNeedCreateFabdetBase)
										{
											foreach (NewLmfQty lmfQty in bradavanOrdCreated)
											{
												if (lmfQty.LmfId == tmpNewLmfQty.LmfId)
													bNew = false;
											}
										}
										AddFabdet(pcsId, tmpNewLmfQty, _ProcessProductionData.ProcessingFabdetTable, _bNeedCreateFabdetBase & bNew, !bNew);
										bradavanOrdCreated.Add(tmpNewLmfQty);

										if (toAdd == 0)
											break;
									}
								}
							}
						}
					}
				}
				// Everything created for all slots is handed on to the processings this one feeds.
				AddFabdetInProcessing(pcsSrcRow, bradavanCreated);
				return;
			}

			//verif si on a des enfants
			DataRow[] drChild = pcsSrcRow.DataRow.GetChildRows("Processing_Processing");
			// GetChildRows follows the Processing_Processing relation; children get their full
			// PCS_QTY, not pcsQty.
			if (drChild != null)
			{
				foreach (DataRow dr in drChild)
				{
					CreateFabdetByPcsId(dr[PlmFieldName.PROCESSING.PCS_ID].ToInt32());
				}
			}
		}

		#endregion CreateFabdetByPcsId(int pcsId, int pcsQty = -1)

		#region void AddFabdetInProcessing(Processing_Row pcsSrcRow, List<NewLmfQty> bradavanToAdd)

		/// <summary>
		/// Methode pour Ajouter un Fabdet dans un process en fonctions d'une listes de NewLmfQty
		/// </summary>
		/// <param name="pcsSrcRow">Poste de charge</param>
		/// <param name="bradavanToAdd">Liste des NewLmfQty</param>
		private void AddFabdetInProcessing(Processing_Row pcsSrcRow, List<NewLmfQty> bradavanToAdd)
		{
			// Source rows reached through the Processing_Processing_Src relation. When an assembly
			// exists, those whose PCS_ID processing has PCS_TYP 0 are put first, each new one
			// ahead of the earlier ones, so they draw from bradavanToAdd before the others.
			DataRow[] drSrc = pcsSrcRow.DataRow.GetChildRows("Processing_Processing_Src");
			List<DataRow> bradavanSrc = new List<DataRow>();
			foreach (DataRow dr in drSrc)
			{
				if (!_bHasAssembly)
					bradavanSrc.Add(dr);
				else if (_ProcessProductionData.ProcessingTable.FindPrimaryKey(dr[PlmFieldName.PROCESSING_SRC.PCS_ID]).PCS_TYP.ToInt32() == 0)
					bradavanSrc.Insert(0, dr);
				else
					bradavanSrc.Add(dr);
			}

			if (bradavanSrc.Count > 0)
			{
				foreach (DataRow drPss in bradavanSrc)
				{
					// Only source rows whose PCS_ID_SRC is this processing are followed; the
					// source row's PCS_ID is the processing being fed.
					if (drPss[PlmFieldName.PROCESSING_SRC.PCS_ID_SRC].ToInt32() != pcsSrcRow.PCS_ID.ToInt32())
						continue;

					List<NewLmfQty> bradavanNewLmfQty = new List<NewLmfQty>();
					List<NewLmfQty> bradavanUsed = new List<NewLmfQty>();
					Processing_Row pcsRow = _ProcessProductionData.ProcessingTable.FindPrimaryKey(drPss[PlmFieldName.PROCESSING_SRC.PCS_ID]);
					ProductionEntity pe = _ProcessProductionData.ProductionEntityTable.FindPrimaryKey(pcsRow.PDE_ID).ProductionEntity;

					// A fed processing of PCS_TYP 1 does not use the handed-down list: the
					// caller's list object is cleared and refilled from the shared pool, PSS_QTY
					// times over the entity's nestdet rows, with a GUID filter and the
					// take-the-smaller rule used in CreateFabdetByPcsId.
					if (pcsRow.PCS_TYP.ToInt32() == 1)
					{
						int pssQty = drPss[PlmFieldName.PROCESSING_SRC.PSS_QTY].ToInt32();
						bradavanToAdd.Clear();
						for (int iQty = 0; iQty < pssQty; iQty++)
						{
							foreach (PENestdetRow rPen in pe.BradavanPENestdetRow)
							{
								int toAdd = rPen.Qty;
								DataRow[] drPrevNV = _ProcessProductionData.DtNestdetFabdet.Select(string.Format(PlmFieldName.NESTDET.NED_ID + "={0}", rPen.NED_ID));
								if (drPrevNV != null)
								{
									foreach (DataRow prevNv in drPrevNV)
									{
										bool bMatch = true;
										if (rPen.NestdetRow.BOO_GUID.ToInt32() == 1)
										{
											NestdetGuid rNG = new NestdetGuid(rPen.NestdetRow.NED_ID.ToInt32(), prevNv[PlmFieldName.FABDET_GUID.KEYDI_ID].ToInt32(), prevNv[PlmFieldName.FABDET_GUID.KEYRI_ID].ToInt32());
											bMatch = pe.BradavanKeyAssGUID.IndexOf(rNG) >= 0;
										}

										if (bMatch)
										{
											NewLmfQty tmpNewLmfQty = new NewLmfQty(prevNv[PlmFieldName.NESTDET.LMF_ID].ToInt32());
											int idx = _bradavanNewLmfQty.IndexOf(tmpNewLmfQty);
											if (idx >= 0)
											{
												tmpNewLmfQty.NedId = rPen.NED_ID;
												if (_bradavanNewLmfQty[idx].Qty > toAdd)
												{
													tmpNewLmfQty.Qty = toAdd;
													_bradavanNewLmfQty[idx].Qty = _bradavanNewLmfQty[idx].Qty - toAdd;
													toAdd = 0;
												}
												else
												{
													tmpNewLmfQty.Qty = _bradavanNewLmfQty[idx].Qty;
													_bradavanNewLmfQty.RemoveAt(idx);
													toAdd -= tmpNewLmfQty.Qty;
												}
												bradavanToAdd.Add(tmpNewLmfQty);
											}
										}
									}
								}
							}
						}
					}

					// newMaxOrd is one past the highest checked PCF_ORD already present for the
					// fed processing, or 0 if there is none.
					int newMaxOrd = 0;

					//on recupere le newMaxOrd avec le processing_fabdet déjà créé
					DataRow[] drBradavanPF = _ProcessProductionData.ProcessingFabdetTable.SelectDataRows(string.Format(PlmFieldName.PROCESSING_FABDET.PCS_ID + "={0}", pcsRow.PCS_ID));
					if (drBradavanPF != null)
					{
						foreach (DataRow drPF in drBradavanPF)
						{
							Processing_Fabdet_Row pfRow = drPF.ToSpRow<Processing_Fabdet_Row>();
							if (pfRow.Check && pfRow.PCF_ORD.ToInt32() + 1 > newMaxOrd)
								newMaxOrd = pfRow.PCF_ORD.ToInt32() + 1;
						}
					}

					// New slots follow the existing ones, at most PSS_QTY of them and never beyond
					// PCS_QTY. Example: PCS_QTY 5, slots 0 to 2 present and PSS_QTY 4 give
					// newMaxOrd 3 and new slots 3 and 4. A processing whose slots are already full
					// gets nothing, and the cascade stops there.
					if (newMaxOrd == 0 || pcsRow.PCS_QTY.ToInt32() > newMaxOrd)
					{
						int newWsOrd = newMaxOrd + drPss[PlmFieldName.PROCESSING_SRC.PSS_QTY].ToInt32();
						if (newWsOrd > pcsRow.PCS_QTY.ToInt32())
							newWsOrd = pcsRow.PCS_QTY.ToInt32();

						for (int newPcsOrd = newMaxOrd; newPcsOrd < newWsOrd; newPcsOrd++)
						{
							bradavanUsed.Clear();
							foreach (PENestdetRow prNed in pe.BradavanPENestdetRow)
							{
								// A nestdet row with GUIDs is filled one unit per GUID; without
								// GUIDs, a single null entry takes the whole prNed.Qty.
								List<NestdetGuid> bradavanNGuid = new List<NestdetGuid>();
								if (prNed.Guid != null)
									bradavanNGuid.AddRange(prNed.Guid);
								else
									bradavanNGuid.Add(null);

								foreach (NestdetGuid nG in bradavanNGuid)
								{
									int toAdd = nG == null ? prNed.Qty : 1;

									foreach (NewLmfQty lmfQty in bradavanToAdd)
									{
										bool bMatch = true;
										if (nG != null)
										{
											// The first DtFabdetGuid row of the candidate's LMF_ID
											// must carry the GUID's KEYRI_ID, KEYDI_ID and
											// PREASSI_ID (as ASSI_ID); with no such row, or with
											// null keys, the candidate matches.
											DataRow[] drGuid = _ProcessProductionData.DtFabdetGuid.Select(string.Format(PlmFieldName.FABDET_GUID.LMF_ID + "={0}", lmfQty.LmfId));
											if (drGuid.Length != 0
												&& !ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull(drGuid[0][PlmFieldName.FABDET_GUID.KEYRI_ID])
												&& !ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull(drGuid[0][PlmFieldName.FABDET_GUID.KEYDI_ID]))
											{
												bMatch = drGuid[0][PlmFieldName.FABDET_GUID.KEYRI_ID].ToInt32() == nG.KEYRI_ID
													&& drGuid[0][PlmFieldName.FABDET_GUID.KEYDI_ID].ToInt32() == nG.KEYDI_ID
													&& drGuid[0][PlmFieldName.FABDET_GUID.ASSI_ID].ToInt32() == nG.PREASSI_ID;
											}
										}

										if (bMatch && lmfQty.NedId == prNed.NED_ID && lmfQty.Qty > 0)
										{
											NewLmfQty tmpNewLmfQty = new NewLmfQty(lmfQty.LmfId);
											tmpNewLmfQty.NedId = lmfQty.NedId;
											// Candidates are consumed in place, so quantity given
											// to one slot is gone for later slots and for other
											// source rows of the same call.
											if (lmfQty.Qty > toAdd)
											{
												tmpNewLmfQty.Qty = toAdd;
												lmfQty.Qty = lmfQty.Qty - toAdd;
												toAdd = 0;
											}
											else
											{
												tmpNewLmfQty.Qty = lmfQty.Qty;
												lmfQty.Qty = 0;
												toAdd -= tmpNewLmfQty.Qty;
											}
											tmpNewLmfQty.Ord = newPcsOrd;

											// Appends without a lookup only while building a new
											// table and when this candidate has not yet served
											// this slot; bplus adds onto the existing row when an
											// equal entry (same LMF_ID, NED_ID and slot) was
											// already collected.
											AddFabdet(pcsRow.PCS_ID.ToInt32(), tmpNewLmfQty, _ProcessProductionData.ProcessingFabdetTable
												, _bNeedCreateFabdetBase && bradavanUsed.IndexOf(lmfQty) < 0
												, bradavanNewLmfQty.IndexOf(tmpNewLmfQty) >= 0);

											// bradavanNewLmfQty gathers, per LMF_ID, NED_ID and
											// slot, what this processing received; it is the list
											// passed down to the processings it feeds.
											if (bradavanNewLmfQty.IndexOf(tmpNewLmfQty) < 0)
											{
												bradavanNewLmfQty.Add(tmpNewLmfQty);
											}
											else
											{
												bradavanNewLmfQty[bradavanNewLmfQty.IndexOf(tmpNewLmfQty)].Qty += tmpNewLmfQty.Qty;
											}
											bradavanUsed.Add(lmfQty);
										}
										if (toAdd == 0)
											break;
									}
								}
							}
						}
						// Recurses down the chain and ends at processings that feed nothing or
						// have no free slots.
						AddFabdetInProcessing(pcsRow, bradavanNewLmfQty);
					}
				}
			}
		}

		#endregion void AddFabdetInProcessing(Processing_Row pcsSrcRow, List<NewLmfQty> bradavanToAdd)

		#region void AddFabdet(int pcsID, NewLmfQty lmfQty, Processing_Fabdet_Table pftable, bool bNeedCreateFabdetBase, bool bplus)

		/// <summary>
		/// Methode pour ajouter ou actualiser un processing_fabdet
		/// </summary>
		/// <param name="pcsID">ID du processing</param>
		/// <param name="lmfQty">Objet LmfId NedId Qty pour le processing_fabdet</param>
		/// <param name="pftable">Processing_FAbdet_table</param>
		/// <param name="bNeedCreateFabdetBase">Base de donnée recrée existe deja</param>
		/// <param name="bplus">bool += puor la qté ou non</param>
		private void AddFabdet(int pcsID, NewLmfQty lmfQty, Processing_Fabdet_Table pftable, bool bNeedCreateFabdetBase, bool bplus)
		{
			bool bAdd = true;
			// A lookup by (pcsID, Ord, LmfId) happens unless a new table is being built without
			// bplus; a found row is overwritten, or increased when bplus is set, and checked.
			// Example: an existing row of PCF_QTY 2 with Qty 3 ends at 3, or at 5 with bplus.
			if (bNeedCreateFabdetBase == false || bplus)
			{
				Processing_Fabdet_Row pfRow = pftable.FindById(pcsID, lmfQty.Ord, lmfQty.LmfId);
				if (pfRow != null)
				{
					if (!bplus)
					{
						pfRow.PCF_QTY = lmfQty.Qty;
					}
					else
					{
						pfRow.PCF_QTY = pfRow.PCF_QTY.ToInt32() + lmfQty.Qty;
					}
					pfRow.Check = true;
					bAdd = false;
				}
			}
			if (bAdd)
			{
				// The new row goes into _ProcessProductionData.ProcessingFabdetTable while the
				// lookup uses pftable; every call in this class passes that same table.
				Processing_Fabdet_Row pfNewFR = new Processing_Fabdet_Row(_ProcessProductionData.ProcessingFabdetTable.GetTable());
				pfNewFR.LMF_ID = lmfQty.LmfId;
				pfNewFR.PCS_ID = pcsID;
				pfNewFR.PCF_ORD = lmfQty.Ord;
				pfNewFR.Check = true;
				pfNewFR.PCF_QTY = lmfQty.Qty;
				_ProcessProductionData.ProcessingFabdetTable.NewRow(pfNewFR);
			}
		}

		#endregion void AddFabdet(int pcsID, NewLmfQty lmfQty, Processing_Fabdet_Table pftable, bool bNeedCreateFabdetBase, bool bplus)

		#region Internal Class

		/// <summary>
		/// Working entry for handing out fabdet quantity: LmfId is fixed, NedId stays -1 until a
		/// nestdet row is known, Qty is the amount held or to be written, and Ord is the target
		/// slot.
		/// </summary>
		private class NewLmfQty : IEquatable<NewLmfQty>
		{
			public int LmfId { get; }

			public int NedId { get; set; } = -1;

			public int Qty { get; set; }
			public int Ord { get; set; }

			public NewLmfQty(int lmfId)
			{
				this.LmfId = lmfId;
			}

			public NewLmfQty(int lmfId, int nedId)
			{
				this.LmfId = lmfId;
				this.NedId = nedId;
			}

			/// <summary>
			/// Equality ignores Qty, so List.IndexOf finds an entry by LmfId, NedId and Ord while
			/// its quantity changes; a probe made with the one-argument constructor matches only
			/// entries that still have NedId -1 and Ord 0.
			/// </summary>
			public bool Equals(NewLmfQty other)
			{
				return LmfId == other.LmfId && NedId == other.NedId && Ord == other.Ord;
			}
		}

		#endregion Internal Class
	}
}
