using System.Threading.Tasks;
using System.Net;
using FluentValidation;
using GarteVia.Authentication.API;
using GarteVia.Core;
using Jalvavel.Authentication.Application;
using Jalvavel.Authentication.HttpServices.Token.Endpoints.Get;
using Jalvavel.Authentication.HttpServices.Token.Endpoints.Refresh;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Jalvavel.Authentication.Application.Tests;

public class TokenTests
{
    /// <summary>
    /// The request pipeline of the token endpoints as AddApplicationDi joins it to the
    /// Authentication backend (run without a database, so no transaction step).
    /// </summary>
    private static ISender Sender()
    {
        var builder = WebApplication.CreateBuilder();
        var backend = new BackendAuthentication(new BackendRunArgs(["--useDb"]));
        builder.Host.AddBackend(builder, backend);
        backend.AddApplicationDi();
        builder.Services.AddValidatorsFromAssembly(typeof(Jalvavel.Authentication.HttpServices.AssemblyRef).Assembly);

        return builder.Build().Services.CreateScope().ServiceProvider.GetRequiredService<ISender>();
    }

    [Fact]
    public async Task TokenGet_WithASessionIdThatIsNoGuid_IsRefused()
    {
        var result = await Sender().Send(new GetTokenQueryDto("user", "password", "not-a-guid"));

        Assert.True(result.IsFailure);
    }

    [Fact]
    public async Task TokenRefresh_WithoutTheRefreshToken_IsRefused()
    {
        var result = await Sender().Send(new RefreshTokenQueryDto("access-token", string.Empty));

        Assert.True(result.IsFailure);
    }

    [Fact]
    public async Task TokenGet_WithoutAnApplicationKey_IsUnauthorized()
    {
        using var factory = new WebApplicationFactory<GarteVia.Authentication.API.Program>();

        var response = await factory.CreateClient().GetAsync("/api/Auth/[Get] Token?UserName=user&UserPassword=wrong");

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
    }

    [Fact]
    public async Task Jwks_OfTheAuthorizationApi_AnswersJson()
    {
        using var factory = new WebApplicationFactory<GarteVia.Authorization.API.Program>();

        var response = await factory.CreateClient().GetAsync("/.well-known/jwks");

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Equal("application/json", response.Content.Headers.ContentType?.MediaType);
    }
}
