/*
 * Holds the query for several paintings by id. The id collection goes to BaseGetByIdsQueryDto, and
 * two optional expansion settings, one for paintings and one for their toolings, are bound from
 * the query string.
 */
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices.Paintings.Dto;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace NormeLin.HttpServices.Paintings.Endpoints.GetByIds
{
    /// <summary>
    /// Ids is passed to the base as given; this record does not check it for null, empty or
    /// duplicate ids.
    /// </summary>
    public sealed record GetPaintingByIdsQueryDto(IEnumerable<int> Ids, PaintingExpandLinksDto? PaintingExpandLinks, PaintingToolingExpandLinksDto? PaintingToolingExpandLinks) : BaseGetByIdsQueryDto<PaintingDto>(Ids)
    {
        ///<inheritdoc cref="PaintingExpandLinks"/>
        [FromQuery(Name = "paintingExpandLinks")]
        [Description("indicates how to expand each painting")]
        public PaintingExpandLinksDto? PaintingExpandLinks { get; set; } = PaintingExpandLinks;

        ///<inheritdoc cref="PaintingToolingExpandLinks"/>
        [FromQuery(Name = "paintingToolingExpandLinks")]        
        [Description("indicates how to expand each painting tooling")]
        public PaintingToolingExpandLinksDto? PaintingToolingExpandLinks { get; set; } = PaintingToolingExpandLinks;

        /// <summary>
        /// Seeds Ids with a single 0 rather than an empty list, and leaves both expansions null.
        /// </summary>
        public GetPaintingByIdsQueryDto() : this(new List<int> { 0 }, null, null) { }
    }
}
