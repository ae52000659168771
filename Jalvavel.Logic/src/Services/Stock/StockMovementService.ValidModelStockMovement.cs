/*
 * Validates and prepares stock movements. ValidModelStockMovement checks every non-output movement
 * against the maximum length of its storage and raises a business error on the first violation.
 * FilterStockMovementForStockLevel and AddStockMovementToControlList fill a shared
 * DeleteStockMovementsContext. Each new movement is registered for deletion, a reversed clone is
 * added to the control list, and one input per article, company and date-time is kept in the
 * booking list.
 */
#region Usings

using ValvoNia;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Feedback;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Feedback;
using Jalvavel.Logic.Repositories.Nesting;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Analysis;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using Jalvavel.Logic.Services.Stock;
using ZalneBex;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Feedback;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.Stock;
using ZalneBex.Feedback;
using ZalneBex.Stock;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Serialization;
using System.Net.Http;
#endregion

#pragma warning disable 0618

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class StockMovementService : ServiceBase, IStockMovementService
    {

        #region Private Methods

        /// <summary>
        /// Storages are loaded once from inputStorageIds, so every non-output movement's StorageId
        /// must be among them; when hasInput is false nothing is checked.
        /// </summary>
        private void ValidModelStockMovement(ref StockMovementSaveGlobal stockMovementSaveGlobal, ref StockMovementSaveVars stockMovementVars)
        {
            if (stockMovementVars.hasInput)
            {
                var storages = baseInfoService.Value.GetStorageByIdsAsDictionary(stockMovementVars.inputStorageIds);

                foreach (var stockMovement in stockMovementSaveGlobal.stockMovements)
                {
                    // Any type other than Output is validated, not only Input.
                    if (stockMovement.MvtType != StockMovementType.Output)
                    {
                        // A storage that is not found raises a Server-category error rather than a
                        // Stock one.
                        if (storages.TryGetValue(stockMovement.StorageId, out var storage))
                        {
                            // A MaxLength of zero or less means no limit. For example, with
                            // MaxLength 6000, a Length of 6200 throws, while exactly 6000 passes
                            // because the comparison is strict. Width is checked against the same
                            // MaxLength.
                            if (storage.MaxLength > 0 && stockMovement.Length > storage.MaxLength)
                                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.Stock, String.Format(ts("LengthGreaterStorage"), stockMovement.Length, storage.MaxLength));
                            else if (storage.MaxLength > 0 && stockMovement.Width > storage.MaxLength)
                                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.Stock, String.Format(ts("WidthGreaterThanLenght"), stockMovement.Width, storage.MaxLength));
                        }
                        else 
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.Server, String.Format(ts("StorageInexist"), ts("Storage"), stockMovement.StorageId));
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only the first time an Id is seen. A repeated Id returns false and leaves
        /// the context unchanged, so callers can use it as a distinct filter.
        /// </summary>
        private static bool FilterStockMovementForStockLevel(Objects.Stock.IStockMovement stockMovement, ref DeleteStockMovementsContext inventoryControlStockMovements)
        {
            if (!inventoryControlStockMovements.stockMovementToDeleteList.ContainsKey(stockMovement.Id))
            {
                inventoryControlStockMovements.stockMovementToDeleteList.Add(stockMovement.Id, stockMovement);
                AddStockMovementToControlList(stockMovement, ref inventoryControlStockMovements);

                // At most one input per article, company and exact MvtDateTime enters the booking
                // list, found by a linear scan on each call.
                if (stockMovement.MvtType == StockMovementType.Input && inventoryControlStockMovements.stockMovementToControlBookingList.FirstOrDefault(b => b.StockArticleId == stockMovement.StockArticleId && b.CompanyId == stockMovement.CompanyId && b.MvtDateTime == stockMovement.MvtDateTime) == null)
                    inventoryControlStockMovements.stockMovementToControlBookingList.Add(stockMovement);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Stores a clone under the original Id so the caller's movement stays unchanged; an Id
        /// already present is skipped.
        /// </summary>
        private static void AddStockMovementToControlList(Objects.Stock.IStockMovement stockMovement, ref DeleteStockMovementsContext inventoryControlStockMovements)
        {
            if (!inventoryControlStockMovements.stockMovementToControlList.ContainsKey(stockMovement.Id))
            {
                var stockMovementOutput = (Objects.Stock.IStockMovement)stockMovement.Clone();
                // Input becomes Output and every other type becomes Input, giving the movement
                // that reverses the original.
                stockMovementOutput.MvtType = (stockMovementOutput.MvtType == StockMovementType.Input ? StockMovementType.Output : StockMovementType.Input);

                inventoryControlStockMovements.stockMovementToControlList.Add(stockMovement.Id, stockMovementOutput as StockMovement);
            }
        }

        #endregion
    }
}
