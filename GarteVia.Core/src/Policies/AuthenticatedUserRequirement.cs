/*
 * Marker requirement with no data; AuthenticatedUserAuthorizationHandler decides it purely from
 * whether the user is authenticated.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;
using System.Security.Claims;
using GarteVia.Core.Authentication;

namespace GarteVia.Core.Policies
{
    public sealed class AuthenticatedUserRequirement : IAuthorizationRequirement
    {
        public AuthenticatedUserRequirement()
        {
        }
    }
}
