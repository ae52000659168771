using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Paintings.Dto;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace NormeLin.HttpServices.Paintings.Endpoints.GetAll;

/// <summary>
/// Dto to get all Paintings
/// </summary>
public sealed record GetAllPaintingQueryDto(PaintingExpandLinksDto? ExpandLinks, PaintingToolingExpandLinksDto? PaintingToolingExpandLinks) : IGetItemsQuery<PaintingDto>
{
    /// <summary>
    /// Indicates how to expand each painting
    /// </summary>
    [FromQuery(Name = "expandLinks")]
    [Description("Indicates how to expand each painting")]
    public PaintingExpandLinksDto? ExpandLinks { get; set; } = ExpandLinks;

    /// <summary>
    /// Indicates how to expand each paintingTooling
    /// </summary>
    [FromQuery(Name = "paintingToolingExpandLinks")]
    [Description("Indicates how to expand each paintingTooling")]
    public PaintingToolingExpandLinksDto? PaintingToolingExpandLinks { get; set; } = PaintingToolingExpandLinks;

    /// <summary>
    /// Both expand options default to null, so all paintings are fetched without requested
    /// expansion unless the query string sets expandLinks or paintingToolingExpandLinks. The
    /// painting option binds from expandLinks here, unlike paintingExpandLinks on the by-id
    /// queries.
    /// </summary>
    public GetAllPaintingQueryDto() : this(null, null) { }
}
