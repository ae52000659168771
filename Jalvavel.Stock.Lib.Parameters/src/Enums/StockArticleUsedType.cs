namespace Jalvavel.Stock.Lib.Enums;

/// <summary>
/// How far a stock article is used; mapped by member name to and from StockArticleUsedTypeEntity and
/// StockArticleUsedTypeDto.
/// </summary>
public enum StockArticleUsedType
{
    Unknown,
    NotUsed,
    HasMovementWithPrice,
    Used,
    UsedWithDimensions
}
