// Stand-in for Swashbuckle.Swagger.ApiDescriptionExtensions (Swashbuckle.Core, not served): the attributes of an
// action's controller and of the action itself, as filters read them.
using System.Collections.Generic;
using System.Linq;
using System.Web.Http.Description;

namespace Swashbuckle.Swagger
{
    public static class ApiDescriptionExtensions
    {
        public static IEnumerable<TAttribute> GetControllerAndActionAttributes<TAttribute>(this ApiDescription apiDescription)
            where TAttribute : class
        {
            var controllerAttributes = apiDescription.ActionDescriptor.ControllerDescriptor.GetCustomAttributes<TAttribute>();
            var actionAttributes = apiDescription.ActionDescriptor.GetCustomAttributes<TAttribute>();
            return controllerAttributes.Union(actionAttributes).ToList();
        }
    }
}
