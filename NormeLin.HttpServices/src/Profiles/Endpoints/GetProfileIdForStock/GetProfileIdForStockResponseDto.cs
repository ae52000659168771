/*
 * Response keyed by requested profile id, where each value is that profile's id in the stock unit
 * system; values are nullable.
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.Profiles.Endpoints.GetProfileIdForStock;

public sealed record GetProfileIdForStockResponseDto(
  [property:Description("A dictionary with the requested profile id as key, and the value is the profile id in the stock unit system (either the profile or it's equality).")]
  IReadOnlyDictionary<int, int?> ProfileIdDictionary) 
{
  /// <summary>
  /// The parameterless constructor leaves the dictionary null.
  /// </summary>
  public GetProfileIdForStockResponseDto() : this((IReadOnlyDictionary<int, int?>)null!) { }
}
