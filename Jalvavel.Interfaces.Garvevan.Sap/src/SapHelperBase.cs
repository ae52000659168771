/*
 * Wraps two OData clients aimed at the same service, a data service context of type T and a
 * Simple.OData.Client ODataClient, and hooks their request and response events so both share one
 * CSRF token, one cookie container and one stopwatch. Outgoing requests send the stored token, or
 * "fetch" when none is held, and responses replace it; the simple client also clears it when the
 * server answers "Required". Derived classes set one-shot fields before a call to add a query
 * fragment or rewrite a payload, and the hooks consume them. DecodeExcep walks an exception tree,
 * writes readable error lines and reports whether any error code is in its continue list. Dispose
 * unhooks the context events and detaches tracked entities and links.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Services.Client;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Net.Http;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Simple.OData.Client;
using Microsoft.Data.OData;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Net.Http.Headers;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    public abstract class SapHelperBase<T> : ISapHelper, IDisposable where T : DataServiceContext
    {
        /// <summary>
        /// Guards Dispose(bool) so the cleanup runs at most once.
        /// </summary>
        private bool disposedValue = false;

        protected const string dateZeroInterface = "20180101000000";

        protected bool debug;

        protected SapConnectionOptions connectionOptions;

        protected NetworkCredential netCredentials;

        /// <summary>
        /// Created on the first response that carries cookies, then attached to later requests of
        /// both clients so cookies set by the server are sent back.
        /// </summary>
        protected CookieContainer cookieContainer;

        /// <summary>
        /// CSRF token shared by both clients: set from response headers, sent on every request, and
        /// replaced by "fetch" whenever it is null or blank at send time.
        /// </summary>
        protected string sapToken;

        protected T dataContext;

        protected ODataClient simpleClient;

        protected ODataClientSettings simpleOdcSettings;

        /// <summary>
        /// One-shot query fragment: DataContextBuildingRequest splices it into the next context
        /// request URI and then clears it, so it must be set just before the call that needs it.
        /// </summary>
        protected string dataContextDeepSearchQuery;

        /// <summary>
        /// Called for every entity the context serializes, before the payload is traced; unlike the
        /// simple-client hook it is not cleared after use.
        /// </summary>
        protected Action<System.Data.Services.Client.ReadingWritingEntityEventArgs> dataContextAlterPayload;

        /// <summary>
        /// One-shot rewrite of the JSON body of the next POST or PUT sent by the simple client; it
        /// is set back to null after one use.
        /// </summary>
        protected Func<string, string> simpleClientAlterPayload;

        public abstract bool GetToken();

        /// <summary>
        /// Restarted when a request is sent and read when a response or entity arrives, so each
        /// trace line reports milliseconds since the previous event rather than total call time.
        /// </summary>
        private Stopwatch callTimer = new Stopwatch();

        /// <summary>
        /// Both clients get the same base URI, the same credentials and a 200-second timeout; the
        /// five event handlers subscribed here are the ones Dispose removes.
        /// </summary>
        internal SapHelperBase(SapConnectionOptions cnxOpt, T dataContextInstance, bool enableDebug = false)
        {
            this.debug = enableDebug;

            this.connectionOptions = new SapConnectionOptions(cnxOpt);
            this.connectionOptions.LoadIfCommon();
            this.dataContext = dataContextInstance;

            this.dataContext.WritingEntity += this.DataContextWritingEntity;
            this.dataContext.BuildingRequest += this.DataContextBuildingRequest;
            this.dataContext.ReadingEntity += this.DataContextReadingEntity;
            this.dataContext.ReceivingResponse += this.DataContextReceivingResponse;
            this.dataContext.SendingRequest2 += this.DataContextSendingRequest2;

            this.netCredentials = new NetworkCredential(this.connectionOptions.SapUserName, this.connectionOptions.SapPassword);

            this.dataContext.Credentials = this.netCredentials;

            // DataServiceContext.Timeout is in seconds, matching the 200-second RequestTimeout
            // given to the simple client below.
            this.dataContext.Timeout = 200;

            this.simpleOdcSettings = new ODataClientSettings(this.dataContext.BaseUri, this.netCredentials);
            this.simpleOdcSettings.OnApplyClientHandler = this.SimpleClientApplyHandler;

            // The simple client sends JSON and uses PUT for updates, while the context asks for
            // XML in DataContextSendingRequest2.
            this.simpleOdcSettings.PayloadFormat = ODataPayloadFormat.Json;
            this.simpleOdcSettings.PreferredUpdateMethod = ODataUpdateMethod.Put;

            this.simpleOdcSettings.RequestTimeout = TimeSpan.FromSeconds(200);
            this.simpleOdcSettings.BeforeRequest = this.SimpleClientBeforeRequest;
            this.simpleOdcSettings.AfterResponse = this.SimpleClientAfterResponse;
            // Trace output from the simple client is logged at Debug level; stt is a format string
            // and obj its argument.
            this.simpleOdcSettings.OnTrace = (stt, obj) =>
            {
                string msg = string.Format(stt, obj);
                Log.WriteLog(LogEventType.Debug, msg, "Boundary Gateway", "");
            };

            this.simpleClient = new ODataClient(this.simpleOdcSettings);
        }

        /// <summary>
        /// Fires once per entity read from a response, so in a feed each entity logs the time since
        /// the previous event.
        /// </summary>
        private void DataContextReadingEntity(object sender, System.Data.Services.Client.ReadingWritingEntityEventArgs e)
        {
            callTimer.Stop();

            Trace.Write(string.Format("Entity read at: {0} \n", DateTime.Now));
            Trace.Write(string.Format("Base URI: {0} \n", e.BaseUri));
            Trace.Write("Reading a ");
            Trace.Write(e.Entity.GetType().Name + " entity.\n");
            Trace.Write("Elapsed ms: ");
            Trace.WriteLine(callTimer.ElapsedMilliseconds);

            callTimer.Reset();
            callTimer.Start();
        }

        private void DataContextReceivingResponse(object sender, ReceivingResponseEventArgs e)
        {
            callTimer.Stop();
            Trace.Write($"Status code: {e.ResponseMessage?.StatusCode}");
            Trace.WriteLine($"Response in {callTimer.ElapsedMilliseconds}");
            callTimer.Reset();
            callTimer.Start();

            // Token and cookies are taken only from responses with status below 400; a "required"
            // token value is ignored here, so the old token is kept.
            if (e.ResponseMessage != null && e.ResponseMessage.StatusCode < 400)
            {
                // The header name is matched exactly; when the header is missing, FirstOrDefault
                // yields a default pair whose Value is null, which the blank check below skips.
                var tokenHeader = e.ResponseMessage.Headers.Where(kvp => kvp.Key == "x-csrf-token").FirstOrDefault();
                string newToken = tokenHeader.Value;
                if (!string.IsNullOrWhiteSpace(newToken))
                {
                    if (newToken.ToLower().Trim() != "required")
                    {
                        Log.WriteLog(LogEventType.Debug, "New token received", "VheoReader", "");
                        this.sapToken = newToken;
                    }
                }

                // Unlike the token lookup above, this header name is matched without regard to
                // case.
                var cookieHeader = e.ResponseMessage.Headers.Where(kvp => kvp.Key.ToLower().Trim() == "set-cookie").FirstOrDefault();
                string cookies = cookieHeader.Value;
                if (!string.IsNullOrWhiteSpace(cookies))
                {
                    // All cookies may arrive in one header joined by commas; the whole header is
                    // passed to SetCookies, which tells cookie separators from commas inside
                    // attributes such as an expiry date.
                    string[] bradavanCookies = new[] { cookies };
                    if (bradavanCookies.Length > 0)
                    {
                        if (this.cookieContainer == null)
                        {
                            this.cookieContainer = new CookieContainer();
                        }

                        foreach (string item in bradavanCookies)
                        {
                            Log.WriteLog(LogEventType.Debug, "New cookie received", "VheoReader", "");
                            // Cookies are stored against the service location, so the container
                            // returns them for requests to that URI.
                            this.cookieContainer.SetCookies(this.connectionOptions.SapODataServiceLocation, item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs just before each context request is sent: it supplies the token, asks for XML and
        /// attaches the shared cookies.
        /// </summary>
        private void DataContextSendingRequest2(object sender, SendingRequest2EventArgs e)
        {
            // "fetch" asks the server to return a new token in the response header, which
            // DataContextReceivingResponse then stores.
            if (string.IsNullOrWhiteSpace(this.sapToken)) { this.sapToken = "fetch"; }

            e.RequestMessage.SetHeader("x-csrf-token", this.sapToken);
            e.RequestMessage.SetHeader("Accept", "application/xml");

            // Cookies can only be attached when the request message is HttpWebRequest-based and a
            // container already exists.
            if (e.RequestMessage is HttpWebRequestMessage httpWebRequestMessage &&
                httpWebRequestMessage.HttpWebRequest != null &&
                this.cookieContainer != null)
            {
                httpWebRequestMessage.HttpWebRequest.CookieContainer = this.cookieContainer;
            }

            Log.WriteLog(LogEventType.Debug, $"Odata Url: {e.RequestMessage.Url}", "VheoReader", "");
            Log.WriteLog(LogEventType.Debug, $"Odata Method: {e.RequestMessage.Method}", "VheoReader", "");
            Trace.Write($"Request time: {DateTime.Now} \n");
            Trace.Write($"Request URL: {e.RequestMessage.Url} \n");
            Trace.Write(e.RequestMessage.Method + " \n");
            if (e.RequestMessage.Method == "POST") { Trace.Write("POST request\n"); }

            // Restarting here makes the next ReceivingResponse trace show the round-trip time.
            this.callTimer.Stop();
            callTimer.Reset();
            callTimer.Start();
        }

        /// <summary>
        /// Splices the deep-search fragment in as the second query parameter. Example: the query
        /// ?$filter=x&amp;$top=5 splits into [$filter=x, $top=5], the fragment D is inserted at
        /// index 1, and the rejoined query is $filter=x&amp;D&amp;$top=5.
        /// </summary>
        private void DataContextBuildingRequest(object sender, BuildingRequestEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.dataContextDeepSearchQuery))
            {
                UriBuilder builder = new UriBuilder(e.RequestUri);
                List<string> queryKeyVal = builder.Query.Split('&').ToList();
                // UriBuilder.Query returns the query with its leading '?', which would otherwise
                // stay inside the first pair.
                queryKeyVal[0] = queryKeyVal[0].TrimStart('?');
                queryKeyVal.Insert(1, this.dataContextDeepSearchQuery);
                string query = "";
                string prefix = "";
                foreach (string kv in queryKeyVal)
                {
                    query += prefix + kv;
                    prefix = "&";
                }

                builder.Query = query;

                e.RequestUri = builder.Uri;

                // Clearing it makes the fragment apply to one request only; a retry or later query
                // goes out without it.
                this.dataContextDeepSearchQuery = null;
            }
        }

        /// <summary>
        /// The alter hook runs before the trace, so the logged payload is the altered one.
        /// </summary>
        private void DataContextWritingEntity(object sender, System.Data.Services.Client.ReadingWritingEntityEventArgs e)
        {
            this.dataContextAlterPayload?.Invoke(e);

            Trace.Write(e.Data + "\n\n");

            if (this.debug)
            {
                Log.WriteLog(LogEventType.Debug, "SODATA:.", "Boundary Gateway", "");
                Log.WriteLog(LogEventType.Debug, $"{System.Environment.NewLine}{e.Data}", "Boundary Gateway", "");
                Log.WriteLog(LogEventType.Debug, "SODATA:.", "Boundary Gateway", "");
            }
        }

        /// <summary>
        /// Cleanup happens only when disposing is true; disposedValue is set either way, so a
        /// second call does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (this.dataContext != null)
                    {
                        this.dataContext.WritingEntity -= this.DataContextWritingEntity;
                        this.dataContext.BuildingRequest -= this.DataContextBuildingRequest;
                        this.dataContext.ReceivingResponse -= this.DataContextReceivingResponse;
                        this.dataContext.SendingRequest2 -= this.DataContextSendingRequest2;
                        this.dataContext.ReadingEntity -= this.DataContextReadingEntity;

                        // ToList takes a snapshot, so detaching inside the loop does not alter the
                        // sequence being walked.
                        foreach (var entity in this.dataContext.Entities.ToList())
                        {
                            this.dataContext.Detach(entity.Entity);
                            this.dataContext.Detach(entity);
                        }

                        foreach (var link in this.dataContext.Links.ToList())
                        {
                            this.dataContext.DetachLink(link.Source, link.SourceProperty, link.Target);
                        }

                        this.dataContext.Credentials = null;
                        this.dataContext = null;
                    }

                    // Only the reference is dropped; the settings callbacks are cleared below so
                    // the settings object no longer points back at this helper.
                    if (this.simpleClient != null)
                    {
                        this.simpleClient = null;
                    }

                    if (this.simpleOdcSettings != null)
                    {
                        this.simpleOdcSettings.BeforeRequest = null;
                        this.simpleOdcSettings.AfterResponse = null;
                        this.simpleOdcSettings.OnApplyClientHandler = null;
                        this.simpleOdcSettings.OnTrace = null;
                    }
                }

                this.disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            this.Dispose(true);
        }

        /// <summary>
        /// Appends one line per decoded error to sb and returns true when any error code found in
        /// ex or its inner exceptions, after Trim and ToLower, is in errorsToContinue. A null ex
        /// returns false, which also ends the recursion through InnerException. Example: an
        /// AggregateException wrapping one DataServiceClientException whose message is not XML
        /// leaves its own code empty, but the inner call sets code "ab" in its catch and returns
        /// true, so the aggregate returns true.
        /// </summary>
        public static bool DecodeExcep(Exception ex, StringBuilder sb)
        {
            bool retErrorCode = true;

            if (ex == null) { return false; }

            bool exitStatus = false;

            // Codes in this list make the method return true; they are compared after Trim and
            // ToLower.
            List<string> errorsToContinue = new List<string>() { "ab", };

            string xmlErrorCode = string.Empty;
            string xmlErrorMessage = string.Empty;
            string xmlShortText = string.Empty;

            if (ex is AggregateException ae)
            {
                Log.WriteLog(ex, "Boundary Gateway", "", false);

                sb.AppendLine(ex.Message);

                foreach (var i in ae.InnerExceptions)
                {
                    exitStatus |= DecodeExcep(i, sb);
                }
            }
            else if (ex is WebRequestException wRex)
            {
                Log.WriteLog(LogEventType.Information, wRex.Message, "Boundary Gateway", "");

                string xmlMsNameSpace = "http://schemas.microsoft.com/ado/2007/08/dataservices/metadata";
                try
                {
                    // XML branch: reads code, message and innererror from the first d:error
                    // element; any failure, including a missing element, falls through to the JSON
                    // branch.
                    XDocument theDoc = XDocument.Parse(wRex.Response);
                    XmlNamespaceManager namespaceManager = new XmlNamespaceManager(new NameTable());
                    namespaceManager.AddNamespace("d", xmlMsNameSpace);

                    var el = theDoc.XPathSelectElement("//d:error", namespaceManager);

                    xmlErrorCode = el.Element(XName.Get("code", xmlMsNameSpace)).Value;
                    xmlErrorMessage = el.Element(XName.Get("message", xmlMsNameSpace)).Value;
                    xmlShortText = el.Element(XName.Get("innererror", xmlMsNameSpace)).Value;

                    Log.WriteLog(LogEventType.Information, $"{xmlErrorCode}:{xmlErrorMessage}:{xmlShortText}", "Boundary Gateway", "");
                    sb.AppendLine($"{xmlErrorCode}:{xmlErrorMessage}:{xmlShortText}");
                }
                catch
                {
                    try
                    {
                        JObject theDoc = JObject.Parse(wRex.Response);
                        // "..message" selects every property named message at any depth; First()
                        // throws when there is none, which jumps to the outer catch that logs the
                        // raw response.
                        var dataTypesArray = theDoc.SelectTokens(@"..message");
                        if (dataTypesArray != null)
                        {
                            // Walks the children of the first message token; a child whose code is
                            // in the continue list is logged and sets the result to true, and a
                            // child lacking these members throws and is skipped.
                            foreach (dynamic el in dataTypesArray.First())
                            {
                                try
                                {
                                    xmlErrorMessage = (string)el?.message.value;
                                    xmlShortText = (string)el?.innererror;
                                    xmlErrorCode = (string)el?.code;

                                    if (!string.IsNullOrWhiteSpace(xmlErrorCode))
                                    {
                                        if (errorsToContinue.Contains(xmlErrorCode.Trim().ToLower()))
                                        {
                                            Log.WriteLog(LogEventType.Information, $"{xmlErrorCode}:{xmlErrorMessage}:{xmlShortText}", "Boundary Gateway", "");
                                            sb.AppendLine($"{xmlErrorCode}:{xmlErrorMessage}:{xmlShortText}");
                                            exitStatus |= retErrorCode;
                                        }
                                    }
                                }
                                catch
                                {
                                    // nop
                                }
                            }
                        }

                        // Reads error.message.value, error.innererror and error.code; if any of
                        // them is missing, it reads innererror.Errordetails.AdditionalMessage
                        // instead and forces code "ab", which makes the final return true.
                        dynamic dataTypesArr2 = theDoc.SelectToken(@"error");
                        xmlErrorMessage = (string)dataTypesArr2?.message.value;
                        xmlShortText = (string)dataTypesArr2?.innererror;
                        xmlErrorCode = (string)dataTypesArr2?.code;

                        if (xmlErrorMessage == null || xmlShortText == null || xmlErrorCode == null)
                        {
                            dataTypesArr2 = theDoc.SelectToken(@"innererror.Errordetails.AdditionalMessage");
                            xmlErrorMessage = (string)dataTypesArr2?.message.value;
                            xmlShortText = (string)dataTypesArr2?.innererror.ErrorType;

                            xmlErrorCode = "ab";
                        }

                        Log.WriteLog(LogEventType.Information, $"{xmlErrorCode}:{xmlErrorMessage}:{xmlShortText}", "Boundary Gateway", "");
                        sb.AppendLine($"{xmlErrorCode}:{xmlErrorMessage}:{xmlShortText}");
                    }
                    catch
                    {
                        Log.WriteLog(LogEventType.Information, "Response:", "Boundary Gateway", "");
                        Log.WriteLog(LogEventType.Information, wRex.Response, "Boundary Gateway", "");
                        Log.WriteLog(LogEventType.Information, "-------------------------", "Boundary Gateway", "");
                    }
                }

                // The inner exception is decoded after this response, so its lines follow these
                // ones in sb.
                exitStatus |= DecodeExcep(wRex.InnerException, sb);
            }
            else if (ex is DataServiceClientException dsc)
            {
                string xmlMsNameSpace = "http://schemas.microsoft.com/ado/2007/08/dataservices/metadata";
                try
                {
                    // The exception's Message text is parsed as XML and searched for a d:error
                    // element.
                    XDocument theDoc = XDocument.Parse(dsc.Message);
                    XmlNamespaceManager namespaceManager = new XmlNamespaceManager(new NameTable());
                    namespaceManager.AddNamespace("d", xmlMsNameSpace);

                    var el = theDoc.XPathSelectElement("//d:error", namespaceManager);

                    if (el != null)
                    {
                        xmlErrorCode = el.Element(XName.Get("code", xmlMsNameSpace)).Value;
                        xmlErrorMessage = el.Element(XName.Get("message", xmlMsNameSpace)).Value;
                        xmlShortText = el.Element(XName.Get("innererror", xmlMsNameSpace)).Value;
                        Log.WriteLog(LogEventType.Information, $"{xmlErrorCode}:{xmlErrorMessage}:{xmlShortText}", "Boundary Gateway", "");

                        sb.AppendLine($"{xmlErrorCode}:{xmlErrorMessage}:{xmlShortText}");
                    }

                    // "//message" has no prefix, so it matches only a message element in no
                    // namespace; when one is found, its message and innererror children are read
                    // and code "ab" is forced.
                    var el2 = theDoc.XPathSelectElement(@"//message", namespaceManager);

                    if (el2 != null)
                    {
                        xmlErrorCode = "ab";
                        xmlErrorMessage = el2.Element(XName.Get("message", xmlMsNameSpace)).Value;
                        xmlShortText = el2.Element(XName.Get("innererror", xmlMsNameSpace)).Value;

                        Log.WriteLog(LogEventType.Information, $"error:{xmlErrorMessage}:{xmlShortText}", "Boundary Gateway", "");
                        sb.AppendLine($"error:{xmlErrorMessage}:{xmlShortText}");
                    }
                }
                catch
                {
                    // Any parse or lookup failure still records the exception text with code "ab",
                    // so this branch returns true.
                    xmlErrorCode = "ab";
                    xmlErrorMessage = string.Empty;
                    xmlShortText = ex.Message;

                    Log.WriteLog(LogEventType.Information, $"error:{xmlErrorMessage}:{xmlShortText}", "Boundary Gateway", "");
                    sb.AppendLine($"error:{xmlErrorMessage}:{xmlShortText}");
                }

                exitStatus |= DecodeExcep(dsc.InnerException, sb);
            }
            else
            {
                // Other exception types log and append their message, then recurse into the inner
                // exception.
                Log.WriteLog(ex, "Boundary Gateway", "", false);

                sb.AppendLine(ex.Message);

                exitStatus |= DecodeExcep(ex.InnerException, sb);
            }

            // Combines the results from inner exceptions with this level's last code; for an
            // AggregateException or a plain exception that code stays empty.
            return ((exitStatus | errorsToContinue.Contains(xmlErrorCode.Trim().ToLower())));
        }

        /// <summary>
        /// Runs synchronously, so the payload rewrite and logging finish before the request is
        /// sent and errors here reach the caller.
        /// </summary>
        void SimpleClientBeforeRequest(HttpRequestMessage httpReqMess)
        {
            // Same token rule as the context hook, so both clients open a session by sending
            // "fetch".
            if (string.IsNullOrWhiteSpace(this.sapToken)) { this.sapToken = "fetch"; }

            httpReqMess.Headers.TryAddWithoutValidation("x-csrf-token", this.sapToken);
            // If-Match "*" matches any current version of the resource, so updates do not need a
            // specific ETag.
            httpReqMess.Headers.TryAddWithoutValidation("If-Match", "*");

            Log.WriteLog(LogEventType.Debug, $"Invoked Uri: {httpReqMess.RequestUri}", "Boundary Gateway", "");
            Log.WriteLog(LogEventType.Debug, $"Invoked Method: {httpReqMess.Method}", "Boundary Gateway", "");
            Trace.Write($"Request time: {DateTime.Now} \n");
            Trace.Write($"Request: {httpReqMess.RequestUri} \n");
            Trace.Write($"Request: {httpReqMess.Method} \n");

            if (httpReqMess.Method == HttpMethod.Post || httpReqMess.Method == HttpMethod.Put)
            {
                if (this.simpleClientAlterPayload != null)
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        // The body is buffered into memory, decoded as UTF-8, passed through the
                        // hook and replaced by new stream content; only Content-Type is set on
                        // that new content.
                        httpReqMess.Content.CopyToAsync(stream).GetAwaiter().GetResult();

                        string jsonPayload = Encoding.UTF8.GetString(stream.ToArray());

                        jsonPayload = this.simpleClientAlterPayload.Invoke(jsonPayload);

                        var mStream = new MemoryStream(Encoding.UTF8.GetBytes(jsonPayload));

                        httpReqMess.Content = new StreamContent(mStream);

                        httpReqMess.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                    }

                    // Cleared after one use, so each rewrite must be set again before the next
                    // update call.
                    this.simpleClientAlterPayload = null;
                }

                // The body is read again here for tracing and for debug logging.
                string payloadStr = string.Empty;
                if (httpReqMess.Content != null)
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        httpReqMess.Content.CopyToAsync(stream).GetAwaiter().GetResult();

                        payloadStr = Encoding.UTF8.GetString(stream.ToArray());
                    }
                }

                Trace.Write(payloadStr + "\n");

                if (this.debug && !string.IsNullOrWhiteSpace(payloadStr))
                {
                    Log.WriteLog(LogEventType.Debug, "PAYLOAD:", "Boundary Gateway", "");
                    Log.WriteLog(LogEventType.Debug, payloadStr, "Boundary Gateway", "");
                    Log.WriteLog(LogEventType.Debug, "-------------------------", "Boundary Gateway", "");
                }
            }
            else
            {
                Trace.Write("NO PAYLOAD\n");
            }

            // The timer starts here and is read in SimpleClientAfterResponse.
            this.callTimer.Reset();
            this.callTimer.Start();
        }

        /// <summary>
        /// The handler gets the shared container only if one already exists when this runs.
        /// </summary>
        void SimpleClientApplyHandler(HttpClientHandler httpClientHandler)
        {
            if (this.cookieContainer != null)
            {
                httpClientHandler.CookieContainer = this.cookieContainer;
            }
        }

        /// <summary>
        /// Takes token and cookies from every response whatever its status, unlike the context
        /// hook, which accepts only status below 400.
        /// </summary>
        void SimpleClientAfterResponse(HttpResponseMessage httpResMess)
        {
            this.callTimer.Stop();

            HttpStatusCode httpResStatCode = httpResMess.StatusCode;

            Trace.Write($"{httpResStatCode.ToString()} \n\n");

            Trace.WriteLine(this.callTimer.ElapsedMilliseconds);

            // A "Required" header value is the gateway asking for a token, so the stored one is
            // cleared and the next request fetches a new one; any other value replaces it.
            if (httpResMess.Headers.TryGetValues("x-csrf-token", out var bradavanCsrfToken))
            {
                // Only the first value of the header is read.
                string newToken = bradavanCsrfToken.First();
                if (newToken != null && newToken.Trim().ToLower() == "required")
                {
                    this.sapToken = null;
                }
                else
                {
                    this.sapToken = newToken;
                    Log.WriteLog(LogEventType.Debug, "New token received", "VheoReader", "");
                }
            }

            // Response header names are matched without regard to case, and each Set-Cookie value
            // is added to the container on its own.
            if (httpResMess.Headers.TryGetValues("Set-Cookie", out var bradavanCookies))
            {
                if (bradavanCookies.Count() > 0)
                {
                    if (this.cookieContainer == null)
                    {
                        this.cookieContainer = new CookieContainer();
                    }

                    foreach (var item in bradavanCookies)
                    {
                        Log.WriteLog(LogEventType.Debug, "New cookie received", "VheoReader", "");
                        this.cookieContainer.SetCookies(this.connectionOptions.SapODataServiceLocation, item);
                    }
                }
            }
        }
    }
}
