/*
 * Moves production entities that share a nesting result with the one being sent, so that related
 * bundles and nest bars follow it to the same workstation. For a bundle, the code looks at the
 * bundle's nest bars that belong to a nesting of type Nesting. It finds the bars related to each
 * one and moves every other bundle that owns such a bar. For nest bars, each related bar that is
 * not already in the list is moved. Bars are related when they share a nesting (NES_ID) and a
 * BAR_GUID prefix, as computed by GetRelatedNestBarIds. After each move, UpdateNestdetStatus
 * adjusts the nesting detail rows of the moved entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NormeLin.Plm.Bundle;
using Jalvavel.Forms.Data.Plm;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Production;
using ValvoNia.Base.Enums;
using NormeLin.Plm.NestBar;
using System.Windows.Forms;
using Jalvavel.Processes.Plm.Production;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;

namespace Jalvavel.Forms.Plm.Production
{
    public sealed partial class FormSendToProductionManager
        : FormWorkflowBaseManager<FormSendToProduction>
    {
        #region Private Methods

        /// <summary>
        /// Moves other bundles from fromWsId to toWsIdArg, each with its whole PDE_QTY, when one of
        /// their bars is related to a bar of this bundle.
        /// </summary>
        private void MoveRelatedBundles(ProductionEntity_Bundle ProductionEntity_Bundle, int fromWsId, int toWsIdArg)
        {
            var _Bundle_Row = ProductionEntity_Bundle.RowAttached as NormeLin.Plm.Bundle.Bundle_Row;

            // This is a set, so a bundle reached through several related bars is collected once
            // and moved once.
            var BradavanBarResultToMove = new HashSet<int>();
            // These are the nest bar rows that the filter selects for this bundle's BDL_ID.
            var bradavanNestBar_Row = this.processProductionManager.ProcessProductionData.NestbarTable.Select(string.Format(aps.aicm(392376), _Bundle_Row.BDL_ID));
            foreach (var rowResult in bradavanNestBar_Row)
            {
                var nesting_Row = this.processProductionManager.ProcessProductionData.NestingTable.FindPrimaryKey(rowResult.NES_ID);
                var nest_Type = nesting_Row.NES_TYP.ToEnumType<NestingType>();
                // Bars from any other nesting type are skipped and never pull other bundles along.
                if (nest_Type != NestingType.Nesting)
                {
                    continue;
                }
                var bradavanRelatedResult = GetRelatedNestBarIds(rowResult);
                for (int i = 0; i < bradavanRelatedResult.Length; i++)
                {
                    var relatedResultRowId = bradavanRelatedResult[i];
                    var relatedResultRow = this.processProductionManager.ProcessProductionData.NestbarTable.FindPrimaryKey(relatedResultRowId);
                    // A related bar with no bundle, or in this same bundle, needs no move. For
                    // example, bundle 7 with a related bar in bundle 9 adds 9 to the set.
                    var sameBundle = relatedResultRow.BDL_ID.IsNullOrDbNull() || _Bundle_Row.BDL_ID.ToInt32(0) == relatedResultRow.BDL_ID.ToInt32(0);
                    if (sameBundle == false)
                    {
                        BradavanBarResultToMove.Add(relatedResultRow.BDL_ID.ToInt32(0));
                        continue;
                    }
                }
            }

            foreach (var bdlId in BradavanBarResultToMove)
            {
                var otherBundle = this.processProductionManager.ProcessProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bundle, bdlId);

                if (otherBundle?.ProductionEntity != null)
                {
                    this.processProductionManager.MoveProductionEntity(otherBundle.ProductionEntity, fromWsId, toWsIdArg, otherBundle.ProductionEntity.PDE_QTY.ToInt32(0), true);
                    // Detail statuses are compared against the destination workstation, not the
                    // source.
                    UpdateNestdetStatus(toWsIdArg, otherBundle.ProductionEntity);
                }
            }
        }

        /// <summary>
        /// Returns the BAR_IDs of other bars in the same NES_ID whose BAR_GUID starts with this
        /// bar's GUID text before the first separator. The bar itself is excluded by its BAR_ID.
        /// </summary>
        private static int[] GetRelatedNestBarIds(NestBar_Row NestBar_Row)
        {
            if (NestBar_Row is null)
            {
                throw new ArgumentNullException(aps.aicm(391969));
            }

            var retVal = new List<int>();
            var splitedGuid = string.Empty;
            if (!string.IsNullOrEmpty(NestBar_Row.BAR_GUID.ToString()))
            {
                splitedGuid = NestBar_Row.BAR_GUID.ToString().Substring(0, NestBar_Row.BAR_GUID.ToString().IndexOf(aps.aicm(391998)));
            }
            else
            {
                // An empty prefix makes StartsWith true for every GUID, so every other bar of the
                // nesting counts as related.
                splitedGuid = String.Empty;
            }

            foreach (var row in NestBar_Factory.GetByNesId(NestBar_Row.NES_ID.ToInt32(0), false, false))
            {
                if (row.BAR_ID.ToInt32(0) != NestBar_Row.BAR_ID.ToInt32(0))
                {
                    if (row.BAR_GUID.ToString().StartsWith(splitedGuid))
                    {
                        retVal.Add(row.BAR_ID.ToInt32(0));
                    }
                }
            }
            return retVal.ToArray();
        }


        /// <summary>
        /// Returns true once at least one related bar has been moved. Before each move, the related
        /// row takes BAR_NEED_RECALC and WS_ID from the source bar.
        /// </summary>
        private bool MoveRelatedNestBars(List<ProductionEntity> list, int fromWsId, int toWsIdArg)
        {
            bool setReferenceToFasgel = false;
            foreach (var productionEntity in list)
            {
                // Entities whose attached row is not a nest bar have no related bars and are
                // skipped.
                var _NestBar_Row = productionEntity.RowAttached as NormeLin.Plm.NestBar.NestBar_Row;
                if (_NestBar_Row is null)
                {
                    continue;
                }

                var relatedResults = GetRelatedNestBarIds(_NestBar_Row);
                for (int relatedNestBarIndex = 0; relatedNestBarIndex < relatedResults.Length; relatedNestBarIndex++)
                {
                    var relatedNestbarRowId = relatedResults[relatedNestBarIndex];
                    var relatedNestbarRow = this.processProductionManager.ProcessProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.NestBar, relatedNestbarRowId);

                    if (relatedNestbarRow?.ProductionEntity is null)
                    {
                        continue;
                    }

                    // Related bars that are already in the list are skipped, since the list itself
                    // holds them.
                    if (list.Contains(relatedNestbarRow.ProductionEntity))
                    {
                        continue;
                    }

                    var relatedNestbarManagerRow = relatedNestbarRow.ProductionEntity.RowAttached as NestBar_Row;
                    if (relatedNestbarManagerRow is null)
                    {
                        continue;
                    }

                    relatedNestbarManagerRow.BAR_NEED_RECALC = _NestBar_Row.BAR_NEED_RECALC.ToInt32(0);
                    relatedNestbarManagerRow.WS_ID = _NestBar_Row.WS_ID.ToInt32(0);

                    this.processProductionManager.MoveProductionEntity(relatedNestbarRow.ProductionEntity, fromWsId, toWsIdArg, relatedNestbarRow.ProductionEntity.PDE_QTY.ToInt32(0), true);
                    setReferenceToFasgel = true;

                    UpdateNestdetStatus(toWsIdArg, relatedNestbarRow.ProductionEntity);
                }
            }

            return setReferenceToFasgel;
        }

        /// <summary>
        /// Sets NED_STA to 1 on each detail row that is on another workstation than wsIdArg or has
        /// status 0. Rows already on wsIdArg with a nonzero status keep it, and a null or empty
        /// list changes nothing.
        /// </summary>
        private static void UpdateNestdetStatus(int wsIdArg, ProductionEntity RelatedNestBarProductionEntity)
        {
            var list = RelatedNestBarProductionEntity.BradavanPENestdetRow;
            if (list?.Count > 0)
            {
                foreach (var nestdetRow in RelatedNestBarProductionEntity.BradavanPENestdetRow)
                {
                    if ((nestdetRow.NestdetRow.WS_ID.ToInt32(0) != wsIdArg) || (nestdetRow.NestdetRow.NED_STA.ToInt32(0) == 0))
                    {
                        nestdetRow.NestdetRow.NED_STA = 1;
                    }
                }
            }
        }
        #endregion
    }
}
