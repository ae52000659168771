// Stand-in for Swashbuckle.Swagger.Parameter (Swashbuckle.Core, not served).
namespace Swashbuckle.Swagger
{
    public class Parameter
    {
        public string name;

        public string @in;

        public string description;

        public bool? required;

        public string type;

        public Schema schema;
    }
}
