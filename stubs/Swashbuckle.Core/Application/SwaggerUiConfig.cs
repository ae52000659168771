// Stand-in for Swashbuckle.Application.SwaggerUiConfig (Swashbuckle.Core, not served): the settings are kept; this stand-in
// serves no UI.
using System.Collections.Generic;
using System.Reflection;

namespace Swashbuckle.Application
{
    public class SwaggerUiConfig
    {
        internal List<string> Stylesheets { get; } = new List<string>();

        internal Dictionary<string, string> CustomAssets { get; } = new Dictionary<string, string>();

        public void InjectStylesheet(Assembly resourceAssembly, string resourceName)
        {
            Stylesheets.Add(resourceName);
        }

        /// <summary>The form with the stylesheet's media (023's interface service gives it); the stand-in keeps the name only.</summary>
        public void InjectStylesheet(Assembly resourceAssembly, string resourceName, string media)
        {
            InjectStylesheet(resourceAssembly, resourceName);
        }

        public void CustomAsset(string path, Assembly resourceAssembly, string resourceName)
        {
            CustomAssets[path] = resourceName;
        }

        public void EnableOAuth2Support(string clientId, string realm, string appName)
        {
        }
    }
}
