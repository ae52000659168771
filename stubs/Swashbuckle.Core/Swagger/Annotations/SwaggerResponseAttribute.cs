// Stand-in for Swashbuckle.Swagger.Annotations.SwaggerResponseAttribute (Swashbuckle.Core, not served).
using System;
using System.Net;

namespace Swashbuckle.Swagger.Annotations
{
    /// <summary>Names a response of an action (status, description, body type) for the Swagger document.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public sealed class SwaggerResponseAttribute : Attribute
    {
        public SwaggerResponseAttribute(HttpStatusCode statusCode, string description = null, Type type = null)
        {
            StatusCode = (int)statusCode;
            Description = description;
            Type = type;
        }

        public int StatusCode { get; }

        public string Description { get; set; }

        public Type Type { get; set; }
    }
}
