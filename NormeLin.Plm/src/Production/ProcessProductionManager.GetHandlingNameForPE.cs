#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm;
using ValvoNia.Cad;
using ValvoNia.Cn;
using ValvoNia.Services;
using ValvoNia.Services.Cad;
using NormeLin.Base;
using NormeLin.Base.Supplier;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using Jalvavel.Logic.Objects;
using ZalneBex.Enums;

#endregion
namespace NormeLin.Plm.Production
{
	/// <summary>
	/// Manager des process de production par type de productionEntity
	/// </summary>
	public partial class ProcessProductionManager
	{
        public string GetHandlingNameForPE(Production_Entity_Row originalPeBar, Production_Entity_Row productionEntityRow, int peIndex)
        {
            if (originalPeBar == null)
            {
                throw new ArgumentNullException("originalPeBar");
            }

            if (productionEntityRow == null)
            {
                throw new ArgumentNullException("productionEntityRow");
            }

            // The original element must be a bar; an unreadable PDE_TYP defaults to Assembly and
            // is rejected here.
            if (originalPeBar.PDE_TYP.ToEnumType(ProductionEntityType.Assembly) != ProductionEntityType.Bar)
            {
                throw new InvalidOperationException("Seul les éléments de coupe sont acceptés comme element d'origine");
            }

            ProductionEntityType type = productionEntityRow.PDE_TYP.ToEnumType(ProductionEntityType.Assembly);
            switch (type)
            {
                case ProductionEntityType.Part:
                    // Only the first nest bar row sharing the bar's PDE_KEY_1 is used; none found
                    // throws.
                    var nestbarRows = processProductionData.NestbarTable.Select($"PDE_KEY_1 = {originalPeBar.PDE_KEY_1}");
                    if (nestbarRows.Length == 0)
                    {
                        throw new InvalidOperationException();
                    }

                    var nestbarRow = nestbarRows[0];
                    var nestingRow = processProductionData.NestingTable.FindById(nestbarRow.NES_ID.ToInt32());
                    if (nestingRow == null)
                    {
                        throw new InvalidOperationException();
                    }

                    var nestBon = GetHandlingNestBon(nestingRow.NES_BON.ToString());
                    var nestBar = GetHandlingBarNumber(nestbarRow.BAR_IDT.ToInt32());
                    var peIndexName = $"/Pe{peIndex}";
                    // The name joins the nesting bon, the bar number and "/Pe" plus the index,
                    // e.g. peIndex 3 ends with "/Pe3".
                    return $"{nestBon}{nestBar}{peIndexName}";
                case ProductionEntityType.Bar:
                    // For a bar both rows must be the same entity, so peIndex is not used in this
                    // case.
                    if (originalPeBar.PDE_ID.ToInt32() != productionEntityRow.PDE_ID.ToInt32())
                    {
                        throw new InvalidOperationException("Sur les barres, le PDE_ID des deux éléments doit être identique");
                    }

                    nestbarRows = processProductionData.NestbarTable.Select($"PDE_KEY_1 = {productionEntityRow.PDE_KEY_1}");
                    if (nestbarRows.Length == 0)
                    {
                        throw new InvalidOperationException();
                    }

                    return GetHandlingNameForPE(nestbarRows[0]);

                default:
                    throw new Exception("Monsieur, que le tableau");
            }
        }

		/// <summary>
		/// Donne les ProcessingTolling du processing sélectionné
		/// </summary>
		/// <param name="pcsId">Processing sélectionné</param>
		/// <param name="onlyAct">Uniquement les actifs</param>
		/// <returns>Collection des ProcessingToolling</returns>
		public IEnumerable<Processing_Tooling_Row> GetProcessingToolings4Processing(int pcsId, bool onlyAct = false)
		{
			// A row is kept when it is active, or when its PCT_ACT equals onlyAct; with onlyAct
			// false inactive rows are returned too, with true only active ones.
			return ProcessProductionData.ProcessingToolingTable.AsEnumerable()
			                            .Where(p => p.PCS_ID.ToInt32(0) == pcsId && (p.PCT_ACT.ToBoolean() || (p.PCT_ACT.ToBoolean() == onlyAct)));
		}

