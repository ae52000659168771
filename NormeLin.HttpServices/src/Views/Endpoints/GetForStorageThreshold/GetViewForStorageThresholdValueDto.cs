using System.ComponentModel;

namespace NormeLin.HttpServices.Views.Endpoints.GetForStorageThreshold;

/// <summary>
/// Representation of a storage thresholds view value
/// </summary>
public enum GetViewForStorageThresholdValueDto
{
    /// <summary>
    /// The storage name
    /// </summary>
    [Description("Storage name")]
    StorageName,

    /// <summary>
    /// The location name
    /// </summary>
    [Description("Location name")]
    LocationName,

    /// <summary>
    /// A value indicating whether the profile of the stock article is a plate
    /// </summary>
    [Description("Indicates if the profile of the stock article is a plate")]
    StockArticleProfileIsPlate
}
