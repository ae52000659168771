/*
 * Wraps a single HttpClient to send synchronous GET and POST requests to the address built from a
 * WaBaseData object. The constructor validates that data and may set a Basic or Bearer
 * Authorization header once. Every later request reuses that header. Each request blocks on its
 * async calls and returns the response body as a string, or null on an exception. It records the
 * status code and the exception message in shared fields that callers read afterwards.
 */
using ZalneBex.Enums;
using EntryPointCaller = ZalneBex.Enums.EntryPointCaller;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mime;
using System.Text;
using System.Threading.Tasks;

namespace Jalvavel.Logic.Services.Base
{
    internal class WaEntryPointCaller : IDisposable
    {
        private WaBaseData connectionData = null;
        private HttpClient dataClient = null;

        private string lastException = null;

        /// <summary>
        /// Set back to 404 before every request, so it stays 404 when a request throws before any
        /// response arrives.
        /// </summary>
        private int lastStatusCode = 404;

        private int baseDataId = 0;

        public WaBaseData ConnectionData { get => connectionData; set => connectionData = value; }
        public string LastException { get => lastException; set => lastException = value; }
        public int LastStatusCode { get => lastStatusCode; set => lastStatusCode = value; }
        public int BaseDataId { get => baseDataId; set => baseDataId = value; }

        public WaEntryPointCaller(WaBaseData conn, bool ignoreUriInValidation = false, EntryPointCaller.AuthMethod aMethod = default(EntryPointCaller.AuthMethod))
        {
            if (conn == null)
            {
                throw new ArgumentNullException("Connection data is null");
            }

            connectionData = conn;

            // When ignoreUriInValidation is true, the validity check is asked to skip the URI
            // part.
            if (!connectionData.IsValid(ignoreUriInValidation))
            {
                throw new Exception("Connection Data is invalid");
            }

            dataClient = new HttpClient();

            // Basic is used only when credentials are present, and Bearer only when UserName is
            // non-empty; in any other case no Authorization header is set.
            if (aMethod == EntryPointCaller.AuthMethod.BASIC && conn.HasUserNameAndOrPwd())
            {
                dataClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", connectionData.GetCredentialCodifiedBase64());
            }
            else if (aMethod == EntryPointCaller.AuthMethod.BEARER && !string.IsNullOrEmpty(connectionData.UserName))
            {
                // In this case we will take the user name as the token and pass it in the header
                dataClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", connectionData.UserName);
            }
        }

        /// <summary>
        /// The replacement client has none of the default headers, including the Authorization
        /// header, that the constructor set.
        /// </summary>
        private void Reset()
        {
            if (dataClient != null)
            {
                dataClient.Dispose();
            }

            dataClient = new HttpClient();
        }

        public string HttpGet(string strAdditionalParameter = null)
        {
            Task<HttpResponseMessage> d;
            HttpResponseMessage h;
            Task<string> l;

            string ret = null;

            // sync is not a think...
            // if not, it will throw a Synchronization context ...
            try
            {
                lastException = null;
                lastStatusCode = 404;

                d = dataClient.GetAsync(connectionData.GetUri(strAdditionalParameter));
                // Blocks until the request finishes, so callers get a plain string instead of a
                // task.
                Task.WaitAll(d);

                h = d.Result;

                l = h.Content.ReadAsStringAsync();
                // Stored before the body read is awaited, so a failure while reading the body
                // still leaves the real status code. Non-success codes such as 500 do not throw,
                // so their body is returned like any other.
                lastStatusCode = (int)h.StatusCode;
                Task.WaitAll(l);
                ret = l.Result;
            }
            catch (Exception ex)
            {
                // Only the message is kept, and null is returned. Callers should check
                // LastException to tell a failure from a null body.
                lastException = ex.Message;
                return null;
            }

            return ret;
        }

        public string HttpPost(string strAdditionalParameter = null, string strBody = null, string mediaType = "application/xml")
        {
            Task<HttpResponseMessage> d;
            HttpResponseMessage h;
            Task<string> l;

            string ret = null;

            // sync is not a think...
            // if not, it will throw a Synchronization context ...
            try
            {
                lastException = null;
                lastStatusCode = 404;

                if (!string.IsNullOrEmpty(strBody))
                {
                    // The request is sent to the same URI as GET, with the body encoded as UTF-8
                    // under the given media type, XML by default.
                    d = dataClient.PostAsync(connectionData.GetUri(strAdditionalParameter), new StringContent(strBody, Encoding.UTF8, mediaType));
                }
                else
                {
                    // With no body, an empty StringContent is sent and mediaType is not applied.
                    d = dataClient.PostAsync(connectionData.GetUri(strAdditionalParameter), new StringContent(String.Empty));
                }

                Task.WaitAll(d);

                h = d.Result;

                l = h.Content.ReadAsStringAsync();
                lastStatusCode = (int)h.StatusCode;
                Task.WaitAll(l);
                ret = l.Result;
            }
            catch (Exception ex)
            {
                lastException = ex.Message;
                return null;
            }

            return ret;
        }

        public void Dispose()
        {
            if (dataClient != null)
            {
                dataClient.Dispose();
            }

            // After this, any request throws a NullReferenceException, which is caught, so the
            // call returns null.
            dataClient = null;
        }
    }
}
