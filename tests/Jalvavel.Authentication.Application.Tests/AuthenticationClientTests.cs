using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using Jalvavel.Authentication.HttpServices;
using Microsoft.AspNetCore.Http;
using ObvaTec.Enums;
using Xunit;

namespace Jalvavel.Authentication.Application.Tests;

public class AuthenticationClientTests
{
    /// <summary>Stands in for GarteVia.Core's HttpService: keeps each request and answers with the given response.</summary>
    private sealed class Backend(HttpResponseDto response) : IHttpService
    {
        public readonly List<HttpRequestDto> Sent = new();

        public Task<Result<HttpResponseDto>> SendAsync<TRequest, TResponse>(HttpRequestDto request, CancellationToken cancellationToken = default)
        {
            Sent.Add(request);
            return Task.FromResult(Result.Success(response));
        }
    }

    [Fact]
    public async Task TheAnswerIsHandedOnWhenOfTheAskedType_ElseItIsAnInvalidResponse()
    {
        var user = new UserContext(new HttpContextAccessor()) { Token = "tok" };
        var backend = new Backend(new HttpResponseDto(200, 42, null));

        var result = await new AuthenticationHttpService(backend, user).SendAsync<string, int>(HttpMethodType.Post, "token", "q", CancellationToken.None);

        Assert.True(result.IsSuccess);
        Assert.Equal(42, result.Value);
        var request = Assert.Single(backend.Sent);
        Assert.Equal((BackendApplication.Authentication, "token", AuthenticationType.Bearer, "tok"), (request.Application, request.Url, request.AuthenticationType, request.Token));

        var wrong = await new AuthenticationHttpService(new Backend(new HttpResponseDto(200, "42", null)), user).SendAsync<string, int>(HttpMethodType.Post, "token", "q", CancellationToken.None);

        Assert.True(wrong.IsFailure);
        Assert.True(wrong.Error.IsCode(HttpService.HttpServiceErrors.InvalidResponse));
    }
}
