/*
 * Link options for the web API interface, adding nothing to the base type.
 */
namespace Jalvavel.Interfaces.Sysaro.WebApi
{
    public class WebApiOptions : Processes.Api.Model.Link.LinkOptions
    {
        public WebApiOptions() { }
    }
}
