// Stand-in for Microsoft.Owin.OwinRequest (Microsoft.Owin, not served): the request keys of the OWIN environment.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Owin
{
    public class OwinRequest : IOwinRequest
    {
        public OwinRequest(IDictionary<string, object> environment)
        {
            Environment = environment;
        }

        public IDictionary<string, object> Environment { get; }

        public string Method => Get<string>("owin.RequestMethod");

        public string Scheme => Get<string>("owin.RequestScheme");

        public bool IsSecure => string.Equals(Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase);

        public PathString PathBase => new PathString(Get<string>("owin.RequestPathBase"));

        public PathString Path => new PathString(Get<string>("owin.RequestPath"));

        public QueryString QueryString => new QueryString(Get<string>("owin.RequestQueryString"));

        public Uri Uri
        {
            get
            {
                string host = Headers.TryGetValue("Host", out string[] hosts) && hosts.Length > 0 ? hosts[0] : "localhost";
                string query = QueryString.HasValue ? "?" + QueryString.Value : string.Empty;
                return new Uri(Scheme + "://" + host + PathBase.Value + Path.Value + query);
            }
        }

        public IDictionary<string, string[]> Headers => Get<IDictionary<string, string[]>>("owin.RequestHeaders");

        public Stream Body => Get<Stream>("owin.RequestBody");

        public string RemoteIpAddress => Get<string>("server.RemoteIpAddress");

        private T Get<T>(string key)
        {
            return Environment.TryGetValue(key, out object value) && value is T typed ? typed : default(T);
        }
    }
}
