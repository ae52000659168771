using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Linq.Expressions;
using System.Net;
using System.Security.Claims;
using FluentValidation;
using GarteVia.Authentication.API;
using GarteVia.Core;
using GarteVia.Core.Authentication;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Extensions.Builder;
using Jalvavel.Authentication.Application;
using Jalvavel.Authentication.HttpServices.Token.Endpoints.Get;
using Jalvavel.Authentication.HttpServices.Token.Endpoints.Logout;
using Jalvavel.Authentication.HttpServices.Token.Endpoints.Refresh;
using Jalvavel.Authentication.Services;
using Jalvavel.Authentication.Services.Database;
using Jalvavel.Single.Helpers;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.User;
using Xunit;

namespace Jalvavel.Authentication.Application.Tests;

/// <summary>
/// The token jobs through the endpoint, the handlers, the login service and the token, user and application
/// services as the Authentication program joins them. The SQL Server user table is replaced by a
/// list built here (IUserRepository), the rest is the project's own code.
/// </summary>
public class TokenJobTests
{
    private const string ApplicationKey = "key-of-the-test-application";
    private const string Application = "Plm";
    private const string CacheApplication = "Workshop";

    private readonly List<UserEntity> users =
    [
        new UserEntity { Id = 7, Login = "anna", Password = PasswordHasher.LegacyHash("right") },
    ];

    private readonly WebApplication app;
    private readonly IServiceProvider services;

