/*
 * Sends a request to the Reporting backend as JSON with a bearer token taken from the user
 * context, then maps the HTTP outcome onto a Result<T1>. A null response and a failure become
 * failure results, a not-found result becomes NotFound, and a success becomes Success only when
 * its payload's Result is a T1.
 */
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using ObvaTec.Enums;

namespace Jalvavel.Reporting.HttpServices;

public class ReportingHttpService
{
    private readonly IHttpService _httpService;
    private readonly IUserContext _userContext;

    public ReportingHttpService(IHttpService httpService, IUserContext userContext)
    {
        _httpService = httpService ?? throw new ArgumentNullException(nameof(httpService));
        _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
    }

    public async Task<Result<T1>> SendAsync<T0, T1>(HttpMethodType httpMethodType, string url, T0 query, CancellationToken cancellationToken)
    {

        var httpRequestDto = new HttpRequestDto(httpMethodType,
            BackendApplication.Reporting,
            url,
            ContentType.Json,
            query,
            AuthenticationType.Bearer,
            _userContext.Token);
    

        var httpResult = await _httpService.SendAsync<T0, T1>(httpRequestDto, cancellationToken);

        if (httpResult == null)
            return await Task.FromResult(Result.Failure<T1>(HttpService.NullResponse()));

        // Checked before IsFailure, so a result flagged both ways is reported as NotFound.
        if (httpResult.IsNotFound)
            return await Task.FromResult(Result.NotFound<T1>(httpResult.Error));

        if (httpResult.IsFailure)
            return await Task.FromResult(Result.Failure<T1>(httpResult.Error));

        if (httpResult.IsSuccess && !(httpResult.Value is null))
        {
            var result = httpResult.Value.Result;

            // The type pattern also rejects a null Result, since null never matches a type
            // pattern.
            if (!(result is T1 value))
                return await Task.FromResult(Result.Failure<T1>(HttpService.InvalidResponse(typeof(T1).FullName)));

            return await Task.FromResult(Result.Success<T1>(value));
        }

        // Reached when no earlier branch returns, for example when IsSuccess holds but Value is
        // null.
        return await Task.FromResult(Result.Failure<T1>(HttpService.InvalidResponse(typeof(T1).FullName)));
    }
}
