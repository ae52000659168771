// Stand-in for Swashbuckle.Swagger.Response (Swashbuckle.Core, not served).
namespace Swashbuckle.Swagger
{
    public class Response
    {
        public string description;

        public Schema schema;
    }
}
