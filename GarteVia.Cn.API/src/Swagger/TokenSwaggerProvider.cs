/*
 * Wraps another Swagger provider and, after it builds the document, adds a form-encoded POST
 * /token operation and a schema for its fields, so the token endpoint appears in the generated
 * docs. GetSwagger delegates first, then changes the returned document before handing it back.
 */
using Swashbuckle.Swagger;
using System.Collections.Generic;

namespace GarteVia.Cn.API.Swagger
{
    public class TokenSwaggerProvider : ISwaggerProvider
    {
        /// <summary>
        /// Builds the base document; it must be non-null, since GetSwagger calls it without a
        /// check.
        /// </summary>
        private ISwaggerProvider defaultProvider;

        public TokenSwaggerProvider(ISwaggerProvider defaultProvider)
        {
            this.defaultProvider = defaultProvider;
        }

        public SwaggerDocument GetSwagger(string rootUrl, string apiVersion)
        {
            var doc = defaultProvider.GetSwagger(rootUrl, apiVersion);

            // Dictionary.Add throws if the base document already holds this key, so decorating the
            // same document twice, or a real type with this name, makes the call fail.
            doc.definitions.Add("TokenUsernamePassword", new Schema
            {
                type = "object",
                properties = new Dictionary<string, Schema> {
                    {"username", new Schema { type = "string" } },
                    {"password", new Schema { type = "string", format = "password" } },
                    {"grant_type", new Schema { type = "string" } }
                }
            });

            doc.paths.Add("/token", new PathItem
            {
                post = new Operation
                {
                    tags = new List<string> { "Token" },
                    operationId = "getToken",
                    consumes = new List<string> { "application/x-www-form-urlencoded" },
                    parameters = new List<Parameter> {
                        new Parameter { name = "username", @in = "formData", @type = "string", description = "Username", required = true},
                        new Parameter { name = "password", @in = "formData", @type = "string", description = "Password" },
                        new Parameter { name = "grant_type", @in = "formData", @type = "string", description = "Grant Type", required = true },
                        new Parameter { name = "client_id", @in = "formData", @type = "string", description = "Client Id" }
                    },
                    responses = new Dictionary<string, Response>
                    {
                        {"200" , new Response { description = "Successful login", schema = new Schema { @ref = "#/definitions/AuthenticationToken"} } },
                    }
                }
            });

            return doc;
        }
    }

}
