using System;
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;

namespace Jalvavel.Authorization.HttpServices;

/// <summary>
///     Http service for Authorization
/// </summary>
public class AuthorizationHttpService : IApplicationHttpService
{
    /// <summary>
    /// Sends the requests; this class holds no transport of its own.
    /// </summary>
    private readonly IHttpService httpService;

    /// <summary>
    /// Source of the signed-in user whose token goes on each request.
    /// </summary>
    private readonly IUserContext userContext;

    /// <summary>
    ///     Initializes a new instance of the <see cref="AuthorizationHttpService" /> class.
    /// </summary>
    /// <param name="httpService">The http service.</param>
    /// <param name="userContext">The user context.</param>
    /// <exception cref="System.ArgumentNullException">httpService - null value passed.</exception>
    public AuthorizationHttpService(IHttpService httpService,
                                    IUserContext userContext)
    {
        // Both dependencies are required; a null fails construction at once rather than on the
        // first request. Note the message here is passed as the parameter name.
        this.httpService = httpService ?? throw new ArgumentNullException(nameof(httpService) + " - null value passed.");
        this.userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
    }
}
