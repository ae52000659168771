/*
 * Rebuilds a job's production entities from its nest details, nest bars, bundles and stock rows,
 * then recomputes and prunes their processings. CheckAndRecallProduction first clears every
 * entity's Check flag, then re-marks or creates the entities still backed by source rows and flags
 * new or changed ones with PDE_BOO_NEED_CHECK = 1. Quantities of processings tied to flagged
 * entities are zeroed and rebuilt by CheckAndProcess for bundles, bars and leftover nest details,
 * after which zero-quantity processings with their dependent rows, and every entity left
 * unchecked, are removed. It ends by running ProcessProcessingFabdet, calling itself again when
 * that asks for a restart, and otherwise collecting quantity decreases and reloading the fabdet
 * monitors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Painting;
using NormeLin.Base.Storage;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.Feedback.Processing_Monitor_Man;
using NormeLin.Plm.Feedback.Processing_Monitor_Man_Infos;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using Jalvavel.Processes.Plm.Feedback;

namespace Jalvavel.Processes.Plm {
	public partial class CheckProductionMef : ApplicationProcess {

		/// <summary>
		/// Step order matters: Check must be cleared before the passes that set it again, because
		/// the final deletion loop removes every entity still unchecked, and PDE_BOO_NEED_CHECK is
		/// reset to 0 only after every pass that selects on it has run.
		/// </summary>
		private void CheckAndRecallProduction() {
			foreach (var productionEntityRow in ProductionData.ProductionEntityTable)
				productionEntityRow.Check = false;
			ProductionData.GrpWsWayTable = null;

			// Nest detail workstations are filled from the group fabrication data before any Part
			// entity is built from those rows.
			processProductionManager.ProcessProductionData.NestdetTable.SetWorkstationFromGrpFab(new Lazy<GrpFab_Table>(grpfabTable));

			if (ProductionData.NestdetTable != null)
				foreach (var nestdetRow in ProductionData.NestdetTable)
				{
					// Each nest detail maps to a Part entity keyed by NED_ID, with 0 as the
					// fallback key.
					var productionEntity = ProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, nestdetRow.NED_ID.ToInt32(0));

					if (productionEntity != null)
					{
						// Only a quantity change flags an existing part, e.g. PDE_QTY 4 against
						// NED_QTY 6 sets PDE_QTY to 6 and the flag to 1; the nest id and weight
						// are refreshed in either case.
						if (productionEntity.PDE_QTY.ToInt32(0) != nestdetRow.NED_QTY.ToInt32(0))
						{
							productionEntity.PDE_QTY = nestdetRow.NED_QTY;
							productionEntity.PDE_BOO_NEED_CHECK = 1;
						}
						productionEntity.NES_ID = nestdetRow.NES_ID;
						productionEntity.PDE_PDS = nestdetRow.PCE_PDS;
						productionEntity.Check = true;
					}
					else
					{
						// New parts are always flagged, so their processings are built by the
						// later passes.
						var productionEntityInfo = ProductionData.ProductionEntityTable.CreateProductionEntity(ProductionEntityType.Part, nestdetRow, ProductionData);
						productionEntityInfo.PDE_BOO_NEED_CHECK = 1;
						productionEntityInfo.Check = true;
					}
				}

			// The bar, bundle and stock passes all read NestbarTable and are skipped together when
			// it is null.
			if (ProductionData.NestbarTable != null)
			{
				// Each nest bar is initialised on its own; the table-wide overload below runs only
				// when there are bundles.
				foreach (var nestbarRow in ProductionData.NestbarTable)
				{ InitNestBar(nestbarRow); }

				if (ProductionData.BundleTable.Count > 0)
				{
					InitNestBar(ProductionData.NestbarTable);

					// Generate runs before Validate, and the creator is disposed right after. The
					// storage argument is true when the current company has at least one storage.
					using (var bc = new BundleCreator(
						ProductionData.OptimizeCuttingViewTable, Ws_Factory.GetShotBlastingBeforeCutting(null), Ws_Factory.GetStorageForWsCut(), Painting_Factory.GetAll().GetLotUnit(), ProductionData.BundleTable,
						(Storage_Factory.GetForCompany(CurrentCompany.ID).Count > 0), true, true))
					{
						bc.Generate();
						bc.Validate();
					}
				}

				// BDL_TYP decides which entities a bundle gets: below 2 a Bundle entity, 1 or more
				// a Packet entity, so type 1 gets both, type 0 only the Bundle and 2 or more only
				// the Packet.
				foreach (var bundleRow in ProductionData.BundleTable)
				{
					if (bundleRow.BDL_TYP.ToInt32(0) < 2)
					{
						ProductionEntity bundlePe = null;

						var productionEntityBundleRow = ProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bundle, bundleRow.BDL_ID.ToInt32(0));
						if (productionEntityBundleRow != null) bundlePe = productionEntityBundleRow.ProductionEntity;
						else
						{
							bundlePe = ProductionData.ProductionEntityTable.CreateProductionEntity(ProductionEntityType.Bundle, bundleRow, ProductionData);
							bundlePe.PDE_BOO_NEED_CHECK = 1;
						}

						// Weight and part count are reset and rebuilt from this bundle's bars, so
						// running the method again does not add to old totals.
						bundlePe.PDE_PDS = 0;
						bundlePe.PDE_NB_PART_UNI = 0;
						bundlePe.Check = true;

						// The `is { }` pattern skips the loop when SelectDataRows returns null.
						if (ProductionData.NestbarTable.SelectDataRows($@"BDL_ID = {bundleRow.BDL_ID}") is { } selectedNestbarRow)
							foreach (var nestbarRow in selectedNestbarRow)
							{
								var barRow = nestbarRow.ToSpRow<NestBar_Row>();

								// Requires a Bar entity for every bar of the bundle, since its
								// ProductionEntity is read directly.
								var barPe = ProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, barRow.BAR_ID.ToInt32(0)).ProductionEntity;

								// Bundle totals are plain sums of bar totals, ignoring BAR_QTY:
								// bars weighing 10 and 15 give 25.
								bundlePe.PDE_PDS = bundlePe.PDE_PDS.ToDouble(0) + barPe.PDE_PDS.ToDouble(0);

								bundlePe.PDE_NB_PART_UNI = bundlePe.PDE_NB_PART_UNI.ToDouble(0) + barPe.PDE_NB_PART_UNI.ToDouble(0);
							}

						// Workstation parts are taken only after the totals are rebuilt.
						bundlePe.BradavanActuallyWsPart = bundlePe.GetActuallyWsPart();
					}

					if (bundleRow.BDL_TYP.ToInt32(0) >= 1)
					{
						ProductionEntity panelPe = null;

						var productionPanelBundleRow = ProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Packet, bundleRow.BDL_ID.ToInt32(0));
						if (productionPanelBundleRow != null) panelPe = productionPanelBundleRow.ProductionEntity;
						else
						{
							panelPe = ProductionData.ProductionEntityTable.CreateProductionEntity(ProductionEntityType.Packet, bundleRow, ProductionData);
							panelPe.PDE_BOO_NEED_CHECK = 1;
						}

						panelPe.Check = true;
						// As for the Netterie entity, the panel's totals are reset first and then
						// summed from the bars.
						panelPe.PDE_PDS = 0;
						panelPe.PDE_NB_PART_UNI = 0;
						panelPe.BradavanActuallyWsPart = panelPe.GetActuallyWsPart();

						if (ProductionData.NestbarTable.SelectDataRows($@"BDL_ID = {bundleRow.BDL_ID}") is { } selectedNestbarRow)
							foreach (var nestbarRow in selectedNestbarRow)
							{
								var barRow = nestbarRow.ToSpRow<NestBar_Row>();

								var barPe = ProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, barRow.BAR_ID.ToInt32(0)).ProductionEntity;

								// Unlike the Bundle entity, the packet multiplies each bar by its
								// BAR_QTY: a bar weighing 10 with BAR_QTY 3 adds 30.
								panelPe.PDE_PDS = panelPe.PDE_PDS.ToDouble(0) + barPe.PDE_PDS.ToDouble(0) * barRow.BAR_QTY.ToInt32(0);

								panelPe.PDE_NB_PART_UNI = panelPe.PDE_NB_PART_UNI.ToDouble(0) + barRow.BAR_QTY.ToInt32(0) * barPe.PDE_NB_PART_UNI.ToDouble(0);
							}
					}
				}

				if (ProductionData.GestStorage)
				{
					// Only stock rows with NST_STR_TYP = 1 that feed at least one bar get a Dorrevik
					// entity. Any other Dorrevik entity stays unchecked and is deleted later.
					foreach (var neststkSelectedRow in ProductionData.NestDorrevikTable.SelectDataRows("NST_STR_TYP = 1"))
					{
						var neststkRow = neststkSelectedRow.ToSpRow<Neststk_Row>();
						var nestbarSelectedRows = ProductionData.NestbarTable.SelectDataRows($"NST_ID = {neststkRow.NST_ID}");
						if (nestbarSelectedRows == null || nestbarSelectedRows.Length == 0) continue;

						ProductionEntity productionEntityDorrevikBarRow = null;
						var productionEntityDorrevikDorrevikRow = ProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Stock, (neststkRow.NST_ID).ToInt32(0));
						if (productionEntityDorrevikDorrevikRow != null) productionEntityDorrevikBarRow = productionEntityDorrevikDorrevikRow.ProductionEntity;
						else
						{
							productionEntityDorrevikBarRow = ProductionData.ProductionEntityTable.CreateProductionEntity(ProductionEntityType.Stock, neststkRow, ProductionData);
							productionEntityDorrevikBarRow.PDE_BOO_NEED_CHECK = 1;
						}
						productionEntityDorrevikBarRow.Check = true;
						// Quantity and part count restart from 0 for each stock row: bars with
						// BAR_QTY 2 and 3 and 4 parts each give PDE_QTY 5 and PDE_NB_PART_UNI 20.
						productionEntityDorrevikBarRow.PDE_QTY = 0;
						productionEntityDorrevikBarRow.PDE_NB_PART_UNI = 0;

						foreach (var nestbarInStock in nestbarSelectedRows)
						{
							// These are raw DataRows, so BAR_ID and BAR_QTY are read by column
							// name.
							var productionBarInStockRow = ProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, nestbarInStock["BAR_ID"].ToInt32(0));
							productionEntityDorrevikBarRow.PDE_QTY = productionEntityDorrevikBarRow.PDE_QTY.ToInt32(0) + nestbarInStock["BAR_QTY"].ToInt32(0);
							productionEntityDorrevikBarRow.PDE_NB_PART_UNI = productionEntityDorrevikBarRow.PDE_NB_PART_UNI.ToDouble(0) + nestbarInStock["BAR_QTY"].ToInt32(0) * productionBarInStockRow.PDE_NB_PART_UNI.ToDouble(0);
						}
					}
				}
			}

			// Force production's status to draft
			for (int iProdR = ProductionData.ProductionEntityTable.Count - 1; iProdR >= 0; iProdR--)
			{
				var productionRow = ProductionData.ProductionEntityTable[iProdR];
				// Flagging unchecked entities brings their processings into the zeroing pass
				// below; since the rebuild passes skip unchecked entities, those processings stay
				// at 0 and are dropped as empty.
				if (productionRow.Check == false)
				{
					//protection si la production trouvée est désactivée donc on la grise
					productionRow.PDE_BOO_NEED_CHECK = 1;
				}
			}

			// getting productions that have changed
			// cancel drafting for others
			if (ProductionData.FabjobRow.MEF_CHK_PROD.ToInt32(0) == 2) // Delta drafting mode detected
			{
				foreach (var row in ProductionData.ProductionEntityTable.SelectDataRows($"PDE_BOO_NEED_CHECK = 1"))
					row["PDE_BOO_NEED_CHECK"] = 1;
			}
			else
			{
				// productionsChanged is shared by every ValidNestPlate call in this branch.
				var productionsChanged = new List<int>();
				var productionsId = new List<int>();

				// ValidNestPlate runs only on the entities flagged at this point; entities flagged
				// after the ids are copied are not visited by this loop.
				foreach (System.Data.DataRow row in ProductionData.ProductionEntityTable.SelectDataRows($"PDE_BOO_NEED_CHECK = 1"))
					productionsId.Add(row["PDE_ID"].ToInt32(0));

				foreach (var pdeId in productionsId)
				{
					var productionEntity = ProductionData.ProductionEntityTable.FindPrimaryKey(pdeId);
					ValidNestPlate(productionEntity.ProductionEntity, productionsChanged);
				}

				#region Child subassembly

				// Recherche des ensembles qui sont déjà dans la production, et qui sont liés à des sousensembles allant être mis en fabrication
				// Marquage comme le doit à a vérification pour provoquer le reclassement d'apres 
				// Concerne les ensembles contribuant aux sousensembles
				if (processProductionManager.ProcessProductionData.SubAssemblyTable != null && processProductionManager.ProcessProductionData.SubAssemblyTable.Count > 0)
				{
					// This method itself writes only 0 and 1 to the flag; this pass works on the
					// rows holding 2.
					foreach (System.Data.DataRow subAssyJobRow in ProductionData.ProductionEntityTable.SelectDataRows($@"PDE_BOO_NEED_CHECK = {2}"))
					{
						// Recherche de l'assemblage principal concernant les sous ensembles
						foreach (System.Data.DataRow assyRow in ProductionData.SubAssemblyTable.SelectDataRows($@"PAS_ID = {subAssyJobRow["PDE_KEY_1"]} AND SJ_REF_PPO = {subAssyJobRow["PDE_KEY_1"]}"))
						{
							// When the subassembly job is the row's own ASY_JOB_ID, linked
							// entities are looked up through MAIN_SJ_ID, otherwise through
							// ASY_JOB_ID.
							var assyJobColumn = "ASY_JOB_ID";
							if (assyRow[assyJobColumn].ToInt32(0) == subAssyJobRow["PDE_KEY_1"].ToInt32(0))
								assyJobColumn = "MAIN_SJ_ID";

							// Recherche des fabjobs de la table en cours qui ont comme assy_job_id dans le cache les droits des sous ensembles
							// puis marquage pour vérification dans la table production
							foreach (var productionFabjobRow in ProductionData.ProductionEntityTable.Select($@"PDE_KEY_1 = {assyRow[assyJobColumn]}"))
							{
								// Only entities not yet flagged are flagged and validated, so an
								// entity met twice here is passed to ValidNestPlate once.
								if (productionFabjobRow.PDE_BOO_NEED_CHECK.ToInt32(0) == 0)
								{
									productionFabjobRow.PDE_BOO_NEED_CHECK = 1;
									ValidNestPlate(productionFabjobRow.ProductionEntity, productionsChanged);
								}
							}
						}
					}
				}

				#endregion
			}

			// Ways are refreshed only for flagged entities still checked; bars also drop invalid
			// ways and recompute BradavanActuallyWsPart before it is used below.
			foreach (var productionEntityRow in ProductionData.ProductionEntityTable.SelectDataRows($"PDE_BOO_NEED_CHECK = 1"))
			{
				var peRow = productionEntityRow.ToSpRow<Production_Entity_Row>();

				if (peRow.ProductionEntity.Check == false) continue;
				peRow.ProductionEntity.GetActuallyWay();
				var productionEntityBar = peRow.ProductionEntity as ProductionEntity_Bar;
				if (productionEntityBar != null)
				{
					productionEntityBar.DeleteWayNotValid();
					productionEntityBar.BradavanActuallyWsPart = productionEntityBar.GetActuallyWsPart();
				}

				if (Param.NewProdMod)
				{
					if (peRow.ProductionEntity.BradavanActuallyWsPart != null && peRow.ProductionEntity.BradavanActuallyWsPart.Count > 0)
					{
						// The workstation ids are joined with commas, e.g. 3, 7 and 9 give
						// "3,7,9", before valid ways are selected for them.
						var barWsPart = peRow.ProductionEntity.BradavanActuallyWsPart[0].ToString();
						for (var j = 1; j < peRow.ProductionEntity.BradavanActuallyWsPart.Count; j++)
							barWsPart += "," + peRow.ProductionEntity.BradavanActuallyWsPart[j];

						peRow.ProductionEntity.SelectWayValidRowsForWs(barWsPart, true);
					}
				}

				// In both branches every tooling row of the entity's processings with PCS_WS_TYP 0
				// is added as subcontract tooling for its workstation.
				if (Param.SubContracting && ProductionData.SupplierTable.Count > 0)
				{
					if (productionEntityBar != null)
					{
						foreach (var processing in ProductionData.ProcessingTable.SelectDataRows($@"PDE_ID = {peRow.PDE_ID} AND PCS_WS_TYP = {0}"))
							foreach (var pt in ProductionData.ProcessingToolingTable.SelectDataRows($"PCT_ID = {processing["PCT_ID"]}"))
								peRow.ProductionEntity.AddToolingSubContract(pt["WS_ID"].ToInt32(0), false);
					}
					else
					{
						foreach (var processing in ProductionData.ProcessingTable.SelectDataRows($@"PDE_ID = {peRow.PDE_ID} AND PCS_WS_TYP = {0}"))
							foreach (var pt in ProductionData.ProcessingToolingTable.SelectDataRows($"PCT_ID = {processing["PCT_ID"]}"))
								peRow.ProductionEntity.AddToolingSubContract(pt["WS_ID"].ToInt32(0), false);
					}
				}
			}

			#region Set processing

			// Every processing of a flagged entity is selected, checked or not; Distinct removes
			// repeated ids because anonymous types compare by value.
			var selectedProductionTable = from processing in ProductionData.ProcessingTable
										  join production_entity in ProductionData.ProductionEntityTable on processing.PDE_ID equals production_entity.PDE_ID
										  where production_entity.PDE_BOO_NEED_CHECK.ToInt32(0) == 1
										  select new { processing, production_entity };

			var selectedProcessing = from a in selectedProductionTable
									 select new { PcsId = a.processing.PCS_ID };

			foreach (var a in selectedProcessing.Distinct())
			{
				var processingRow = ProductionData.ProcessingTable.FindPrimaryKey(a.PcsId);
				// The processing and all its tooling, entity link and source child rows are zeroed
				// so the CheckAndProcess passes can write current quantities; whatever stays at 0
				// is deleted in the empty-processing section.
				processingRow.PCS_QTY = 0;

				foreach (var tool in processingRow.DataRow.GetChildRows("PT_PCS_PP"))
				{
					if (tool.ToSpRow() is NormeLin.Plm.Production.Processing_Tooling_Row toolRow)
						toolRow.PCT_QTY = 0;
				}
				foreach (var process in processingRow.DataRow.GetChildRows("PPE_PCS_PP"))
				{
					if (process.ToSpRow() is NormeLin.Plm.Production.Processing_Prod_Entity_Row processRow)
						processRow.PPE_QTY = 0;
				}
				foreach (var src in processingRow.DataRow.GetChildRows("PSS_PCS_PCS_PP"))
				{
					if (src.ToSpRow() is NormeLin.Plm.Production.Processing_Src_Row srcRow)
						srcRow.PSS_QTY = 0;
				}
			}

			#endregion

			#region STOCKS

			if (ProductionData.GestStorage)
			{
				if (ProductionData.NestbarTable != null)
				{
					// Stock entities get one storage processing per storage workstation. Its
					// quantity copies the Dorrevik entity's totals, and each bar gets a link row
					// holding that bar's quantity.
					var stockProductionRows = ProductionData.ProductionEntityTable.SelectDataRows($"PDE_TYP = {(int)ProductionEntityType.Stock}");
					if (stockProductionRows != null)
						foreach (var productionEntityRow in stockProductionRows)
						{
							var productionEntityDorrevikRow = productionEntityRow.ToSpRow<Production_Entity_Row>();
							var neststkRow = ProductionData.NestDorrevikTable.FindPrimaryKey(productionEntityDorrevikRow.PDE_KEY_1);
							if (neststkRow == null) continue;
							var neststkSelectedRow = ProductionData.NestbarTable.SelectDataRows($"NST_ID = {neststkRow.NST_ID}");
							if (neststkSelectedRow == null) continue;
							if (neststkSelectedRow.Length == 0) continue;

							// Stocks whose storage workstation id is 0 or below, or missing from
							// WsTable, get no storage processing.
							var storageId = neststkRow.GetWsStorage(ProductionData.WsStorageTable);
							//Filter valid WS
							if (storageId <= 0) continue;
							if (ProductionData.WsTable.FindPrimaryKey(storageId) == null) continue;

							Processing_Row processingStockRow = null;
							// An existing processing for this entity and workstation is reused,
							// taking the first match; otherwise a new one is added with PCS_WS_TYP
							// 0 on the current MEF.
							var processingDorrevikRows = ProductionData.ProcessingTable.SelectDataRows($"PDE_ID = {productionEntityDorrevikRow.PDE_ID} AND WS_ID = {storageId}");
							if (processingDorrevikRows != null && processingDorrevikRows.Length > 0) processingStockRow = processingDorrevikRows[0].ToSpRow<Processing_Row>();
							else
							{
								processingStockRow = new Processing_Row(ProductionData.ProcessingTable.GetTable());
								processingStockRow.MEF_ID = ProductionData.MefId;
								processingStockRow.PCS_WS_TYP = 0;
								processingStockRow.WS_ID = storageId;
								processingStockRow.PDE_ID = productionEntityDorrevikRow.PDE_ID;
								processingStockRow.PCS_QTY = 0;
								ProductionData.ProcessingTable.NewRow(processingStockRow);
							}

							// The quantity is overwritten rather than added to, so it always
							// equals the stock entity's current totals.
							processingStockRow.PCS_QTY = productionEntityDorrevikRow.PDE_QTY.ToInt32(0);
							processingStockRow.NB_PART = productionEntityDorrevikRow.PDE_NB_PART_UNI.ToDouble(0);

							foreach (var barBelongStockRow in neststkSelectedRow)
							{
								Processing_Prod_Entity_Row processingStockProdEntity = null;
								var productionEntityBarRow = ProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, barBelongStockRow["BAR_ID"].ToInt32(0));
								// Link rows are found by processing id and bar entity id; every
								// bar of the stock needs a Bar entity, as its PDE_ID is read
								// directly.
								var processingstkbarRow = ProductionData.ProcessingProdEntityTable.FindDataRow(processingStockRow.PCS_ID.ToInt32(0), productionEntityBarRow.PDE_ID.ToInt32(0));
								if (processingstkbarRow != null)
									processingStockProdEntity = processingstkbarRow.ToSpRow<Processing_Prod_Entity_Row>();
								else
								{
									processingStockProdEntity = new Processing_Prod_Entity_Row(ProductionData.ProcessingProdEntityTable.GetTable());
									processingStockProdEntity.PCS_ID = processingStockRow.PCS_ID;
									processingStockProdEntity.PDE_ID = productionEntityBarRow.PDE_ID;
									processingStockProdEntity.WS_ID = processingStockRow.WS_ID;
									processingStockProdEntity.PPE_QTY = 0;
									ProductionData.ProcessingProdEntityTable.NewRow(processingStockProdEntity);
								}

								// The link takes the bar entity's quantity, so it is removed with
								// the other empty links only when that quantity is 0.
								processingStockProdEntity.PPE_QTY = productionEntityBarRow.PDE_QTY.ToInt32(0);
							}
						}
				}
			}

			#endregion

			#region Check & process instruction

			#region Other Production entity

			// Bundle entities are processed first with their own quantity. Every CheckAndProcess
			// call here passes a null processing and a new empty list; only the leftover-part pass
			// passes a workstation other than -1.
			var productionRows = ProductionData.ProductionEntityTable.SelectDataRows($"PDE_TYP = {(int)ProductionEntityType.Bundle}");

			if (productionRows != null)
			{
				foreach (var productionRow in productionRows)
				{
					var production = productionRow.ToSpRow<Production_Entity_Row>();
					if (production.ProductionEntity.Check == false) continue;
					production.ProductionEntity.CheckAndProcess((Processing_Row)null, production.ProductionEntity.PDE_QTY.ToInt32(0), new List<int>(), -1);
				}
			}

			#endregion

			#region Bar

			if (ProductionData.NestbarTable != null)
			{
				// Keeps flagged Bar entities whose nest bar has a stock (NST_ID set) and either no
				// bundle or a bundle of type above 1, so bars in type 0 or 1 bundles, which got a
				// Bundle entity above, are skipped. With BDL_ID null the condition stops before
				// the missing bundle is read.
				var barIds =
					from a in ProductionData.NestbarTable.Join(
						ProductionData.ProductionEntityTable, nestbar => nestbar.BAR_ID, production_entity => production_entity.PDE_KEY_1, (nestbar, production_entity) => new { nestbar, production_entity })
					join bundle in ProductionData.BundleTable on a.nestbar.BDL_ID equals bundle.BDL_ID into jointure
					from bundle in jointure.DefaultIfEmpty()
					where a.production_entity.PDE_TYP.ToInt32(0) == (int)ProductionEntityType.Bar
						&& a.production_entity.PDE_BOO_NEED_CHECK.ToInt32(0) == 1
						&& a.nestbar.NST_ID != DBNull.Value
						&& (a.nestbar.BDL_ID == DBNull.Value || bundle.BDL_TYP.ToInt32(0) > 1)
					select new { BarId = a.nestbar.BAR_ID.ToInt32(0) };

				var barProductionEntities = new List<ProductionEntity>();
				// The same ids are kept in filterBarIds and replace ProductionData.FilterBarId
				// only when UseFilterBarId is set.
				var filterBarIds = new HashSet<int>();
				foreach (var barId in barIds)
				{
					var barProductionRow = ProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, barId.BarId);
					if (barProductionRow.ProductionEntity.Check)
					{
						barProductionEntities.Add(barProductionRow.ProductionEntity);
						filterBarIds.Add(barId.BarId);
					}
				}

				if (UseFilterBarId)
					ProductionData.FilterBarId = filterBarIds;

				foreach (var barPe in barProductionEntities)
				{
					if (Param.NewProdMod && barPe.BradavanActuallyWsPart.Count > 0)
					{
						var barWsPart = barPe.BradavanActuallyWsPart[0].ToString();
						for (var j = 1; j < barPe.BradavanActuallyWsPart.Count; j++)
							barWsPart += "," + barPe.BradavanActuallyWsPart[j];

						barPe.SelectWayValidRowsForWs(barWsPart, true);
					}
					// Each bar is processed with the BAR_QTY of its attached row, which must be a
					// NestBar_Row.
					barPe.CheckAndProcess((Processing_Row)null, ((NestBar_Row)barPe.RowAttached).BAR_QTY.ToInt32(0), new List<int>(), -1);
				}
			}

			#endregion

			#region Nest details not covered by bars

			// Sums per nest detail the quantity already placed by bars whose workstation is
			// unknown or has WS_CON 0: BAR_QTY times ITM_QTY, and when the item refers to a
			// sub-bar through BAR_IDS, also times the sub-bar item's ITM_QTY and the sub-bar's
			// BAR_QTY (default 1), credited to the sub-bar item's NED_ID. E.g. BAR_QTY 2, ITM_QTY
			// 1, sub-bar item quantity 4 and sub-bar quantity 1 give 8.
			var itemQtyByNestdet =
				from nestbar in ProductionData.NestbarTable
				join ws in ProductionData.WsTable on nestbar.WS_ID equals ws.WS_ID into joinWs
				from nestbarws in joinWs.DefaultIfEmpty()
				join nestitem in ProductionData.NestItemTable on nestbar.BAR_ID equals nestitem.BAR_ID
				join nestbarssbar in ProductionData.NestbarTable on nestitem.BAR_IDS equals nestbarssbar.BAR_ID into jointure
				from nestbarssbar in jointure.DefaultIfEmpty()
				join nestitemssbar in ProductionData.NestItemTable on (nestbarssbar != null ? nestbarssbar.BAR_ID : 0) equals nestitemssbar.BAR_ID into jointure2
				from nestitemssbar in jointure2.DefaultIfEmpty()
				where nestbarws == null || nestbarws.WS_CON.ToInt32(0) == 0
				select new
				{
					NedId = nestitemssbar != null ? nestitemssbar.NED_ID : nestitem.NED_ID,
					Qty = nestbar.BAR_QTY.ToInt32(0) * nestitem.ITM_QTY.ToInt32(0)
						* (nestitemssbar != null ? nestitemssbar.ITM_QTY.ToInt32(0) : 1)
						* (nestbarssbar != null ? nestbarssbar.BAR_QTY.ToInt32(1) : 1)
				} into itemQty
				group itemQty by itemQty.NedId into itemgroup
				select new { NedId = itemgroup.Key, NedQty = itemgroup.Sum(item => item.Qty) };

			// Keeps flagged Part entities whose NED_QTY is above what bars cover, ordered by nest
			// and then larger quantities first; a detail with no bar coverage counts as 0 through
			// the group join and DefaultIfEmpty.
			var remainingNestdets =
				from nestdet in ProductionData.NestdetTable
				join itemQty in itemQtyByNestdet on nestdet.NED_ID equals itemQty.NedId into jointure
				join production_entity in ProductionData.ProductionEntityTable on nestdet.NED_ID equals production_entity.PDE_KEY_1
				from newItemQty in jointure.DefaultIfEmpty()
				where production_entity.PDE_TYP.ToInt32(0) == (int)ProductionEntityType.Part
					&& production_entity.PDE_BOO_NEED_CHECK.ToInt32(0) == 1
					&& nestdet.NED_QTY.ToInt32(0) > (newItemQty != null ? newItemQty.NedQty : 0)
				orderby nestdet["NES_ID"], nestdet["NED_QTY"] descending
				select new { NedId = nestdet.NED_ID, ItemQty = newItemQty != null ? newItemQty.NedQty : 0 };

			var remainingQtyByProduction = new Dictionary<ProductionEntity, int>();
			foreach (var remaining in remainingNestdets)
			{
				var remainingNestdetRow = ProductionData.NestdetTable.FindPrimaryKey(remaining.NedId);
				var nestdetProductionRow = ProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, remainingNestdetRow.NED_ID.ToInt32(0));
				if (nestdetProductionRow.ProductionEntity.Check)
					remainingQtyByProduction.Add(nestdetProductionRow.ProductionEntity, remainingNestdetRow.NED_QTY.ToInt32(0) - remaining.ItemQty);
			}

			foreach (var remainingQty in remainingQtyByProduction)
			{
				var wsId = -1;
				// The part's own workstation is passed only when it exists and has WS_CON 0, the
				// same condition used for bar coverage; otherwise -1 is passed.
				if (remainingQty.Key.RowAttached is Nestdet_Row attachedNestdet)
				{
					var wsRow = ProductionData.WsTable.FindPrimaryKey(attachedNestdet.WS_ID.ToInt32(-1));
					if (wsRow != null && wsRow.WS_CON.ToInt32(0) == 0)
						wsId = attachedNestdet.WS_ID.ToInt32(-1);
				}
				remainingQty.Key.CheckAndProcess((Processing_Row)null, remainingQty.Value, new List<int>(), wsId);
			}

			#endregion

			#endregion

			#region Delete empty processing

			// Each zero-quantity processing marks the production as modified. Its monitor rows,
			// manual monitor rows with their details and infos, CNC rows and checking rows are
			// removed first, and DeleteProcess runs last.
			var emptyProcessingRows = ProductionData.ProcessingTable.SelectDataRows("PCS_QTY = 0");
			if (emptyProcessingRows != null)
				foreach (var emptyProcessingRow in emptyProcessingRows)
				{
					ProductionModified = true;
					var emptyProcessing = emptyProcessingRow.ToSpRow<Processing_Row>();
					if (emptyProcessing == null) continue;

					if (ProductionData.ProcessingMonitor != null)
					{
						var monitorRows = ProductionData.ProcessingMonitor.SelectDataRows($"PCS_ID = {emptyProcessing.PCS_ID}");
						if (monitorRows != null)
							foreach (var monitorRow in monitorRows)
								ProductionData.ProcessingMonitor.Remove(monitorRow.ToSpRow<Processing_Monitor_Row>());
					}

					// Exported processings are recorded in BradavanPcsIdExport before they are
					// deleted.
					if (emptyProcessing.PCS_EXP.ToInt32(0) == 1)
						processProductionManager.BradavanPcsIdExport.Add(emptyProcessing.PCS_ID.ToInt32(0));

					if (ProductionData.ProcessingMonitorMan != null)
					{
						var monitorManRows = ProductionData.ProcessingMonitorMan.SelectDataRows($"PCS_ID={emptyProcessing.PCS_ID}");
						if (monitorManRows != null)
							foreach (var monitorManRow in monitorManRows)
							{
								if (monitorManRow["CHJ_ID"] != DBNull.Value && ProductionData.ProcessingMonitorManDetTable != null)
								{
									foreach (var detailRow in ProductionData.ProcessingMonitorManDetTable.SelectDataRows($"CHJ_ID = {monitorManRow["CHJ_ID"]}"))
										ProductionData.ProcessingMonitorManDetTable.Remove(detailRow.ToSpRow<ProcessingMonitorManDetail_Row>());
								}
								if (ProductionData.ProcessingMonitorManInfosTable != null)
								{
									foreach (var infosRow in ProductionData.ProcessingMonitorManInfosTable.SelectDataRows($"PMM_ID = {monitorManRow["PMM_ID"]}"))
										ProductionData.ProcessingMonitorManInfosTable.Remove(infosRow.ToSpRow<Processing_Monitor_Man_Infos_Row>());
								}
								ProductionData.ProcessingMonitorMan.Remove(monitorManRow.ToSpRow<Processing_Monitor_Man_Row>());
							}
					}

					if (ProductionData.ProcessingCncTable != null)
					{
						var cncRows = ProductionData.ProcessingCncTable.SelectDataRows($"PCS_ID = {emptyProcessing.PCS_ID}");
						if (cncRows != null)
							foreach (var cncRow in cncRows)
							{
								// A reset command for the CNC id is queued on
								// dbcExecBeforeFirstTable before the CNC row is removed.
								ProductionData.DataBase.dbcExecBeforeFirstTable.Add(FeedbackFbkCsl_Factory.CommandResetPcnId(cncRow["PCN_ID"].ToInt32(0)));
								ProductionData.ProcessingCncTable.Remove(cncRow.ToSpRow<Processing_Cnc_Row>());
							}
					}

					if (ProductionData.CheckingProductionDetTable != null)
					{
						var checkingDetRows = ProductionData.CheckingProductionDetTable.SelectDataRows($"PCS_ID={emptyProcessing.PCS_ID}");
						if (checkingDetRows != null)
							foreach (var checkingDetRow in checkingDetRows)
							{
								var chjId = checkingDetRow["CHJ_ID"].ToInt32(0);
								ProductionData.CheckingProductionDetTable.Remove(checkingDetRow.ToSpRow<CheckingProductionDetail_Row>());

								// AllJobDet entries are keyed by checking job id and processing
								// id.
								var jobDet = new Tuple<int, int>(chjId, emptyProcessing.PCS_ID.ToInt32(0));
								if (ProductionData.AllJobDet.Contains(jobDet))
									ProductionData.AllJobDet.Remove(jobDet);

								// The checking job is removed only when no detail row and no
								// AllJobDet entry still refers to it.
								if (ProductionData.CheckingProductionDetTable.SelectDataRows($"CHJ_ID = {chjId}").Length != 0) continue;
								if (ProductionData.AllJobDet.Count(jobDetail => jobDetail.Item1 == chjId) != 0) continue;

								var checkingJob = ProductionData.CheckingProductionJobTable.FindPrimaryKey(chjId);
								if (ProductionData.CheckingProductionTable != null)
								{
									var checkingRows = ProductionData.CheckingProductionTable.SelectDataRows($"CHJ_ID = {chjId}");
									if (checkingRows.Length != 0)
									{
										var checking = checkingRows[0].ToSpRow<CheckingProduction_Row>();
										var chpId = checking.CHP_ID.ToInt32(0);
										// Break and infos rows go only when this checking is the
										// sole row with its CHP_ID; the checking row itself is
										// removed in either case.
										if (ProductionData.CheckingProductionTable.SelectDataRows($"CHP_ID = {chpId}").Length == 1)
										{
											if (ProductionData.CheckingProductionBreak != null)
											{
												var breakRows = ProductionData.CheckingProductionBreak.SelectDataRows($"CHP_ID = {chpId}");
												if (breakRows != null)
													foreach (var breakRow in breakRows)
														ProductionData.CheckingProductionBreak.Remove(breakRow.ToSpRow<CheckingProductionBreak_Row>());
											}
											if (ProductionData.CheckingProductionInfos != null)
											{
												var infosRows = ProductionData.CheckingProductionInfos.SelectDataRows($"CHP_ID = {chpId}");
												if (infosRows != null)
													foreach (var infosRow in infosRows)
														ProductionData.CheckingProductionInfos.Remove(infosRow.ToSpRow<CheckingProductionInfos_Row>());
											}
										}
										ProductionData.CheckingProductionTable.Remove(checking);
									}
								}
								ProductionData.CheckingProductionJobTable.Remove(checkingJob);
							}
					}

					processProductionManager.DeleteProcess(emptyProcessing);
				}

			// Zeroed tooling, entity link and source rows that no pass refilled are removed the
			// same way, each one marking the production as modified.
			var emptyToolingRows = ProductionData.ProcessingToolingTable.SelectDataRows("PCT_QTY = 0");
			if (emptyToolingRows != null)
				foreach (var emptyToolingRow in emptyToolingRows)
				{
					ProductionModified = true;
					var toolingRow = emptyToolingRow.ToSpRow<Processing_Tooling_Row>();
					if (toolingRow != null)
						ProductionData.ProcessingToolingTable.Remove(toolingRow);
				}

			var emptyProdEntityRows = ProductionData.ProcessingProdEntityTable.SelectDataRows("PPE_QTY = 0");
			if (emptyProdEntityRows != null)
				foreach (var emptyProdEntityRow in emptyProdEntityRows)
				{
					ProductionModified = true;
					var prodEntityRow = emptyProdEntityRow.ToSpRow<Processing_Prod_Entity_Row>();
					if (prodEntityRow != null)
						ProductionData.ProcessingProdEntityTable.Remove(prodEntityRow);
				}

			var emptySrcRows = ProductionData.ProcessingSrcTable.SelectDataRows("PSS_QTY = 0");
			if (emptySrcRows != null)
				foreach (var emptySrcRow in emptySrcRows)
				{
					ProductionModified = true;
					var srcRow = emptySrcRow.ToSpRow<Processing_Src_Row>();
					if (srcRow != null)
						ProductionData.ProcessingSrcTable.Remove(srcRow);
				}

			#endregion

			/* Delete un-check production */
			for (int iRProd = ProductionData.ProductionEntityTable.Count - 1; iRProd >= 0; iRProd--)
			{
				// The loop runs backwards so removals do not shift the indexes still to be
				// visited.
				var productionRow = ProductionData.ProductionEntityTable[iRProd];
				if (productionRow.Check == false)
				{
					ProductionModified = true;
					ProductionData.ProductionEntityTable.Remove(productionRow);
				}
			}

			// Flags are cleared only after every pass that selects on them; rows holding 2 keep
			// that value.
			foreach (var row in ProductionData.ProductionEntityTable.SelectDataRows($@"PDE_BOO_NEED_CHECK = {1}"))
				row["PDE_BOO_NEED_CHECK"] = 0;

			if (ProductionModified == false)
			{
				// When nothing was removed, any processing row added during this run still counts
				// as a change; DataViewRowState.Added selects only those rows.
				ProductionModified = (
					ProductionData.ProcessingTable.SelectDataRows("", "", DataViewRowState.Added).Length > 0);
			}

			#region Correct Packing packings

			// Bundle packets are checked before the fabdet processing pass runs on the same
			// production data.
			ProductionData.CheckBundlePacket();
			var pproc = new ProcessProcessingFabdet();
			pproc.ProcessProductionData = processProductionManager.ProcessProductionData;
			pproc.CanRedo = this.CanRedo;
			pproc.Run();
			// On NeedRestart the whole method runs again from the start and this call returns,
			// skipping the steps below.
			if (pproc.NeedRestart)
			{
				CheckAndRecallProduction();
				return;
			}

			needRedo = pproc.NeedRedoControl;
			if (needRedo == false)
			{
				var emc = new Jalvavel.Processes.Plm.Feedback.DecreaseProcessingList();
				foreach (var processing in ProductionData.ProcessingTable)
				{
					if (processing.PCS_EXP.ToInt32(0) == 0) continue;
					if (processing.PCS_QTY.ToInt32(0) <= 0) continue; //Non suppression des tâches planifiées
					// Only modified rows have an Original version to compare, so added and
					// unchanged rows are skipped.
					if (processing.DataRow.RowState != DataRowState.Modified) continue; //On ne s'occupe que des enregistrements modifiés 
					// A decrease is recorded when the original quantity is larger, e.g. original
					// 10 and current 7 add a decrease of 3.
					if (processing.DataRow["PCS_QTY", DataRowVersion.Original].ToInt32(0) > processing.PCS_QTY.ToInt32(0))
					{ emc.Add(new DecreaseProcessing(processing.PCS_ID.ToInt32(0), processing.DataRow["PCS_QTY", DataRowVersion.Original].ToInt32(0) - processing.PCS_QTY.ToInt32(0))); }
				}
				// Fabdet monitor links and rows are deleted before the two managers reload and
				// rebuild them.
				ProductionData.LinkFabdetMonitorTable.Delete(false);
				ProductionData.FabdetMonitorTable.Delete(false);

				// The managers are built with true and false; for each exported processing with
				// PCS_WS_TYP 0 the first monitors the processing and the second monitors each of
				// its ProcessingMonitor rows.
				var fmManager = new Jalvavel.Processes.Plm.Feedback.FabdetMonitorManager(ProductionData, true);
				fmManager.Load();
				var fmManagerEnd = new Jalvavel.Processes.Plm.Feedback.FabdetMonitorManager(ProductionData, false);
				fmManagerEnd.Load();
				foreach (var fab in ProductionData.ProcessingTable)
				{
					if (fab.PCS_EXP.ToBoolean(false) == false) continue;
					if (fab.PCS_WS_TYP.ToInt32(0) != 0) continue;
					fmManager.MonitorProcessing(fab);
					if (ProductionData.ProcessingMonitor != null)
						foreach (var pm in ProductionData.ProcessingMonitor.Select($"PCS_ID={fab.PCS_ID}"))
							fmManagerEnd.MonitorProcessing(pm, -1, -1, -1);
				}
			}
			#endregion
		}
	}
}
