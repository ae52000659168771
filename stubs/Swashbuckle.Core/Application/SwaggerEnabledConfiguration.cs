// Stand-in for Swashbuckle.Application.SwaggerEnabledConfiguration (Swashbuckle.Core, not served).
namespace Swashbuckle.Application
{
    /// <summary>What EnableSwagger hands back (EnableSwaggerUi takes the UI settings; this stand-in serves no UI).</summary>
    public class SwaggerEnabledConfiguration
    {
        public void EnableSwaggerUi(System.Action<SwaggerUiConfig> configure = null)
        {
            configure?.Invoke(new SwaggerUiConfig());
        }
    }
}
