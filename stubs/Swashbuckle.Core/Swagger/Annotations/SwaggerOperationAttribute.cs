// Stand-in for Swashbuckle.Swagger.Annotations.SwaggerOperationAttribute (Swashbuckle.Core, not served).
using System;

namespace Swashbuckle.Swagger.Annotations
{
    /// <summary>Names an action's operation and its tags in the Swagger document.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class SwaggerOperationAttribute : Attribute
    {
        public SwaggerOperationAttribute(string operationId = null)
        {
            OperationId = operationId;
        }

        public string OperationId { get; set; }

        public string[] Tags { get; set; }
    }
}
