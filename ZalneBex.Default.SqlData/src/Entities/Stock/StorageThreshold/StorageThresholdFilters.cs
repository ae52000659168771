/*
 * Extends a SQL WHERE string with one condition for each positive filter id and adds the matching
 * named parameter to the list, so callers must use both on the same command. The conditions name
 * the StockArticle, StockStorage and StockStorageArticle tables, which the query must supply.
 */
using System.Collections.Generic;
using System.Data.Common;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using ZalneBex.Default.SqlData.Entities.Stock.StockArticle;

namespace ZalneBex.Default.SqlData.Entities.Stock.StorageThreshold;

public static class StorageThresholdFilters
{
	public static void AddToWhereClause(this StorageThresholdFilter filter, ref string where, List<DbParameter> parameters)
	{
		// A null id makes this lifted comparison false, so the Value read below runs only for a
		// positive id, and zero or negative ids add nothing.
		if (filter.CompanyId > 0)
		{
			StockArticleFilters.AddToWhereClause(ref where, "StockArticle.CompanyId = @CompanyIdParameter");
			// This name must match the placeholder in the condition text above.
			parameters.Add(filter.CompanyId.Value.GetDbParameter("@CompanyIdParameter"));
		}
		if (filter.StockArticleId > 0)
		{
			StockArticleFilters.AddToWhereClause(ref where, "StockStorage.StockArticleId = @StockArticleIdParameter");
			parameters.Add(filter.StockArticleId.Value.GetDbParameter("@StockArticleIdParameter"));
		}
		if (filter.StorageId > 0)
		{
			StockArticleFilters.AddToWhereClause(ref where, "StockStorage.StockStorageId = @StockStorageIdParameter");
			parameters.Add(filter.StorageId.Value.GetDbParameter("@StockStorageIdParameter"));
		}
		if (filter.LocationId > 0)
		{
			StockArticleFilters.AddToWhereClause(ref where, "StockStorageArticle.LocationId = @LocationParameter");
			parameters.Add(filter.LocationId.Value.GetDbParameter("@LocationParameter"));
		}
	}
}
