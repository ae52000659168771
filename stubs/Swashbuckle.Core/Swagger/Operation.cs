// Stand-in for Swashbuckle.Swagger.Operation (Swashbuckle.Core, not served).
using System.Collections.Generic;

namespace Swashbuckle.Swagger
{
    public class Operation
    {
        public IList<string> tags;

        public string summary;

        public string operationId;

        public IList<string> consumes = new List<string>();

        public IList<string> produces;

        public IList<Parameter> parameters;

        public IDictionary<string, Response> responses = new Dictionary<string, Response>();

        public IList<IDictionary<string, IEnumerable<string>>> security;
    }
}
