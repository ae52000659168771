/*
 * Builds bearer-authenticated JSON requests to the Analysis backend with the current user's token,
 * sends them through the injected HTTP service, and turns each response into a typed result,
 * giving null, not-found, failed and wrongly typed responses distinct outcomes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using ObvaTec.Enums;

namespace Jalvavel.Analysis.HttpServices;

public class AnalysisHttpService
{
    private readonly IHttpService httpService;
    private readonly IUserContext userContext;

    public AnalysisHttpService(IHttpService httpService, IUserContext userContext)
    {
        this.httpService = httpService ?? throw new ArgumentNullException("httpService");
        this.userContext = userContext ?? throw new ArgumentNullException("userContext");
    }

    private async Task<Result<T1>> SendRequestAsync<T0, T1>(
        HttpMethodType httpMethodType,
        string url,
        T0? query,
        CancellationToken cancellationToken)
    {
        // The token is read at call time, so each request carries the context's current token.
        HttpRequestDto request = new HttpRequestDto(httpMethodType, BackendApplication.Analysis, url, ContentType.Json, query, AuthenticationType.Bearer, userContext.Token, null);
        Result<HttpResponseDto> result = await httpService.SendAsync<T0, T1>(request, cancellationToken);
        if (result == null)
            return Result.Failure<T1>(HttpService.NullResponse());
        // Tested before general failure, so a not-found response keeps its own outcome.
        if (result.IsNotFound)
            return Result.NotFound<T1>(result.Error);
        if (result.IsFailure)
            return Result.Failure<T1>(result.Error);
        // A null payload or one of another type fails this pattern and falls through.
        if (result.IsSuccess && result.Value != null && result.Value.Result is T1 value)
        {
            return Result.Success<T1>(value);
        }
        return Result.Failure<T1>(HttpService.InvalidResponse(typeof (T1).FullName));
    }
}
