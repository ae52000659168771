using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Text.Json;
using System.Threading.Tasks;
using GarteVia.Core.Authentication;
using GarteVia.Core.Extensions.Builder;
using GarteVia.Core.Policies;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Xunit;

namespace GarteViaCoreTests
{
    public class PipelineTests
    {
        [Fact]
        public async Task Errors_BecomeProblemDetails_400ForApplicationErrors_500ForOthers()
        {
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://127.0.0.1:0");
            builder.AddErrorServices();

            await using var app = builder.Build();
            app.UseExceptionHandler();
            app.MapGet("/bad", (Func<string>)(() => throw new ApplicationException("bad input")));
            app.MapGet("/broken", (Func<string>)(() => throw new InvalidOperationException("broken")));
            await app.StartAsync();
            var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.GetEnumerator();
            address.MoveNext();

            using var client = new HttpClient { BaseAddress = new Uri(address.Current) };
            var bad = await client.GetAsync("/bad");
            var broken = await client.GetAsync("/broken");
            await app.StopAsync();

            Assert.Equal(HttpStatusCode.BadRequest, bad.StatusCode);
            using var problem = JsonDocument.Parse(await bad.Content.ReadAsStringAsync());
            Assert.Equal("ApplicationException", problem.RootElement.GetProperty("type").GetString());
            Assert.Equal("bad input", problem.RootElement.GetProperty("detail").GetString());
            Assert.Equal(HttpStatusCode.InternalServerError, broken.StatusCode);
        }

        [Fact]
        public async Task SpUserPolicy_AdmitsOnlyTheConfiguredCompany()
        {
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.Configuration.AddInMemoryCollection(new Dictionary<string, string?> { ["SpUsers:Company"] = "ACME" });
            builder.AddAuthorizationServices();
            builder.Services.AddSingleton<IAuthorizationHandler, SpUserAuthorizationHandler>();
            await using var app = builder.Build();
            var authorization = app.Services.GetRequiredService<IAuthorizationService>();

            static ClaimsPrincipal User(string company) =>
                new(new ClaimsIdentity(new[] { new Claim(CustomClaims.SpCompany, company) }, "Cookies"));

            Assert.True((await authorization.AuthorizeAsync(User("ACME-FR"), UserPolicies.SpUser.Name)).Succeeded);
            Assert.False((await authorization.AuthorizeAsync(User("OTHER"), UserPolicies.SpUser.Name)).Succeeded);
        }
    }
}
