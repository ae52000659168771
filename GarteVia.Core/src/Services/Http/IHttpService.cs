/*
 * Sends an HTTP request described by a DTO and returns the response DTO wrapped in a Result.
 */
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Messaging;

namespace GarteVia.Core.Services.Http;

public interface IHttpService
{
    Task<Result<HttpResponseDto>> SendAsync<TRequest,TResponse>(
        HttpRequestDto request,
        CancellationToken cancellationToken = default);
}
