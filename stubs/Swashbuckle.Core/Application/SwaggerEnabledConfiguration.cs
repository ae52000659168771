// Stand-in for Swashbuckle.Application.SwaggerEnabledConfiguration (Swashbuckle.Core, not served).
namespace Swashbuckle.Application
{
    /// <summary>What EnableSwagger hands back (the real one goes on to the Swagger UI, which this stand-in does not serve).</summary>
    public class SwaggerEnabledConfiguration
    {
    }
}
