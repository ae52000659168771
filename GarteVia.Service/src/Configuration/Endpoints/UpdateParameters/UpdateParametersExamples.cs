/*
 * Builds OpenAPI request examples for the update-parameters endpoint from the configuration keys
 * that start with "sp-remote". The constructor registers three examples on the base collection.
 * Each example class reads configuration once, when it is constructed, masks credentials and sets
 * Summary, Description and Value. Each Value nests the string fields under one property whose name
 * is a raw string literal.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.OpenApi.Any;
using Microsoft.OpenApi.Models;
using GarteVia.Core.Endpoints;

namespace GarteVia.Service.Configuration.Endpoints.UpdateParameters;

public partial class UpdateParametersExamples : EndpointExamples<UpdateParametersEndpoint>
{
    public UpdateParametersExamples(
      UpdateParametersEndpoint endpoint,
      IConfiguration configuration 
    ) : base(endpoint)
    {
       // Examples are added in this order: configuration values, empty values, empty password.
       AddRange([
          new UpdateParametersQueryDtoExample_ConfigurationValues(configuration),
          new UpdateParametersQueryDtoExample_EmptyValues(),
          new UpdateParametersQueryDtoExample_EmptyPassword(configuration)
       ]);
    }

    public class UpdateParametersQueryDtoExample_ConfigurationValues : OpenApiExample
    {
        public UpdateParametersQueryDtoExample_ConfigurationValues(
           IConfiguration configuration
        )
        {
            OpenApiObject? value = default;

            // Host and port are shown verbatim; a missing key becomes an empty string.
            var host = configuration["sp-remote-host"] ?? String.Empty; 
            var port = configuration["sp-remote-port"] ?? String.Empty; 
            // The API key and username are masked with asterisks whenever they are set and
            // non-empty, so secrets never reach the generated docs.
            var apiKey = !String.IsNullOrEmpty(configuration["sp-remote-api-key"]) ? "********" : String.Empty; 
            var username = !String.IsNullOrEmpty(configuration["sp-remote-username"]) ? "********" : String.Empty; 
            // Password uses a null check instead of IsNullOrEmpty, so a key set to "" still shows
            // "********". Only an absent key yields the "{!NO PASSWORD!}" marker.
            var password = configuration["sp-remote-password"] != null ? "********" : "{!NO PASSWORD!}"; 
            
            // The raw string key has no $ prefix, so its braces stay literal text. The nested
            // object carries the actual field values.
            value = new OpenApiObject
            {
                [""""                
                    {
                      """host""": "{host}",
                      "port": "{port}",
                      "apiKey": "{apiKey}",
                      "username": "{username}",
                      "password": "{password}"
                    }
                """"] = new OpenApiObject
                { 
                    ["host"] = new OpenApiString(host),
                    ["port"] = new OpenApiString(port),
                    ["apiKey"] = new OpenApiString(apiKey),
                    ["username"] = new OpenApiString(username),
                    ["password"] = new OpenApiString(password)
                }
            };
            Summary = "Configuration values";
            Description = "Parameters taken from the current configuration";
            Value = value;

        }
    }
    /// <summary>
    /// Reuses the same host, port and API key handling, but always sends an empty password.
    /// </summary>
    public class UpdateParametersQueryDtoExample_EmptyPassword : OpenApiExample
    {
        public UpdateParametersQueryDtoExample_EmptyPassword(
           IConfiguration configuration
        )
        {
            OpenApiObject? value = default; 

            var host = configuration["sp-remote-host"] ?? String.Empty; 
            var port = configuration["sp-remote-port"] ?? String.Empty; 
            var apiKey = !String.IsNullOrEmpty(configuration["sp-remote-api-key"]) ? "********" : String.Empty; 
            // Unlike the other example, a present username is masked even if empty. An absent key
            // yields the "{!NO USERNAME!}" marker.
            var username = configuration["sp-remote-username"] != null ? "********" : "{!NO USERNAME!}"; 

            // The key text lists no password, yet the inner object still includes "password" as an
            // empty string.
            value = new OpenApiObject
            {
                [""""                
                   {
                      "host": "{host}",
                      "port": "{port}",
                      "apiKey": "{apiKey}",
                      "username": "{String.Empty}"
                    }
                """"] = new OpenApiObject
                { 
                    ["host"] = new OpenApiString(host),
                    ["port"] = new OpenApiString(port),
                    ["apiKey"] = new OpenApiString(apiKey),
                    ["username"] = new OpenApiString(username),
                    ["password"] = new OpenApiString(String.Empty)
                }
            };
            Summary = "Empty password";
            Description = "Parameters taken from the current configuration without a password";
            Value = value;
        }
    }

}
