/*
 * Extends the Swagger document with an entry for the token login endpoint, which the default
 * generator does not describe. It wraps another ISwaggerProvider: each GetSwagger call first
 * builds the default document, then adds a token response schema and a POST path before returning
 * it. The path takes form-encoded fields and declares one 200 response.
 */
using System.Collections.Generic;
using Swashbuckle.Swagger;

namespace GarteVia.API.Swagger
{
    /// <summary>
    /// Decorator over the provider passed in, which it keeps and calls on every request.
    /// </summary>
    public class TokenSwaggerProvider : ISwaggerProvider
    {
        private ISwaggerProvider defaultProvider;

        public TokenSwaggerProvider(ISwaggerProvider defaultProvider)
        {
            this.defaultProvider = defaultProvider;
        }

        public SwaggerDocument GetSwagger(string rootUrl, string apiVersion)
        {
            // The wrapped provider builds the base document, so every operation it already
            // produces stays in the result.
            var swaggerDoc = defaultProvider.GetSwagger(rootUrl, apiVersion);

            // Add Token Model
            swaggerDoc.definitions.Add(L.BackendTokenSwaggerModel,
            new Schema
            {
                type = "object",
                properties = new Dictionary<string, Schema>
                    {
                        {"access_token", new Schema { type = "string" } },
                        {"token_type", new Schema { type = "string" } },
                        {"expires_in", new Schema { type = "integer", format = "int32" } }
                    }
            });

            // The endpoint is described by hand with its form fields; if the base document already
            // contains "/api/Login", this Add fails the same way.
            swaggerDoc.paths.Add("/api/Login",
            new PathItem
            {
                post = new Operation
                {
                    tags = new List<string> { "Authentication" },
                    operationId = "ApplicationOauth_Token",
                    consumes = new List<string>
                    {
                        "application/x-www-form-urlencoded"
                    },
                    parameters = new List<Parameter>
                    {
                        new Parameter { name = "tenantId", @in = "formData", required = true, type = "string", description = L.BackendTokenSwaggerTenantId },
                        new Parameter { name = "grant_type", @in = "formData", type = "string", description = L.BackendTokenSwaggerGrantType },
                        new Parameter { name = "username", @in = "formData", required = true, type = "string", description = L.BackendTokenSwaggerUsername },
                        new Parameter { name = "password", @in = "formData", type = "string", description = L.BackendTokenSwaggerPassword }
                    },
                    responses = new Dictionary<string, Response>
                    {
                        {
                            "200",
                            new Response
                            {
                                description = L.BackendTokenSwaggerResponse,
                                schema = new Schema { @ref = "#/definitions/TokenResponseModel" }
                            }
                        }
                    }
                }
            });

            // The document is returned with both additions on every call, since a new base
            // document is fetched each time.
            return swaggerDoc;
        }

    }
}
