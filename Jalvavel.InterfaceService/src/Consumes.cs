/*
 * A Swagger operation filter that replaces an operation's consumes list with the content types
 * from a SwaggerConsumesAttribute on its controller or action.
 */
using Jalvavel.Processes;
using Swashbuckle.Swagger;
using System.Linq;
using System.Web.Http.Description;

namespace Jalvavel.InterfaceService
{
    public class Consumes : IOperationFilter
    {
        public void Apply(Operation operation, SchemaRegistry schemaRegistry, ApiDescription apiDescription)
        {
            var consumesAttribute = apiDescription.GetControllerAndActionAttributes<SwaggerConsumesAttribute>().SingleOrDefault();
            // Operations without the attribute keep their list. SingleOrDefault throws when the
            // attribute is found more than once.
            if (consumesAttribute == null)
                return;

            operation.consumes.Clear();
            operation.consumes = consumesAttribute.ContentTypes.ToList();
        }
    }
}
