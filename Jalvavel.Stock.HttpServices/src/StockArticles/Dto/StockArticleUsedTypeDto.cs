using System.ComponentModel;

namespace Jalvavel.Stock.HttpServices.StockArticles.Dto;

/// <summary>
///     Stock article used types.
/// </summary>
public enum StockArticleUsedTypeDto
{
  /// <summary>
  ///     Unknown
  /// </summary>
  [Description("Unknown")]
  Unknown = 0,

  /// <summary>
  ///     Not used
  /// </summary>
  [Description("Not used")]
  NotUsed = 1,

  /// <summary>
  ///     Has movement with price
  /// </summary>
  [Description("Has movement with price")]
  HasMovementWithPrice = 2,

  /// <summary>
  ///     Used
  /// </summary>
  [Description("Used")]
  Used = 3
}
