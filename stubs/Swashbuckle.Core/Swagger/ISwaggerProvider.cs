// Stand-in for Swashbuckle.Swagger.ISwaggerProvider (Swashbuckle.Core, not served).
namespace Swashbuckle.Swagger
{
    public interface ISwaggerProvider
    {
        SwaggerDocument GetSwagger(string rootUrl, string apiVersion);
    }
}
