using System.ComponentModel;
using System.Collections.Generic;

namespace GarteVia.Core.SqlData.Dto;

/// <summary>
/// Response for query of data with key/value (number as key)
/// </summary>
/// <typeparam name="TData">The type of returned property</typeparam>
/// <param name="Data">The dictionary of key/value</param>
public sealed record class DescriptionDataResponseDto<TData>(
    [property: Description("Dictionary of key/value (ID, Data)")]
    IDictionary<int, TData> Data)
{ public DescriptionDataResponseDto() : this(new Dictionary<int, TData>()) { } }
