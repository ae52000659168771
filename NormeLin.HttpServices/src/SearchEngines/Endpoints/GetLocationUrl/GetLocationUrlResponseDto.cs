/*
 * Holds the single URL returned for a location query, empty by default.
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.SearchEngines.Endpoints.GetLocationUrl;

public sealed record GetLocationUrlResponseDto(
    [property: Description("Url")]
    string Url)
{
    public GetLocationUrlResponseDto() : this(string.Empty) { }
}
