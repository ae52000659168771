// Stand-in for Swashbuckle.Swagger.SwaggerDocument (Swashbuckle.Core, not served): the Swagger 2.0 document model.
using System.Collections.Generic;

namespace Swashbuckle.Swagger
{
    public class SwaggerDocument
    {
        public string swagger = "2.0";

        public string host;

        public string basePath;

        public IDictionary<string, PathItem> paths = new Dictionary<string, PathItem>();

        public IDictionary<string, Schema> definitions = new Dictionary<string, Schema>();
    }
}
