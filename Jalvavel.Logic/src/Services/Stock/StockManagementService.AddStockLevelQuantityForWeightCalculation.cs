/*
 * Converts one stock level's quantities into weight and adds them onto a running total held in a
 * second stock level, so repeated calls accumulate. It finds a unitary weight among the supplied
 * article weights, lets a plate offcut's own positive weight override it, then multiplies every
 * quantity by that single factor.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Repositories.Stock;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class StockManagementService : ServiceBase, IStockManagementService
    {
        internal static void AddStockLevelQuantityForWeightCalculation(IStockLevelDto stockLevelToCompute, IStockLevelDto summedStockLevel, List<IStockArticleWeightDto> stockArticleWeights)
        {
            var stockArticleWeight = StockArticleWeightMapper.ToDto.GetStockArticleWeightDto(stockArticleWeights, stockLevelToCompute);
            // When no matching article weight is found, the factor is 0 and this stock level adds
            // nothing to the totals.
            var purchReqWeight = stockArticleWeight?.UnitaryWeight ?? 0d;

            if (stockLevelToCompute.PlateOffcut != null && stockLevelToCompute.PlateOffcut.Weight > 0)
            {
                // A zero or negative offcut weight keeps the article weight.
                purchReqWeight = (double)stockLevelToCompute.PlateOffcut.Weight;
            }


            // Example: StockQuantity 3 with weight 2.5 adds 7.5 to the summed StockQuantity.
            summedStockLevel.StockQuantity += (double)stockLevelToCompute.StockQuantity * purchReqWeight;
            summedStockLevel.AvailableQuantity += (double)stockLevelToCompute.AvailableQuantity * purchReqWeight;
            summedStockLevel.OptionQuantity += (double)stockLevelToCompute.OptionQuantity * purchReqWeight;
            summedStockLevel.BookedQuantity += (double)stockLevelToCompute.BookedQuantity * purchReqWeight;
            // Missing purchase-request and ordered quantities count as 0.
            summedStockLevel.PurchReqQuantity += stockLevelToCompute.PurchReqQuantity.GetValueOrDefault() * purchReqWeight;
            summedStockLevel.OrderedQuantity += stockLevelToCompute.OrderedQuantity.GetValueOrDefault() * purchReqWeight;
        }
    }
}
