using System.ComponentModel;

namespace Jalvavel.Stock.HttpServices.StockArticles.Dto;

/// <summary>
///     Dto with the stock article additional properties.
/// </summary>
[Flags]
public enum StockArticleAdditionalPropertiesDto
{
  /// <summary>
  ///     No additional properties.
  /// </summary>
  [Description("No additional properties.")]
  None = 0,

  /// <summary>
  ///     Profile name.
  /// </summary>
  [Description("Profile name.")]
  ProfileName = 1,

  /// <summary>
  ///     Is the profile a plate.
  /// </summary>
  [Description("Is the profile a plate.")]
  ProfileIsPlate = 2,

  /// <summary>
  ///     Material name.
  /// </summary>
  [Description("Material name.")]
  MaterialName = 4,

  /// <summary>
  ///     Treatment name.
  /// </summary>
  [Description("Treatment name.")]
  TreatmentName = 8,

  /// <summary>
  ///     Painting name.
  /// </summary>
  [Description("Painting name.")]
  PaintingName = 16,

  /// <summary>
  ///     Product name.
  /// </summary>
  [Description("Product name.")]
  ProductName = 32,

  /// <summary>
  ///     Id of the functional family of the product.
  /// </summary>
  [Description("Id of the functional family of the product.")]
  ProductFunctionalFamilyId = 64,

  /// <summary>
  ///     Name of the functional family of the product.
  /// </summary>
  [Description("Name of the functional family of the product.")]
  ProductFunctionalFamilyName = 128,

  /// <summary>
  ///     Valuation unit name.
  /// </summary>
  [Description("Product name.")]
  ValuationUnitName = 256,

  /// <summary>
  ///     Has threshold.
  /// </summary>
  [Description("Has threshold.")]
  HasThresholds = 512,

  /// <summary>
  ///     All additional properties.
  /// </summary>
  [Description("All additional properties.")]
  All = ProfileName | ProfileIsPlate | MaterialName | TreatmentName | PaintingName | ProductName | ProductFunctionalFamilyId | ProductFunctionalFamilyName |
        ValuationUnitName | HasThresholds
}