    public TokenJobTests()
    {
        var builder = WebApplication.CreateBuilder();
        builder.WebHost.UseTestServer();
        builder.Configuration.AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["Applications:Applications:0:Name"] = Application,
            ["Applications:Applications:0:ApiKey"] = ApplicationKey,
            ["Applications:Applications:0:SqlAuthentication"] = "true",
            ["Applications:Applications:1:Name"] = CacheApplication,
            ["Applications:Applications:1:ApiKey"] = "key-of-the-cache-application",
            ["Authentication:Issuer"] = "test-issuer",
            ["Authentication:Audience"] = "test-audience",
            ["Authentication:Secret"] = new string('s', 64),
        });

        // As Program.Main of the Authentication API joins it, run without a database transaction.
        var args = new BackendRunArgs(["--useDb"]);
        builder.Host.UseBackendApiHost(args);
        builder.Services.AddBackendApiServices(args);
        builder.AddDatabaseServices();
        builder.Services.AddAuthenticationServices();
        builder.Services.AddAutoMapper(cfg => { }, typeof(Jalvavel.Authentication.HttpServices.AssemblyRef).Assembly);
        builder.Services.AddValidatorsFromAssembly(typeof(Jalvavel.Authentication.HttpServices.AssemblyRef).Assembly);
        builder.Services.AddEndpoints(typeof(Jalvavel.Authentication.Application.AssemblyRef).Assembly);
        var backend = new BackendAuthentication(args);
        builder.Host.AddBackend(builder, backend);
        backend.AddApplicationDi();

        // The user table and the database behind it, on the list above.
        builder.Services.AddSingleton<IDbInfo>(new ConfiguredDatabase());
        builder.Services.AddSingleton<IUserRepository>(new UserList(users));
        builder.Services.AddSingleton<IUnitOfWork>(new SavedInPlace());

        app = builder.Build();
        app.UseBackendAppSettings();
        services = app.Services;
    }

    /// <summary>
    /// A request as the API key scheme authenticates it, forwarded by the gateway.
    /// </summary>
    private ISender ApplicationRequest(string application = Application)
    {
        var context = new DefaultHttpContext
        {
            User = new ClaimsPrincipal(new ClaimsIdentity(
            [
                new Claim(ClaimTypes.NameIdentifier, Guid.NewGuid().ToString()),
                new Claim(ClaimTypes.Name, "default"),
                new Claim(CustomClaims.Scheme, "AuthenticationByAppApiKey"),
                new Claim(CustomClaims.Application, application),
            ], AuthenticationConstants.ApiKeyScheme)),
        };
        context.Request.Headers["X-FORWARDED-FOR"] = "127.0.0.1";
        return Send(context);
    }

    /// <summary>
    /// A request of a signed-in user, as the identity server's token names the user.
    /// </summary>
    private ISender UserRequest(string userName)
    {
        return Send(new DefaultHttpContext
        {
            User = new ClaimsPrincipal(new ClaimsIdentity(
            [
                new Claim("username", userName),
                new Claim(CustomClaims.Application, Application),
            ], "Bearer")),
        });
    }

    private ISender Send(HttpContext context)
    {
        services.GetRequiredService<IHttpContextAccessor>().HttpContext = context;
        return services.CreateScope().ServiceProvider.GetRequiredService<ISender>();
    }

    [Fact]
    public async Task TokenGet_WithAWrongPassword_IsRefused()
    {
        await app.StartAsync();
        var client = app.GetTestClient();
        client.DefaultRequestHeaders.Add("X-API-KEY", ApplicationKey);
        client.DefaultRequestHeaders.Add("X-FORWARDED-FOR", "127.0.0.1");

        var response = await client.GetAsync("/api/Auth/[Get] Token?UserName=anna&UserPassword=wrong");

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains(DbUserService.InvalidPassword("anna").Code, await response.Content.ReadAsStringAsync());
        Assert.Null(users[0].UserRefreshToken);
    }

    [Fact]
    public async Task TokenRefresh_OfASignedInUser_GivesNewTokens()
    {
        var token = (await ApplicationRequest().Send(new GetTokenQueryDto("anna", "right", string.Empty))).Value;

        var result = await ApplicationRequest().Send(new RefreshTokenQueryDto(token.AccessToken, token.RefreshToken));

        Assert.True(result.IsSuccess, result.IsFailure ? result.Error.Message : null);
        Assert.NotEqual(token.RefreshToken, users[0].UserRefreshToken);
    }

    [Fact]
    public async Task TokenRefresh_InAnApplicationWithoutSqlUsers_GivesNewTokens()
    {
        var token = (await ApplicationRequest(CacheApplication).Send(new GetTokenQueryDto("anna", "right", string.Empty))).Value;

        var result = await ApplicationRequest(CacheApplication).Send(new RefreshTokenQueryDto(token.AccessToken, token.RefreshToken));

        Assert.True(result.IsSuccess, result.IsFailure ? result.Error.Message : null);
        Assert.NotEqual(token.RefreshToken, result.Value.RefreshToken);
    }

    [Fact]
    public async Task Logout_RevokesTheRefreshToken()
    {
        var token = (await ApplicationRequest().Send(new GetTokenQueryDto("anna", "right", string.Empty))).Value;
        Assert.Equal(token.RefreshToken, users[0].UserRefreshToken);

        var result = await UserRequest("anna").Send(new LogoutQueryDto());

        Assert.True(result.IsSuccess, result.IsFailure ? result.Error.Message : null);
        Assert.Null(users[0].UserRefreshToken);
        var refresh = await ApplicationRequest().Send(new RefreshTokenQueryDto(token.AccessToken, token.RefreshToken));
        Assert.True(refresh.IsFailure);
    }

    private sealed class ConfiguredDatabase : IDbInfo
    {
        public string DatabaseServer => "test";
        public string DatabaseName => "test";
        public string DatabaseUser => string.Empty;
        public string DatabasePassword => string.Empty;
        public int? UserId => null;
        public bool IsDatabaseConfigured() => true;
        public string GetConnectionString() => string.Empty;
    }

    private sealed class SavedInPlace : IUnitOfWork
    {
        public IRepository<TEntity> Repository<TEntity>() where TEntity : class, IEntity => throw new NotSupportedException();
        public Task<int> SaveChangesAsync(CancellationToken cancellationToken = default) => Task.FromResult(0);
        public Task<ITransaction> BeginTransactionAsync(CancellationToken cancellationToken = default) => throw new NotSupportedException();
    }

    /// <summary>
    /// The SP_User rows as a list: lookups by login and the password check of the SQL repository.
    /// </summary>
    private sealed class UserList(List<UserEntity> rows) : IUserRepository
    {
        public Task<UserEntity> GetByLogin(string name, CancellationToken cancellationToken = default) => Task.FromResult(rows.FirstOrDefault(o => o.Login == name)!);
        public Task<bool> CheckPassword(string login, string hash, CancellationToken cancellationToken = default) => Task.FromResult(rows.Any(o => o.Login == login && o.Ad == null && o.Password == hash));
        public Task Update(UserEntity entity, CancellationToken cancellationToken = default) => Task.CompletedTask;
        public Task<IReadOnlyList<UserEntity>> GetAll(CancellationToken cancellationToken = default) => Task.FromResult<IReadOnlyList<UserEntity>>(rows);
        public Task<UserEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false) => Task.FromResult(rows.FirstOrDefault(o => o.Id == id)!);
        public Task<IReadOnlyList<UserEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false) => Task.FromResult<IReadOnlyList<UserEntity>>(rows.Where(o => ids.Contains(o.Id)).ToList());
        public Task<IReadOnlyList<UserEntity>> GetAll(bool tracked = false, Expression<Func<UserEntity, bool>>? filter = null, Func<IQueryable<UserEntity>, IOrderedQueryable<UserEntity>>? orderBy = null, string? inludeProperties = null, CancellationToken cancellationToken = default) => Task.FromResult<IReadOnlyList<UserEntity>>(rows.AsQueryable().Where(filter ?? (o => true)).ToList());
        public Task<UserEntity?> Get(bool tracked = false, Expression<Func<UserEntity, bool>>? filter = null, string? inludeProperties = null, CancellationToken cancellationToken = default) => Task.FromResult(rows.AsQueryable().FirstOrDefault(filter ?? (o => true)));
        public Task Add(UserEntity entity, CancellationToken cancellationToken = default) { rows.Add(entity); return Task.CompletedTask; }
        public Task Add(IEnumerable<UserEntity> entities, CancellationToken cancellationToken = default) { rows.AddRange(entities); return Task.CompletedTask; }
        public Task Remove(UserEntity entity, CancellationToken cancellationToken = default) { rows.Remove(entity); return Task.CompletedTask; }
        public Task Remove(IEnumerable<UserEntity> entities, CancellationToken cancellationToken = default) { rows.RemoveAll(entities.Contains); return Task.CompletedTask; }
        public Task<bool> Any(Expression<Func<UserEntity, bool>> filter, CancellationToken cancellationToken = default) => Task.FromResult(rows.AsQueryable().Any(filter));
        public Task Update(IEnumerable<UserEntity> entities, CancellationToken cancellationToken = default) => Task.CompletedTask;
    }
}
