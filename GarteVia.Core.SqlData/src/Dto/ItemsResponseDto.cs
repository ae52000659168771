using System.ComponentModel;
using System.Collections.Generic;

namespace GarteVia.Core.SqlData.Dto;

/// <summary>
/// Query response DTO for multiple results
/// </summary>
/// <typeparam name="TDto">The included item type</typeparam>
/// <param name="Items">Returned list of item</param>
public sealed record class ItemsResponseDto<TDto>
    ([property: Description("Returned list of item")] IReadOnlyList<TDto> Items) { public ItemsResponseDto() : this(new List<TDto>()) { } }
