using System.ComponentModel;

namespace Jalvavel.Stock.HttpServices.StorageThresholds.Dto;

/// <summary>
///     Additional properties of a <see cref="StorageThresholdDto" />
/// </summary>
[Flags]
public enum StorageThresholdAdditionalPropertiesDto
{
  /// <summary>
  ///     No additional properties.
  /// </summary>
  [Description("No additional properties.")]
  None = 0,

  /// <summary>
  ///     Stock article name.
  /// </summary>
  [Description("Stock article name.")]
  StockArticleName = 1,

  /// <summary>
  ///     Storage name.
  /// </summary>
  [Description("Storage name.")]
  StorageName = 2,

  /// <summary>
  ///     Location name.
  /// </summary>
  [Description("Location name.")]
  LocationName = 4,

  /// <summary>
  ///     True if the storage threshold length can be inputted.
  /// </summary>
  [Description("True if the storage threshold length can be inputted.")]
  CanInputLength = 8,

  /// <summary>
  ///     True if the location threshold length can be inputted.
  /// </summary>
  [Description("True if the location threshold length can be inputted.")]
  CanInputWidth = 16,

  /// <summary>
  ///     All additional properties.
  /// </summary>
  [Description("All additional properties.")]
  All = StockArticleName | StorageName | LocationName | CanInputLength | CanInputWidth
}
