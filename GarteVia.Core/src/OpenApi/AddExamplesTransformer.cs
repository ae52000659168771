/*
 * Copies request-body examples from the registered IEndpoint services into the generated OpenAPI
 * operations. For each operation it resolves all endpoints from the application's services,
 * matches one by operation id prefix and full name, and writes that endpoint's examples under the
 * application/json media type. Operations with no id, no request body, or no matching endpoint
 * with examples are left unchanged.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.OpenApi;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.OpenApi.Models;
using GarteVia.Core.Endpoints;

namespace GarteVia.Core.OpenApi;

public static class AddExamplesTransformer
{
    public static OpenApiOptions AddExamples(this OpenApiOptions options, WebApplication application)
    {
        options.AddOperationTransformer(new ExampleOperationTransformer(application));
        return options; 
    }

    private class ExampleOperationTransformer : IOpenApiOperationTransformer {
        private readonly WebApplication application;

        public ExampleOperationTransformer(WebApplication application) {
            this.application = application;
        }

        public Task TransformAsync(OpenApiOperation operation, OpenApiOperationTransformerContext context, CancellationToken cancellationToken)
        {
			if (application == null) {
				return Task.CompletedTask;
			}
			var endpoints = application.Services.GetRequiredService<IEnumerable<IEndpoint>>();
			if (endpoints == null || endpoints.Count() <= 0) {
				return Task.CompletedTask;
			}
			if (operation.OperationId == null) {
				return Task.CompletedTask;
			}
			// Example: "Orders_Create" yields "Orders", so the endpoint needs OperationId "Orders"
			// and Name "Orders_Create"; an id without '_' must equal both.
			var operationId = operation.OperationId.Split('_')[0];
			var endpoint = endpoints.FirstOrDefault(e => e.OperationId == operationId && e.Name == operation.OperationId);
			if (endpoint == null || !(endpoint.Examples?.Count > 0)) {
				return Task.CompletedTask;
			}
			if (operation.RequestBody == null) {
				return Task.CompletedTask;
			}
			if (!operation.RequestBody.Content.TryGetValue("application/json", out var mediaType)) {
				// Only a newly created media type gets an empty Examples dictionary, and an
				// existing entry is reused as it is.
				mediaType = new OpenApiMediaType {
					Examples = new Dictionary<string, OpenApiExample>()
				};
				operation.RequestBody.Content["application/json"] = mediaType;
			}
			foreach (var example in endpoint.Examples) {
				// Examples are keyed by summary, so a later example with the same summary replaces
				// an earlier one.
				mediaType.Examples[example.Summary] = new OpenApiExample {
					Summary = "Example: " + example.Summary,
					Description = example.Description,
					Value = example.Value
				};
			}
			return Task.CompletedTask;
		}
    }
}
