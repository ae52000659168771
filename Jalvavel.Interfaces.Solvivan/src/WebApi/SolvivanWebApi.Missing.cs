// Written for this tree: the route and host configuration members of ILinkWebApi (156), which the interface
// service (023) calls on each hosted web API link and which no piece of SolvivanWebApi holds.
using System.Web.Http;
using System.Xml.Serialization;
using Jalvavel.Pni;
using Jalvavel.Pni.Serialization;

namespace Jalvavel.Interfaces.Solvivan.WebApi
{
    public partial class SolvivanWebApi
    {
        /// <summary>
        /// Maps Pni/{action} to PniController; the actions take their values from the query string.
        /// </summary>
        public void MapRoutes(object routeCollection)
        {
            var rc = routeCollection as HttpRouteCollection;
            if (rc != null && !rc.ContainsKey("Pni"))
                rc.MapHttpRoute("Pni", "Pni/{action}", new { controller = "Pni" });
        }

        /// <summary>
        /// The PNI document is an XmlSerializer type (as PniSerializer reads it): SendPni's and SetPni's bodies are read the same way.
        /// </summary>
        public void Configure(object httpSelfHostConfiguration)
        {
            var config = httpSelfHostConfiguration as HttpConfiguration;
            if (config != null)
                config.Formatters.XmlFormatter.SetSerializer<ProductionNestingIntegration>(new XmlSerializer(typeof(ProductionNestingIntegration)));
        }
    }
}
