/*
 * Defines a service contract that returns a location URL response from a city, a country and two
 * address lines, wrapped in a Result.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;

namespace NormeLin.Services.DataBase.SearchEngines
{
    public interface ISearchEngineService : IService
    {
        Task<Result<GetLocationUrlResponse>> GetLocationUrl(string city, string country, string address1, string address2, CancellationToken cancellationToken = default);
    }
}
