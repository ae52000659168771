// Stand-in for Swashbuckle.Swagger.SchemaRegistry (Swashbuckle.Core, not served): the document's schema definitions.
using System.Collections.Generic;

namespace Swashbuckle.Swagger
{
    public class SchemaRegistry
    {
        public IDictionary<string, Schema> Definitions { get; } = new Dictionary<string, Schema>();
    }
}
