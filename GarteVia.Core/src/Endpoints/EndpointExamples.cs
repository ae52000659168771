/*
 * Holds OpenAPI examples in a plain list; the generic subclass also keeps the endpoint instance
 * they describe, given at construction and replaceable later.
 */
using Microsoft.OpenApi.Any;
using Microsoft.OpenApi.Models;
using System.Collections.Generic;

namespace GarteVia.Core.Endpoints
{
    public class EndpointExamples : List<OpenApiExample>
    {

    }
    public class EndpointExamples<T> : EndpointExamples where T : IEndpoint
    {
        T endpoint;

        public T Endpoint
        {
            get { return endpoint; }
            set { endpoint = value; }
        }
        /// <summary>
        /// Only the endpoint is set here, so the example list starts empty.
        /// </summary>
        public EndpointExamples(T endpoint)
        {
            Endpoint = endpoint;
        }
    }
}
