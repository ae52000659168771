// Stand-in for Swashbuckle.Application.HttpConfigurationExtensions (Swashbuckle.Core, not served):
// EnableSwagger serves a Swagger 2.0 document of the configuration's API descriptions at swagger/docs/{apiVersion}.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Swashbuckle.Swagger.Annotations;

namespace Swashbuckle.Application
{
    public static class HttpConfigurationExtensions
    {
        public static SwaggerEnabledConfiguration EnableSwagger(this HttpConfiguration httpConfig, Action<SwaggerDocsConfig> configure)
        {
            var docsConfig = new SwaggerDocsConfig();
            configure(docsConfig);
            httpConfig.Routes.MapHttpRoute("swagger_docs", "swagger/docs/{apiVersion}", null, null, new SwaggerDocsHandler(httpConfig, docsConfig));
            return new SwaggerEnabledConfiguration();
        }

        private sealed class SwaggerDocsHandler : HttpMessageHandler
        {
            private readonly HttpConfiguration httpConfig;
            private readonly SwaggerDocsConfig docsConfig;

            internal SwaggerDocsHandler(HttpConfiguration httpConfig, SwaggerDocsConfig docsConfig)
            {
                this.httpConfig = httpConfig;
                this.docsConfig = docsConfig;
            }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                var info = docsConfig.Info;
                var version = request.GetRouteData().Values["apiVersion"] as string;
                if (info == null || version != info.Version)
                {
                    return Task.FromResult(request.CreateResponse(HttpStatusCode.NotFound));
                }

                var summaries = docsConfig.XmlCommentPaths.Where(File.Exists)
                    .SelectMany(p => XDocument.Load(p).Descendants("member"))
                    .GroupBy(m => (string)m.Attribute("name"))
                    .ToDictionary(g => g.Key, g => ((string)g.First().Element("summary") ?? "").Trim());

                var paths = new JObject();
                foreach (ApiDescription api in httpConfig.Services.GetApiExplorer().ApiDescriptions)
                {
                    string path = "/" + api.RelativePath.Split('?')[0];
                    var pathItem = (JObject)paths[path] ?? new JObject();
                    paths[path] = pathItem;

                    var action = api.ActionDescriptor;
                    var swaggerOperation = action.GetCustomAttributes<SwaggerOperationAttribute>().FirstOrDefault();
                    var operation = new JObject
                    {
                        ["tags"] = new JArray(swaggerOperation?.Tags ?? new[] { action.ControllerDescriptor.ControllerName }),
                        ["operationId"] = swaggerOperation?.OperationId ?? action.ControllerDescriptor.ControllerName + "_" + action.ActionName,
                        ["parameters"] = new JArray(api.ParameterDescriptions.Select(p => new JObject
                        {
                            ["name"] = p.Name,
                            ["in"] = p.Source == ApiParameterSource.FromUri ? (api.RelativePath.Contains("{" + p.Name + "}") ? "path" : "query") : "body",
                            ["required"] = !p.ParameterDescriptor.IsOptional,
                        })),
                        ["responses"] = new JObject { ["200"] = new JObject { ["description"] = "OK" } },
                    };
                    string memberPrefix = "M:" + action.ControllerDescriptor.ControllerType.FullName + "." + action.ActionName;
                    string summary = summaries.Where(s => s.Key == memberPrefix || s.Key.StartsWith(memberPrefix + "(")).Select(s => s.Value).FirstOrDefault();
                    if (!string.IsNullOrEmpty(summary))
                    {
                        operation["summary"] = summary;
                    }

                    pathItem[api.HttpMethod.Method.ToLowerInvariant()] = operation;
                }

                var document = new JObject
                {
                    ["swagger"] = "2.0",
                    ["info"] = new JObject { ["version"] = info.Version, ["title"] = info.Title, ["description"] = info.DescriptionText },
                    ["host"] = request.RequestUri.Authority,
                    ["schemes"] = new JArray(request.RequestUri.Scheme),
                    ["paths"] = paths,
                };
                return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK)
                {
                    Content = new StringContent(document.ToString(), Encoding.UTF8, "application/json"),
                });
            }
        }
    }
}
