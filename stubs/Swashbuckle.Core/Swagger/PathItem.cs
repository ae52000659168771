// Stand-in for Swashbuckle.Swagger.PathItem (Swashbuckle.Core, not served).
namespace Swashbuckle.Swagger
{
    public class PathItem
    {
        public Operation get;

        public Operation put;

        public Operation post;

        public Operation delete;

        public Operation patch;
    }
}