		/// <summary>
		/// Check si les entités sel ectionnées changent de type d'entité
		/// </summary>
		/// <param name="bradavanProductionEntity">Collection d'entité de production</param>
		/// <param name="wsIdSrc">Ws source</param>
		/// <param name="wsIdDest">Ws de destination</param>
		/// <returns>Oui|Non</returns>
		public bool NeedChangeWayEntity(List<ProductionEntity> bradavanProductionEntity, int wsIdSrc, int wsIdDest)
		{
			// Starts false so an empty list returns false; the result is true only when every
			// entity needs a change of way, and the loop stops at the first one that does not.
			bool retour = false;
			for (int i = 0; i < bradavanProductionEntity.Count; i++)
			{
				retour = true;
				if (!bradavanProductionEntity[i].NeedChangeWay(wsIdSrc, wsIdDest))
				{
					retour = false;
					break;
				}
			}

			return retour;
		}

		/// <summary>
		/// Déplace la ProductionEntity depuis une source vers une destination
		/// </summary>
		/// <param name="productionEntityType">Type de l'entity</param>
		/// <param name="key">Index de type de l'entity</param>
		/// <param name="wsIdSrc">Ws Id source</param>
		/// <param name="wsIdDest">WsI dDestination</param>
		/// <param name="qty">Quantity</param>
		/// <param name="reinit">Réinitialise tout</param>
		public void MoveProductionEntity(ProductionEntityType productionEntityType, int key, int wsIdSrc, int wsIdDest, int qty, bool reinit)
		{
			// The row lookup is dereferenced directly, so a missing row fails here; only a null
			// ProductionEntity on a found row is skipped.
			ProductionEntity productionEntity = processProductionData.ProductionEntityTable.GetProductionEntityRow(productionEntityType, key).ProductionEntity;
			if (productionEntity != null)
			{
				MoveProductionEntity(productionEntity, wsIdSrc, wsIdDest, qty, reinit);
			}
		}

		/// <summary>
		/// Déplace la ProductionEntity depuis une source vers une destination
		/// </summary>
		/// <param name="productionEntity">Entité à déplacer</param>
		/// <param name="wsIdSrc">Ws Id source</param>
		/// <param name="wsIdDest">Ws Id destination</param>
		/// <param name="qty">Quantity</param>
		/// <param name="reinit">Réinitialise tout</param>
		public void MoveProductionEntity(ProductionEntity productionEntity, int wsIdSrc, int wsIdDest, int qty, bool reinit)
		{
			// Shortcut for a real move, not a possible-quantity computation.
			MoveProductionEntity(productionEntity, wsIdSrc, wsIdDest, qty, reinit, false);
		}

