/*
 * Holds the query for one painting by id. The id goes to BaseGetByIdQueryDto, and two optional
 * expansion settings are bound from the query string.
 */
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Paintings.Dto;
using System.ComponentModel;

namespace NormeLin.HttpServices.Paintings.Endpoints.GetById;

/// <summary>
/// Each property takes the value of its positional parameter and adds a setter and a query key, so
/// binding can replace it.
/// </summary>
public sealed record GetPaintingByIdQueryDto(int Id, PaintingExpandLinksDto? PaintingExpandLinks, PaintingToolingExpandLinksDto? PaintingToolingExpandLinks) : BaseGetByIdQueryDto<PaintingDto>(Id)
{
    ///<inheritdoc cref="PaintingExpandLinks"/>
    [FromQuery(Name = "paintingExpandLinks")]
    [Description("Indicates how to expand each painting")]
    public PaintingExpandLinksDto? PaintingExpandLinks { get; set; } = PaintingExpandLinks;

    ///<inheritdoc cref="PaintingToolingExpandLinks"/>
    [FromQuery(Name = "paintingToolingExpandLinks")]
    [Description("Indicates how to expand each paintingTooling")]
    public PaintingToolingExpandLinksDto? PaintingToolingExpandLinks { get; set; } = PaintingToolingExpandLinks;

    /// <summary>
    /// Starts with id 0 and both expansions null.
    /// </summary>
    public GetPaintingByIdQueryDto() : this(0, null, null) { }
}
