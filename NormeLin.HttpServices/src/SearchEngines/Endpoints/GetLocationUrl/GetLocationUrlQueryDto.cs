/*
 * Holds a location's city, country and two optional address lines as a query. Through IQuery, the
 * query is typed to answer with a GetLocationUrlResponseDto.
 */
using GarteVia.Core.Messaging;
using System.ComponentModel;

namespace NormeLin.HttpServices.SearchEngines.Endpoints.GetLocationUrl;

public sealed record GetLocationUrlQueryDto(
    string City,
    string Country,
    string? Address1,
    string? Address2) : IQuery<GetLocationUrlResponseDto>
{
    [Description("City")]
    public required string City { get; set; } = City;

    [Description("Country")]
    public required string Country { get; set; } = Country;

    [Description("Address1")]
    public string? Address1 { get; set; } = Address1;

    [Description("Address2")]
    public string? Address2 { get; set; } = Address2;

    /// <summary>
    /// City and Country are required and no constructor carries SetsRequiredMembers, so any new
    /// instance must still set both in an object initializer; the empty strings only fill them
    /// until then.
    /// </summary>
    public GetLocationUrlQueryDto() : this(string.Empty, string.Empty, string.Empty, string.Empty) { }
}
