// Stand-in for Microsoft.Owin.OwinResponse (Microsoft.Owin, not served): the response keys of the OWIN environment.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Microsoft.Owin
{
    public class OwinResponse : IOwinResponse
    {
        private readonly IDictionary<string, object> environment;

        public OwinResponse(IDictionary<string, object> environment)
        {
            this.environment = environment;
        }

        public int StatusCode
        {
            get { return environment.TryGetValue("owin.ResponseStatusCode", out object code) && code is int value ? value : 200; }
            set { environment["owin.ResponseStatusCode"] = value; }
        }

        public string ReasonPhrase
        {
            get { return environment.TryGetValue("owin.ResponseReasonPhrase", out object phrase) ? phrase as string : null; }
            set { environment["owin.ResponseReasonPhrase"] = value; }
        }

        public string ContentType
        {
            get { return Headers.TryGetValue("Content-Type", out string[] values) && values.Length > 0 ? values[0] : null; }
            set { Headers["Content-Type"] = new[] { value }; }
        }

        public IDictionary<string, string[]> Headers => (IDictionary<string, string[]>)environment["owin.ResponseHeaders"];

        public Stream Body => (Stream)environment["owin.ResponseBody"];

        public Task WriteAsync(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            return Body.WriteAsync(bytes, 0, bytes.Length);
        }
    }
}
