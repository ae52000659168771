/*
 * Carries the query-string parameters of a stock article view request as a query message whose
 * handler answers with GetViewForStockArticleResponseDto. Seven optional ids narrow the result,
 * and seven flags ask for extra name fields. ASP.NET Core model binding fills each property from
 * the query key named in its FromQuery attribute, and the Description text documents that key.
 */
namespace NormeLin.HttpServices.Views.Endpoints.GetForStockArticle;

using GarteVia.Core.Messaging;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel;

/// <summary>
/// Each explicit property below takes the place of the positional property the compiler would
/// otherwise generate, which lets it carry binding attributes. Its get and set accessors let model
/// binding assign it after construction, and record equality still compares all fourteen values.
/// </summary>
public sealed record GetViewForStockArticleQueryDto(
  int? StockArticleId = null,
  int? ProfileId = null,
  int? MaterialId = null,
  int? TreatmentId = null,
  int? PaintingId = null,
  int? ProductId = null,
  int? PartId = null,
  bool WithProfile = false,
  bool WithMaterial = false,
  bool WithTreatment = false,
  bool WithPainting = false,
  bool WithProduct = false,
  bool WithFunctionalFamily = false,
  bool WithValuationUnit = false
) : IQuery<GetViewForStockArticleResponseDto>
{
  /// <summary>
  /// An omitted key keeps the constructor default of null. The initializer copies the positional
  /// argument, so code that builds the record directly gets the same value that binding would give.
  /// </summary>
  [FromQuery(Name = "stockArticleId"), Description("Stock article to get, null for all, other filters are ignored if stockArticleId is set.")]
  public int? StockArticleId { get; set; } = StockArticleId;

  [FromQuery(Name = "profileId"), Description("Profile id to filter stock articles, null for all, ignored if StockArticleId is set.")]
  public int? ProfileId { get; set; } = ProfileId;

  [FromQuery(Name = "materialId"), Description("Material id to filter stock articles, null for all, ignored if stockArticleId is set.")]
  public int? MaterialId { get; set; } = MaterialId;

  [FromQuery(Name = "treatmentId"), Description("Treatment id to filter stock articles, null for all, ignored if stockArticleId is set.")]
  public int? TreatmentId { get; set; } = TreatmentId;

  [FromQuery(Name = "paintingId"), Description("Painting id to filter stock articles, null for all, ignored if stockArticleId is set.")]
  public int? PaintingId { get; set; } = PaintingId;

  [FromQuery(Name = "productId"), Description("Product id to filter stock articles, null for all, ignored if stockArticleId is set.")]
  public int? ProductId { get; set; } = ProductId;

  [FromQuery(Name = "partId"), Description("Part id to filter stock articles, null for all, ignored if stockArticleId is set.")]
  public int? PartId { get; set; } = PartId;

  /// <summary>
  /// Every flag defaults to false when its key is absent, so a bare request asks for none of the
  /// extra fields.
  /// </summary>
  [FromQuery(Name = "withProfile"), Description("True to get ProfileName and ProfileIsPlate.")]
  public bool WithProfile { get; set; } = WithProfile;

  [FromQuery(Name = "withMaterial"), Description("True to get MaterialName.")]
  public bool WithMaterial { get; set; } = WithMaterial;

  [FromQuery(Name = "withTreatment"), Description("True to get TreatmentName.")]
  public bool WithTreatment { get; set; } = WithTreatment;

  [FromQuery(Name = "withPainting"), Description("True to get PaintingName.")]
  public bool WithPainting { get; set; } = WithPainting;

  [FromQuery(Name = "withProduct"), Description("True to get ProductName and ProductFunctionalFamilyId.")]
  public bool WithProduct { get; set; } = WithProduct;

  [FromQuery(Name = "withFunctionalFamily"), Description("True to get ProductFunctionalFamilyName.")]
  public bool WithFunctionalFamily { get; set; } = WithFunctionalFamily;

  [FromQuery(Name = "withValuationUnit"), Description("True to get ValuationUnitName.")]
  public bool WithValuationUnit { get; set; } = WithValuationUnit;
}
