/*
 * Declares the work-unit endpoint for replacing a profile, typing the generic WorkUnitEndpoint
 * with ReplaceProfileCommandDto and naming the entity and action it represents.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints.Standard;
using System.Runtime;
using NormeLin.HttpServices.Profiles.Endpoints.ReplaceProfile;

namespace NormeLin.Application.Profiles.Endpoints.ReplaceProfile
{
    public class ReplaceProfileEndpoint : WorkUnitEndpoint<ReplaceProfileCommandDto>
    {
        /// <summary>
        /// EntityName and ActionName match those of the replace-status endpoint, so both describe
        /// the same profiles replace action.
        /// </summary>
        protected override string EntityName => "profiles";
        protected override string ActionName => "replace";

        public ReplaceProfileEndpoint(
            IBackend backend,
            ILogger<ReplaceProfileEndpoint> logger,
            IHttpContextAccessor httpContextAccessor
        ) : base(backend, logger, httpContextAccessor)
        {
        }
    }
}