		/// <summary>
		/// Déplace la ProductionEntity depuis une source vers une destination
		/// </summary>
		/// <param name="productionEntity">Entité à déplacer</param>
		/// <param name="wsIdSrc">Ws Id source</param>
		/// <param name="wsIdDest">Ws Id destination</param>
		/// <param name="qty">Quantity</param>
		/// <param name="reinit">Réinitialise tout</param>
		/// <param name="possibleQuantity">Uniquement les informations pour définir la quantité possible</param>
		public void MoveProductionEntity(ProductionEntity productionEntity, int wsIdSrc, int wsIdDest, int qty, bool reinit,bool possibleQuantity)
		{
			// bradavanWay is computed before the subcontracting branch so every path below forwards the
			// same routing; with reinit or possibleQuantity the current way is kept instead of
			// recomputing a way to the source ws.
			List<WayQuantity> bradavanWay;
			if (possibleQuantity)
			{
				bradavanWay = productionEntity.GetActuallyWay();
			}
			else if (reinit == false)
			{
				var dtCurrent = productionEntity.GetDataTableOnWsIdSrc(wsIdSrc);
				bradavanWay = productionEntity.GetWayToWs(dtCurrent, wsIdSrc, true, reinit, false);
			}
			else
			{
				bradavanWay = productionEntity.GetActuallyWay();
			}

			
			// Subcontracting handling only runs when the parameter is on and at least one supplier
			// row is loaded; otherwise the move goes straight to the full overload.
			if (Param.SubContracting && processProductionData.SupplierTable.Count > 0)
			{
				int wsIdSrcTmp = wsIdSrc;
				Ws_Row wsIdDestRow = processProductionData.WsTable.FindPrimaryKey(wsIdDest); 
				Ws_Row wsSrc = processProductionData.WsTable.FindPrimaryKey(wsIdSrcTmp);
				var bar = productionEntity as ProductionEntity_Bar;
				
				// In possible-quantity mode the move is only computed, so tool adjustments for
				// subcontracting are skipped.
				if (possibleQuantity)
				{
					//Déplacement possible
					MoveProductionEntity(productionEntity, wsIdSrc, wsIdDest, qty, reinit, bradavanWay, new List<int>(), null,
						null,possibleQuantity);
					return;
				}
				else if (bar != null)
				{
					// A negative source ws means the bar has no explicit origin, so the source is
					// taken from its attached nest bar, or else from the first ws of the first way
					// entry, which requires bradavanWay to be non-empty.
					if (wsIdSrc < 0)
					{
						//On prend le ws par la barre de coupe
						var nestbar = bar.GetRowAttached() as NestBar_Row;
						if(nestbar != null)
						{
							wsIdSrcTmp = nestbar.WS_ID.ToInt32();
						}
						else
						{
							//Récupère le ws_id source de la production
							wsIdSrcTmp = bradavanWay[0].BradavanInt[0];
						}

						wsSrc = processProductionData.WsTable.FindPrimaryKey(wsIdSrcTmp);
					}

					//Passage par la sous-traitance
					if (wsSrc.WS_CON.ToInt32() != wsIdDestRow.WS_CON.ToInt32())
					{
						//A partir du processing pour obtenir le ws_id de la sous-traitance
						var processingSoustraitance = processProductionData.ProcessingTable.SelectDataRows($"PDE_ID = {productionEntity.PDE_ID} and WS_ID = {wsSrc.WS_ID}");
						if (processingSoustraitance.Length > 0)
						{
							Processing_Tooling_Row toolingSubContracting = null;
							// Cutting tool types are tried in the order of BradavanToolingCut and the
							// first match wins; only if none matches is any tooling of that
							// processing used.
							foreach (int typeToolToDel in processProductionData.BradavanToolingCut)
							{
								toolingSubContracting = processProductionData.ProcessingToolingTable.SelectFirst($"PCS_ID = {processingSoustraitance[0][Processing_Cst.PCS_ID]} and TOL_IDT_TYP = {typeToolToDel.ToString()}");
								if (toolingSubContracting != null)
								{
									break;
								}
							}

							if (toolingSubContracting == null)
							{
								toolingSubContracting = processProductionData.ProcessingToolingTable.SelectFirst($"PCS_ID = {processingSoustraitance[0][Processing_Cst.PCS_ID]}");
							}

							if (toolingSubContracting != null)
							{
								// When a subcontracting tool is found, the bar is not moved here:
								// the method removes the tool on the source ws and returns. If no
								// processing or tooling is found, the bar is moved as usual.
								RemoveToolingForProductionEntityOnWs(productionEntity, wsSrc.WS_ID.ToInt32(), toolingSubContracting.TOL_ID.ToInt32(), true);
								return;
							}
						}

						MoveProductionEntity(productionEntity, wsIdSrc, wsIdDest, qty, reinit, bradavanWay, new List<int>(), null,
							null, possibleQuantity);
						return;
					}
					else
					{
						MoveProductionEntity(productionEntity, wsIdSrc, wsIdDest, qty, reinit, bradavanWay, new List<int>(), null,
							null, possibleQuantity);
						return;
					}
				}
				else
				{
					// A reinit towards a ws whose WS_CON is 0 drops every subcontract tool of the
					// entity before the move.
					if (reinit && wsIdDestRow.WS_CON.ToInt32() == 0)
					{
						productionEntity.BradavanSubContractTool.Clear();
					}
					else if (wsSrc != null && wsIdDestRow.WS_CON.ToInt32() != wsSrc.WS_CON.ToInt32())
					{
						// A destination WS_CON of 0 with a different source WS_CON is a return
						// from subcontracting into the workshop.
						if (wsIdDestRow.WS_CON.ToInt32() == 0)
						{
							//On arrive au niveau WorkShop depuis la sous-traitance, il faut récupérer l'outil
							productionEntity.GetSubContractTooling();

							//A partir du processing pour obtenir le ws_id de la sous-traitance
							var processingSoustraitance = processProductionData.ProcessingTable.SelectDataRows($"PDE_ID = {productionEntity.PDE_ID} and WS_ID = {wsSrc.WS_ID}");
							if (processingSoustraitance.Length > 0)
							{
								Processing_Tooling_Row toolingSubContracting = null;
								foreach (int typeToolToDel in processProductionData.BradavanToolingCut)
								{
									toolingSubContracting = processProductionData.ProcessingToolingTable.SelectFirst($"PCS_ID = {processingSoustraitance[0][Processing_Cst.PCS_ID]} and TOL_IDT_TYP = {typeToolToDel.ToString()}");
									if (toolingSubContracting != null)
									{
										break;
									}
								}
								
								// Without a cutting tool match, every tooling of the
								// subcontracting processing is removed from the entity's
								// subcontract tool list.
								if (toolingSubContracting == null)
								{
									var toolingRows = processProductionData.ProcessingToolingTable.SelectDataRows($"PCS_ID = {processingSoustraitance[0][Processing_Cst.PCS_ID]}");
									foreach (DataRow row in toolingRows)
									{
										productionEntity.BradavanSubContractTool.Remove(row[Processing_Tooling_Cst.TOL_ID].ToInt32());
									}
								}
							}
						}
					}

					// Non-bar entities are always moved after the tool adjustments, whichever
					// branch ran above.
					MoveProductionEntity(productionEntity, wsIdSrc, wsIdDest, qty, reinit, bradavanWay, new List<int>(),
						null,
						null, possibleQuantity);
					return;
				}
			}
			else
			{
				MoveProductionEntity(productionEntity, wsIdSrc, wsIdDest, qty, reinit, bradavanWay, new List<int>(), null, null, possibleQuantity);
			}
		}

		/// <summary>
		/// Déplace la ProductionEntity sur le ws de destination
		/// </summary>
		/// <param name="productionEntity">ProductionEntity à déplacer</param>
		/// <param name="wsIdSrc">Ws source</param>
		/// <param name="wsIdDest">Ws de destination</param>
		/// <param name="qty">Quantité</param>
		/// <param name="reinit">Réinit</param>
		/// <param name="bradavanWay">Chemin pour y arriver</param>
		/// <param name="processingSrc">Processing source</param>
		public void MoveProductionEntity(ProductionEntity productionEntity, int wsIdSrc, int wsIdDest, int qty, bool reinit, List<WayQuantity> bradavanWay, Processing_Row processingSrc)
		{
			// Passes a fresh ws list and no extra processing so each call starts from an empty
			// visited set.
			MoveProductionEntity(productionEntity, wsIdSrc, wsIdDest, qty, reinit, bradavanWay, new List<int>(), processingSrc, null, false);
		}
	}
}
