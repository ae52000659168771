using Jalvavel.Stock.HttpServices.StockArticles.Dto;
using Jalvavel.Stock.Lib.Enums;

namespace Jalvavel.Stock.HttpServices.StockArticles.Mappers
{
    /// <summary>
    /// Provides a mapper to convert types.
    /// </summary>
    public class StockArticleUsedTypeDtoMapper
        : DefaultEnumMapper<StockArticleUsedTypeDto, StockArticleUsedType>
    {
    }
}
