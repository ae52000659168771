/*
 * Single-method contract that takes a location-URL query and returns a Result holding the
 * location-URL response, under the method name GetAll.
 */
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.SearchEngines.Endpoints.GetLocationUrl;

namespace NormeLin.HttpServices.SearchEngines;

public interface ISearchEngineHttpService
{
    Task<Result<GetLocationUrlResponseDto>> GetAll(
        GetLocationUrlQueryDto query,
        CancellationToken cancellationToken = default
    );
}
