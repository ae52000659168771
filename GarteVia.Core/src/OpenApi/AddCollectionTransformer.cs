using Microsoft.AspNetCore.OpenApi;
using Microsoft.OpenApi.Interfaces;
using Microsoft.OpenApi.Models;
using System;
using System.Collections;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace GarteVia.Core.OpenApi
{
    public static class AddCollectionTransformer
    {
        public static OpenApiOptions FixSameTypeCollections(this OpenApiOptions options)
        {
            options.AddSchemaTransformer(new SchemaTransformer());
            return options;
        }

        private class SchemaTransformer : IOpenApiSchemaTransformer
        {
            public Task TransformAsync(OpenApiSchema schema, OpenApiSchemaTransformerContext context, CancellationToken cancellationToken)
            {
                // Determine the core type
                Type? baseType = context.JsonTypeInfo.Type;
                while (baseType is not null)
                {
                    // Check to see if it is generic
                    if (baseType.IsGenericType)
                    {
                        var types = baseType.GetGenericTypeDefinition().GetInterfaces();
                        // If the generic type has multiple generic arguments
                        // it could implement more than one generic
                        // type. ICollection<T> is the common interface for
                        // collection types. If we can't find it,
                        // we are not dealing with a collection.
                        if (types.Any(i => i.Name == "ICollection`1"))
                        {
                            var subType = context.JsonTypeInfo.ElementType?.Name;
                            // Check to see if this is an array of the same type
                            if (schema.Items?.Type is not null && schema.Items.Reference is not null)
                            {
                                schema.Items.Reference.Id = subType ?? "";
                            }
                        }
                    }
                    baseType = baseType.BaseType;
                }
                return Task.CompletedTask;
            }
        }
    }
}
