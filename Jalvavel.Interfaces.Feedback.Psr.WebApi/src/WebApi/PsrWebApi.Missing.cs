// Written for this tree: the route and host configuration members of ILinkWebApi (156), which the interface
// service (023) calls on each hosted web API link and which no piece of PsrWebApi holds.
using System.Web.Http;
using System.Xml.Serialization;
using Jalvavel.Psr;

namespace Jalvavel.Interfaces.Feedback.Psr.WebApi
{
    public partial class PsrWebApi
    {
        /// <summary>
        /// Maps Psr/{action} to PsrController; the actions take their values from the query string.
        /// </summary>
        public void MapRoutes(object routeCollection)
        {
            var rc = routeCollection as HttpRouteCollection;
            if (rc != null && !rc.ContainsKey(Name))
                rc.MapHttpRoute(Name, Name + "/{action}", new { controller = Name });
        }

        /// <summary>
        /// The PSR document is an XmlSerializer type (the controller writes it with UseXmlSerializer):
        /// ImportPsr's body is read the same way.
        /// </summary>
        public void Configure(object httpSelfHostConfiguration)
        {
            var config = httpSelfHostConfiguration as HttpConfiguration;
            if (config != null)
                config.Formatters.XmlFormatter.SetSerializer<ProductionStatusReport>(new XmlSerializer(typeof(ProductionStatusReport)));
        }
    }
}
