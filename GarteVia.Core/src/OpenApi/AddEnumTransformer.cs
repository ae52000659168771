/*
 * Rewrites the OpenAPI schema of each enum type so it lists every declared member, with names and
 * descriptions carried in extension entries. The extension method registers one transformer built
 * with enumsAsStrings set to true. For each schema it resolves the enum type, walks the type's
 * public fields, and builds three parallel arrays (values, names, descriptions) in declaration
 * order.
 */
using System.ComponentModel;
using System.Reflection;
using Microsoft.AspNetCore.OpenApi;
using Microsoft.OpenApi.Any;
using Microsoft.OpenApi.Models;

namespace GarteVia.Core.OpenApi;

public static class AddEnumTransformer
{
    public static OpenApiOptions EnhanceEnums(this OpenApiOptions options)
    {
        options.AddSchemaTransformer(new EnumSchemaTransformer(true));
        return options; 
    }

    private class EnumSchemaTransformer : IOpenApiSchemaTransformer {
        private bool enumsAsStrings;

        internal EnumSchemaTransformer(bool enumsAsStrings)
        {
            this.enumsAsStrings = enumsAsStrings;
        }

        public Task TransformAsync(OpenApiSchema schema, OpenApiSchemaTransformerContext context, CancellationToken cancellationToken)
		{
			var type = context.JsonTypeInfo.Type;
			// Non-enum types whose name contains "enum" are treated as wrappers, and their element
			// type is inspected instead.
			if (type != null && !type.IsEnum && type.Name.ToLower().Contains("enum")) {
				type = context.JsonTypeInfo.ElementType;
			}
			if (type == null || !type.IsEnum) {
				return Task.FromResult(schema);
			}
			var openApiArray = new OpenApiArray();
			var openApiArray2 = new OpenApiArray();
			var openApiArray3 = new OpenApiArray();
			foreach (var fieldInfo in type.GetFields()) {
				// value__ is the enum's underlying storage field, and the FieldType check keeps
				// only the declared members.
				if (fieldInfo.Name == "value__" || fieldInfo.FieldType != type) {
					continue;
				}
				var descriptionAttribute = (DescriptionAttribute)Attribute.GetCustomAttribute(fieldInfo, typeof(DescriptionAttribute));
				var name = fieldInfo.Name;
				// Falls back to the member name when the DescriptionAttribute is missing or its
				// text is blank.
				var text2 = (!string.IsNullOrWhiteSpace(descriptionAttribute?.Description) ? descriptionAttribute!.Description : name);
				// Convert.ToInt32 throws OverflowException for members whose value lies outside
				// the Int32 range, such as a large ulong.
				var num2 = Convert.ToInt32(fieldInfo.GetValue(null));
				if (enumsAsStrings) {
					openApiArray.Add(new OpenApiString(name));
				}
				else {
					openApiArray.Add(new OpenApiInteger(num2));
				}
				openApiArray2.Add(new OpenApiString(name));
				openApiArray3.Add(new OpenApiString(text2));
			}
			schema.Enum = openApiArray;
			schema.Extensions.Add("x-enumDescriptions", openApiArray3);
			// In string mode the enum values are already the names, so the x-enum-names array is
			// not attached.
			if (enumsAsStrings) {
				schema.Type = "string";
			}
			else {
				schema.Type = "integer";
				schema.Extensions.Add("x-enum-names", openApiArray2);
			}
			return Task.FromResult(schema);
		}
	}
}
