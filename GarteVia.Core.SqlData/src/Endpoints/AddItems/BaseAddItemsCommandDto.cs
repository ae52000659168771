/*
 * Carries the required list of data to add as a MediatR command whose response lists TResponseDto
 * items; concrete command records derive from it.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;

namespace GarteVia.Core.SqlData.Endpoints.AddItems;

/// <summary>
/// Command DTO for adding items
/// </summary>
/// <param name="List">Data to add</param>
public abstract record BaseAddItemsCommandDto<
    TResponseDto,
    TDataDto
    >

    ([property: Description("Data to add")][property: Required] IEnumerable<TDataDto> List) : ICommand<ItemsResponseDto<TResponseDto>>, IAddItemsCommand<TResponseDto, TDataDto>
    where TResponseDto : class
    where TDataDto : class, new()
{
    /// <summary>
    /// Starts with an empty list, which lets derived records meet the new() constraint on
    /// AddItemsEndpoint.
    /// </summary>
    public BaseAddItemsCommandDto() : this(new List<TDataDto>()) { }
}
