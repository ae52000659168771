/*
 * Pairs StockArticleUsedTypeEntity with StockArticleUsedType by inheriting the default enum mapper
 * without overrides.
 */
using Jalvavel.Stock.Lib.Enums;

namespace Jalvavel.Stock.Services.DataBase.StockArticles;

using ZalneBex.Default.Enums;

public class StockArticleUsedTypeEntityMapper : DefaultEnumMapper<StockArticleUsedTypeEntity, StockArticleUsedType>;
