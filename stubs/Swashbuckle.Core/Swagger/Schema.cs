// Stand-in for Swashbuckle.Swagger.Schema (Swashbuckle.Core, not served).
using System.Collections.Generic;

namespace Swashbuckle.Swagger
{
    public class Schema
    {
        public string @ref;

        public string type;

        public string format;

        public string description;

        public IDictionary<string, Schema> properties;
    }
}
