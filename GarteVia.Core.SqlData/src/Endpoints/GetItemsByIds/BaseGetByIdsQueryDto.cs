/*
 * Base query record for fetching several records by ID, with the ID list bound from the request
 * body and marked required.
 */
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;

namespace GarteVia.Core.SqlData.Endpoints.GetItemsByIds;

#pragma warning disable CS1591
public abstract record BaseGetByIdsQueryDto<TResponseDto>(IEnumerable<int> Ids) : IGetItemsByIdsQuery<TResponseDto> where TResponseDto : class
{
    /// <summary>
    /// The parameterless constructor sets Ids to a list holding one 0, so a default-built query is
    /// never empty.
    /// </summary>
    public BaseGetByIdsQueryDto() : this(new List<int>{0})
    {
    }
    
    /// <summary>
    ///     ID List.
    /// </summary>
    [Description("ID List.")]
    [Required]
    [FromBody]
    public IEnumerable<int> Ids { get; set; } = Ids;
}
