/*
 * Reads orders for the stock area. It loads OrderEntity rows by one id or by a set of ids through
 * the SqlRepository base. It also runs raw SQL over the vew_Order view to build per-day dashboard
 * card rows for one company and date range.
 */
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Common;
using ZalneBex.Default.Entities.Common.MaterialCode;
using ZalneBex.Default.Entities.Common.Supplier.Models;
using ZalneBex.Default.Entities.Material.Stock.Consumption;
using ZalneBex.Default.Entities.Material.Stock.StockIn;
using ZalneBex.Default.Entities.OrderManager.MaterialRequire;
using ZalneBex.Default.Entities.OrderManager.Order.Models;
using ZalneBex.Default.Entities.OrderManager.Order.OrderResults;
using ZalneBex.Default.Entities.Stock.Order;
using CurFlow = ZalneBex.Default.Entities.Production.ProductionQuotation.CurFlow;
using OrderType = ZalneBex.Default.Entities.Common.OrderType;

namespace ZalneBex.Default.SqlData.Entities.Stock.Order;

public class OrderRepository : SqlRepository<OrderEntity>, IOrderRepository
{
    public OrderRepository(IDbContext db) : base(db)
    {
    }

    /// <summary>
    /// Filters on Id through the base Get and passes tracked and the token on unchanged. When no
    /// row matches, the result is whatever that base call returns.
    /// </summary>
    public async Task<OrderEntity> Get(int id, bool tracked,CancellationToken cancellationToken)
    {
        var entity = await Get(tracked, x => x.Id == id, cancellationToken: cancellationToken);
        return entity;
    }

    /// <summary>
    /// Turns the base GetByIds query into a list, so the caller gets loaded rows rather than a
    /// deferred query. This overload takes no cancellation token.
    /// </summary>
    public async Task<IReadOnlyList<OrderEntity>> Get(IEnumerable<int> ids, bool tracked)
    {
        var entities = await GetByIds(ids, tracked).ToListAsync();

        return entities;
    }



    /// <summary>
    /// 获取订单
    /// </summary>
    public async Task<IReadOnlyList<ForDashBoardCards>> GetOrderForDashBoardCards(int companyId, DateTime startDate,
        DateTime endDate, CancellationToken cancellationToken)
    {
        // Keeps two order types for one company between the dates. CONVERT style 23 turns ToDate
        // into yyyy-mm-dd, so both window functions group by calendar day. For example, three
        // orders on one day each get a count of 3 and row numbers 1, 2 and 3 in CreationTime
        // order.
        const string sql = "SELECT [vew_Order].[ICode] AS [ICodeForStock] " +
            "\n" + ", [vew_Order].[TotalPrice] AS [TotalPriceForSales] " +
            "\n" + ", CONVERT(nvarchar, [vew_Order].[ToDate], 23) AS [YearMonthDay] " +
            "\n" + ", COUNT(*) OVER(partition by CONVERT(nvarchar, [vew_Order].[ToDate], 23)) AS [StockOutSumCntForMonth]" +
            "\n" + ", ROW_NUMBER() OVER(partition by CONVERT(nvarchar, [vew_Order].[ToDate], 23) ORDER BY [vew_Order].[CreationTime]) AS [StockOutCntForMonth]" +
            "\n" + "FROM [vew_Order]" +
            "\n" + "WHERE [vew_Order].[OrderTypeId] IN (22, 23)" +
            "\n" + "AND [vew_Order].[CompanyId] = @companyId" +
            "\n" + "AND @startDate <= [YearMonth]" +
            "\n" + "AND [YearMonth] <= @endDate" +
            "\n" + "ORDER BY [vew_Order].[CreationTime]";

        // These names must match the @ placeholders in the SQL text.
        var parameters = new List<DbParameter>
        {
            companyId.GetDbParameter("@companyId"),
            startDate.GetDbParameter("@startDate"),
            endDate.GetDbParameter("@endDate")
        };

        // The mapper binds result columns named earnForSales and icode onto the TotalPriceForSales
        // and ICodeForStock properties.
        var result = await GetQueryResult(sql, parameters, cancellationToken, mapper =>
        mapper.Property("earnForSales", c => c.TotalPriceForSales)
        .Property("icode", c => c.ICodeForStock));

        return result;
    }
}
