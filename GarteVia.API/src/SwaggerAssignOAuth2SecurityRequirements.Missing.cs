// This version holds no SwaggerAssignOAuth2SecurityRequirements (Startup names it); this is its sibling version's (GarteVia.Cn.API/src) in this namespace.
using System.Collections.Generic;
using Swashbuckle.Swagger;
using System.Linq;
using System.Web.Http.Description;
using System.Web.Http;

namespace GarteVia.API
{
    /// <summary>
    /// Adds Oauth security to the Swagger specification, only applied to methods that have the Authorize attribute applied.
    /// </summary>
    public class SwaggerAssignOAuth2SecurityRequirements : IOperationFilter
    {
        public void Apply(Operation operation, SchemaRegistry schemaRegistry, ApiDescription apiDescription)
        {
            var filterPipeline = apiDescription.ActionDescriptor.GetFilterPipeline();
            // With no filters there can be no Authorize attribute, so the operation gets no
            // security requirement.
            if (filterPipeline.Count() <= 0) return;

            // OverrideAuthorization clears inherited authorization filters, so its presence is
            // treated as anonymous even if an Authorize attribute also appears.
            var allowAnonymous = filterPipeline
                .Select(filterInfo => filterInfo.Instance)
                .OfType<OverrideAuthorizationAttribute>()
                .Any();


            if (allowAnonymous) return;
            var isAuthorized = filterPipeline
                .Select(filterInfo => filterInfo.Instance)
                .OfType<AuthorizeAttribute>()
                .Any();
            if (isAuthorized)
            {
                // Swashbuckle leaves security null when no requirement exists yet; create the list
                // before adding.
                if (operation.security == null)
                    operation.security = new List<IDictionary<string, IEnumerable<string>>>();

                // The "oauth2" key must match the name of the security definition configured in
                // Swagger, with "bearer" as its scope.
                var OAuthRequirements = new Dictionary<string, IEnumerable<string>>
                {                    
                    { "oauth2", new List<string>
                        {
                            "bearer",
                        }
                    }
                };
                operation.security.Add(OAuthRequirements);
            }
        }
    }
}
