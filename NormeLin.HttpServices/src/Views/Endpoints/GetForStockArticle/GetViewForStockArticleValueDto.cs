using System.ComponentModel;

namespace NormeLin.HttpServices.Views.Endpoints.GetForStockArticle;

/// <summary>
/// Representation of a stock article view value
/// </summary>
public enum GetViewForStockArticleValueDto
{
    /// <summary>
    /// The profile name
    /// </summary>
    [Description("Profile name")]
    ProfileName,

    /// <summary>
    /// A value indicating whether the profile is a plate
    /// </summary>
    [Description("Indicates if the profile is a plate")]
    ProfileIsPlate,

    /// <summary>
    /// The material name
    /// </summary>
    [Description("Material name")]
    MaterialName,

    /// <summary>
    /// The treatment name
    /// </summary>
    [Description("Treatment name")]
    TreatmentName,

    /// <summary>
    /// The painting name
    /// </summary>
    [Description("Painting name")]
    PaintingName,

    /// <summary>
    /// The product name
    /// </summary>
    [Description("Product name")]
    ProductName,

    /// <summary>
    /// The product functional family identifier
    /// </summary>
    [Description("Product functional family identifier")]
    ProductFunctionalFamilyId,

    /// <summary>
    /// The product functional family name
    /// </summary>
    [Description("Product functional family name")]
    ProductFunctionalFamilyName,

    /// <summary>
    /// The valuation unit name
    /// </summary>
    [Description("Valuation unit name")]
    ValuationUnitName
}
