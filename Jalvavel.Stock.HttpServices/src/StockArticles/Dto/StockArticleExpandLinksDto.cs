using System.ComponentModel;

namespace Jalvavel.Stock.HttpServices.StockArticles.Dto;

/// <summary>
///     Dto with the stock article expand links.
/// </summary>
[Flags]
public enum StockArticleExpandLinksDto
{
  /// <summary>
  ///     No expand.
  /// </summary>
  [Description("No expand.")]
  None = 0,

  /// <summary>
  ///     Expand Thresholds.
  /// </summary>
  [Description("Expand Thresholds.")]
  Thresholds = 1,

  /// <summary>
  ///     Expand All
  /// </summary>
  [Description("Expand All")]
  All = 3
}
