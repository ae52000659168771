/*
 * Query that maps the requested profile ids, bound from the ProfileIds query key, to a
 * GetProfileIdForStockResponseDto.
 */
using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;

namespace NormeLin.HttpServices.Profiles.Endpoints.GetProfileIdForStock;

public sealed record GetProfileIdForStockQueryDto(
  [property: FromQuery(Name = "ProfileIds")]
  [property:Description("Profile category (used to filter).")]
  IEnumerable<int> ProfileIds) : IQuery<GetProfileIdForStockResponseDto>
{
  /// <summary>
  /// The parameterless constructor leaves ProfileIds null.
  /// </summary>
  public GetProfileIdForStockQueryDto() : this((IEnumerable<int>)null!) { }
}
