// Written here: the client runtime of the gateway API (Gateway/Client) did not come with the commit; it holds what
// GatewayApi and the models call, and talks HTTP through RestSharp.
using System;
using System.Collections.Generic;

namespace Jalvavel.Hmi.Gateway.Client
{
    /// <summary>
    /// Settings of a gateway client.
    /// </summary>
    public class Configuration : IReadableConfiguration
    {
        /// <summary>
        /// A status of 400 or more, or no answer at all (status 0), becomes an ApiException.
        /// </summary>
        public static readonly ExceptionFactory DefaultExceptionFactory = (methodName, response) =>
        {
            var status = (int)response.StatusCode;
            if (status >= 400)
            {
                return new ApiException(status, string.Format("Error calling {0}: {1}", methodName, response.RawContent), response.RawContent, response.Headers);
            }
            if (status == 0)
            {
                return new ApiException(status, string.Format("Error calling {0}: {1}", methodName, response.ErrorText), response.ErrorText);
            }
            return null;
        };

        public Configuration()
        {
            DefaultHeaders = new Dictionary<string, string>();
            Timeout = 100000;
        }

        public virtual string BasePath { get; set; }

        public virtual IDictionary<string, string> DefaultHeaders { get; set; }

        public virtual int Timeout { get; set; }

        /// <summary>
        /// The second configuration's settings win; its headers are laid over the first's.
        /// </summary>
        public static IReadableConfiguration MergeConfigurations(IReadableConfiguration first, IReadableConfiguration second)
        {
            if (second == null) return first ?? GlobalConfiguration.Instance;

            var headers = new Dictionary<string, string>(first?.DefaultHeaders ?? new Dictionary<string, string>());
            foreach (var kvp in second.DefaultHeaders ?? new Dictionary<string, string>()) headers[kvp.Key] = kvp.Value;

            return new Configuration
            {
                BasePath = second.BasePath ?? first?.BasePath,
                DefaultHeaders = headers,
                Timeout = second.Timeout,
            };
        }
    }
}
