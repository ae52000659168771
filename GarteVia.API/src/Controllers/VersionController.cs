/*
 * Exposes an anonymous GET endpoint that reports the file version recorded on the executing
 * assembly. The injected constructor parameters are accepted but not stored, so the action relies
 * only on reflection.
 */
using System.Linq;
using System.Reflection;
using System.Web.Http;
using Jalvavel.Logic.Objects;
using Swashbuckle.Swagger.Annotations;

namespace GarteVia.API.Controllers
{
    [RoutePrefix("api/sp/backend/version")]
    public class VersionController : ApiController
    {

        public VersionController(IDbParams dbParams, IContributor contributor)
        {
        }

        [Route("assembly")]
        [HttpGet]
        [AllowAnonymous]
        public IHttpActionResult AssemblyVersion()
        {
            var version = string.Empty;
            var assembly = Assembly.GetExecutingAssembly();
            if (null != assembly)
            {
                var name = assembly.GetName();  
                // Matches the attribute by its type name and strips the quotes that a string
                // constructor argument gains from ToString. If no such attribute is present,
                // version ends up null.
                version = assembly.CustomAttributes.Where(a => a.AttributeType.Name == "AssemblyFileVersionAttribute")
                    .Select(b => b.ConstructorArguments.FirstOrDefault().ToString().Replace("\"", ""))
                    .FirstOrDefault();
            }
            return Ok(version);
        }
    }
}
