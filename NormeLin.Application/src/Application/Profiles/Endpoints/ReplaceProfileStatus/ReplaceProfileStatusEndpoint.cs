/*
 * Declares the status endpoint for the profiles replace action, typing the generic
 * WorkUnitStatusEndpoint with ReplaceProfileStatusQueryDto so a client can query the state of a
 * replace work unit.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints.WorkUnit;
using NormeLin.HttpServices.Profiles.Endpoints.ReplaceProfileStatus;

namespace NormeLin.Application.Profiles.Endpoints.ReplaceProfileStatus
{
    public class ReplaceProfileStatusEndpoint:WorkUnitStatusEndpoint<ReplaceProfileStatusQueryDto>
    {
        /// <summary>
        /// These names match ReplaceProfileEndpoint, pairing the status route with the replace
        /// command route.
        /// </summary>
        protected override string EntityName => "profiles";

        protected override string ActionName => "replace";

        public ReplaceProfileStatusEndpoint(
            IBackend backend,
            ILogger<ReplaceProfileStatusEndpoint> logger,
            IHttpContextAccessor httpContextAccessor)
            : base(backend, logger, httpContextAccessor)
        {
        }
    }
}
