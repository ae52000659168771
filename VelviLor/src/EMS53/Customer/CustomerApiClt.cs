/*
 * Wraps an HTTP customer API in three operations: create a customer from a JSON body, search
 * customers by query-string filters, and fetch one customer by id. Each async method builds a
 * request from the instance's base URL and sends it through the HttpClient given to the
 * constructor. It then merges response and content headers into one dictionary and maps the status
 * code to a deserialized result or a CustomerApiExcept carrying status, body text and headers.
 * Success bodies pass through ReadObjectResponseAsync, and query and path values through
 * ConvertToString. Each synchronous method runs its async counterpart on the thread pool and
 * blocks for the result.
 */
namespace VelviLor.EMS53.Customer
{

    #pragma warning disable 1591

	/// <summary>
	/// Derives from ApiClt. Instance state is only the base URL, the HttpClient, the JSON settings
	/// and the ReadResponseAsString switch. Everything a single request needs (builder, request,
	/// response, header dictionary) lives in locals of the method making that call.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
	public class CustomerApiClt : ApiClt
	{
        /// <summary>
        /// Holds the value after the BaseUrl setter has appended its suffix, so each method appends
        /// its request path directly after it.
        /// </summary>
        private string _baseUrl;
        /// <summary>
        /// Supplied by the caller and reused for every request. The methods never dispose it,
        /// because their disposeClient_ flag stays false.
        /// </summary>
        private System.Net.Http.HttpClient _httpClient;
        /// <summary>
        /// Shared by all instances. The Lazy is created with thread safety on, so the settings are
        /// built once on first use even if several threads read the value at the same moment.
        /// </summary>
        private static System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(CreateSerializerSettings, true);

        /// <summary>
        /// When non-null, replaces the shared settings for this instance. It then governs both
        /// request serialization and response deserialization.
        /// </summary>
        private Newtonsoft.Json.JsonSerializerSettings _instanceSettings;
        /// <summary>
        /// Selects how ReadObjectResponseAsync reads a success body: buffered as text when true,
        /// streamed straight into the deserializer when false.
        /// </summary>
        private bool _readResponseAsString = false;
        /// <summary>
        /// Assigns through the property rather than the field, so the suffix rule of the setter
        /// already holds for the first request.
        /// </summary>
        public CustomerApiClt(string baseUrl, System.Net.Http.HttpClient httpClient)
        {
			BaseUrl = baseUrl;
			_httpClient = httpClient;
		}

        /// <summary>
        /// Returns plain Newtonsoft defaults. It is reached only through the Lazy field, so it runs
        /// at most once.
        /// </summary>
        private static Newtonsoft.Json.JsonSerializerSettings CreateSerializerSettings()
        {
            return new Newtonsoft.Json.JsonSerializerSettings();
        }

		public string BaseUrl
        {
            get { return _baseUrl; }
            // A null or empty value is stored unchanged, and requests then use the relative path
            // alone. Otherwise the suffix from afl.kcm is appended only when missing, so assigning
            // a URL that already ends with it does not double it.
            set
            {
                _baseUrl = value;
                if (!string.IsNullOrEmpty(_baseUrl))
                    if (!_baseUrl.EndsWith(afl.kcm(154649)))
                        _baseUrl += afl.kcm(154649);
            }
        }

        /// <summary>
        /// Per-instance settings take priority. Without them, the shared default is used, and the
        /// first read creates it.
        /// </summary>
        protected Newtonsoft.Json.JsonSerializerSettings JsonSerializerSettings
		{
			get { return _instanceSettings ?? _settings.Value; }
		}

		/// <returns>Ok</returns>
		/// <exception cref="CustomerApiExcept">A server side error occurred. See the .Content, .Headers, and .Response properties for details more information.</exception>
		public virtual AddCustomerResponse AddCustomer(AddCustomerBody body, string comments = null, bool? returnResource = null)
		{
			// Runs the async call on a thread-pool thread, so a captured synchronization context
			// cannot deadlock the blocking wait. GetAwaiter().GetResult() rethrows the original
			// exception instead of an AggregateException. No cancellation is possible through this
			// overload.
			return System.Threading.Tasks.Task.Run(async () => await AddCustomerAsync(body, comments, returnResource, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
		}

		/// <returns>Ok</returns>
		/// <exception cref="CustomerApiExcept">A server side error occurred. See the .Content, .Headers, and .Response properties for details more information.</exception>
		public virtual async System.Threading.Tasks.Task<AddCustomerResponse> AddCustomerAsync(AddCustomerBody body, string comments = null, bool? returnResource = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
		{
            // Rejects a missing body before any request object is built, so no network call
            // happens.
            if (body == null)
                throw new System.ArgumentNullException(afl.kcm(155191));
			
			// client_ is the caller's HttpClient. disposeClient_ is never set to true, so the
			// outer finally leaves it open for later calls.
			var client_ = _httpClient;
			var disposeClient_ = false;
			try
			{
				using (var request_ = new System.Net.Http.HttpRequestMessage())
				{
					// Serializes the body into memory with the effective JSON settings. The media
					// type parsed next is used both as the content type of this body and as the
					// Accept header.
					var content_ = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(body, JsonSerializerSettings));
					content_.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(afl.kcm(155213));
					request_.Method = new System.Net.Http.HttpMethod(afl.kcm(155186));
					request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(afl.kcm(155213)));
					request_.Content = content_;
					
                    var url_ = new System.Text.StringBuilder();
                    if (!string.IsNullOrEmpty(_baseUrl))
                        url_.Append(_baseUrl);
                    // Appends the operation path right after the base URL. The '?' is added
                    // unconditionally and removed later if no parameter follows it.
                    url_.Append(afl.kcm(155268));
                    url_.Append('?');
                    // Only non-null optional arguments become query parameters. Name and value are
                    // both percent-escaped, and every pair ends with '&' so pairs can be chained
                    // without tracking which one came first.
                    if (comments != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(155372))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(comments, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (returnResource != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(152981))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(returnResource, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // Drops the last character: the '&' after the final pair, or the lone '?' when
                    // nothing was added. Example: comments "a b" and returnResource true give
                    // "...?<name>=a%20b&<name>=true&", which becomes
                    // "...?<name>=a%20b&<name>=true".
                    url_.Length--;
                    
                    // RelativeOrAbsolute accepts the path alone when the base URL is empty.
                    // HttpClient can resolve such a relative URI only through its own BaseAddress.
                    request_.RequestUri = new System.Uri(url_.ToString(), System.UriKind.RelativeOrAbsolute);
					
					// ResponseHeadersRead completes once the headers arrive and leaves the body
					// unread on the connection. That is why the response must be disposed in the
					// finally below, on every exit path.
					var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
					// Stays true on every path, so the finally disposes the response after a
					// successful read as well as after any throw.
					var disposeResponse_ = true;
					try
					{
						{
						    // Combines response headers and content headers into one dictionary
						    // that every exception receives. Content headers are copied second, so
						    // one sharing a key with a response header overwrites it.
						    var headers_ = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
						    foreach (var item_ in response_.Headers)
						        headers_[item_.Key] = item_.Value;
						    if (response_.Content != null && response_.Content.Headers != null)
						    {
						        foreach (var item_ in response_.Content.Headers)
						            headers_[item_.Key] = item_.Value;
						    }

						    var status_ = (int)response_.StatusCode;
						    // 201 is the only status treated as success here. Any other 2xx
						    // reaches the final branch and throws.
						    if (status_ == 201)
						    {
						        var objectResponse_ = await ReadObjectResponseAsync<AddCustomerResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
						        // A body that deserializes to null is treated as an error, as is
						        // content that is absent, which makes ReadObjectResponseAsync
						        // return default. The exception keeps the body text only when
						        // ReadResponseAsString was on.
						        if (objectResponse_.Object == null)
						        {
						            throw new CustomerApiExcept(afl.kcm(152998), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
						        }
						        return objectResponse_.Object;
						    }
						    else
						    if (status_ == 400)
						    {
						        // For each listed error status, the body is read as text (empty
						        // when there is no content) and stored in the exception with the
						        // status and headers. Each status has its own fixed message.
						        var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
						        throw new CustomerApiExcept(afl.kcm(153052), (int)response_.StatusCode, responseText_, headers_, null);
						    }
						    else
						    if (status_ == 401)
						    {
						        var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
						        throw new CustomerApiExcept(afl.kcm(153040), (int)response_.StatusCode, responseText_, headers_, null);
						    }
						    else
						    if (status_ == 403)
						    {
						        var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
						        throw new CustomerApiExcept(afl.kcm(153059), (int)response_.StatusCode, responseText_, headers_, null);
						    }
						    else
						    if (status_ == 500)
						    {
						        var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
						        throw new CustomerApiExcept(afl.kcm(153081), (int)response_.StatusCode, responseText_, headers_, null);
						    }
						    else
						    if (status_ == 503)
						    {
						        var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
						        throw new CustomerApiExcept(afl.kcm(152579), (int)response_.StatusCode, responseText_, headers_, null);
						    }
						    else
						    {
						        // Any status not listed gets a message built from two fixed parts
						        // around the numeric status. Unlike the listed cases, missing
						        // content here leaves the text null rather than empty.
						        var responseText_ = (response_.Content == null) ? null : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
						        throw new CustomerApiExcept(afl.kcm(152668) + (int)response_.StatusCode + afl.kcm(152783), (int)response_.StatusCode, responseText_, headers_, null);
						    }
						}
					}
					finally
					{
						if (disposeResponse_)
							response_.Dispose();
					}
				}
			}
			finally
			{
				if (disposeClient_)
					client_.Dispose();
			}
		}

		/// <returns>Ok</returns>
		/// <exception cref="CustomerApiExcept">A server side error occurred. See the .Content, .Headers, and .Response properties for details more information.</exception>
		public virtual SearchCustomerResponse SearchCustomers(string id = null, string name = null, string identifier = null, string externalId = null, string refId = null, string crmId = null, string description = null, string marketGroupId = null, string marketGroupName = null, State? state = null, string contactEmailId = null, string contactId = null, string contactExternalId = null, int? pageStartIndex = null, int? pageSize = null, SearchPattern? searchPattern = null, SortByAsc? sortByAsc = null, SortByDesc? sortByDesc = null, string creationDateFrom = null, string creationDateTo = null, string raw = null, string embed = null)
		{
			// Blocking wrapper, forwarding every filter unchanged to SearchCustomersAsync with no
			// cancellation.
			return System.Threading.Tasks.Task.Run(async () => await SearchCustomersAsync(id, name, identifier, externalId, refId, crmId, description, marketGroupId, marketGroupName, state, contactEmailId, contactId, contactExternalId, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc, creationDateFrom, creationDateTo, raw, embed, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
		}

		/// <returns>Ok</returns>
		/// <exception cref="CustomerApiExcept">A server side error occurred. See the .Content, .Headers, and .Response properties for details more information.</exception>
		public virtual async System.Threading.Tasks.Task<SearchCustomerResponse> SearchCustomersAsync(string id = null, string name = null, string identifier = null, string externalId = null, string refId = null, string crmId = null, string description = null, string marketGroupId = null, string marketGroupName = null, State? state = null, string contactEmailId = null, string contactId = null, string contactExternalId = null, int? pageStartIndex = null, int? pageSize = null, SearchPattern? searchPattern = null, SortByAsc? sortByAsc = null, SortByDesc? sortByDesc = null, string creationDateFrom = null, string creationDateTo = null, string raw = null, string embed = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
		{
			// Same request and response flow as AddCustomerAsync, but with no request body and no
			// content type. The only input is the query string.
			var client_ = _httpClient;
			var disposeClient_ = false;
			try
			{
				using (var request_ = new System.Net.Http.HttpRequestMessage())
				{
					request_.Method = new System.Net.Http.HttpMethod(afl.kcm(153366));
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(afl.kcm(153362)));
                    var url_ = new System.Text.StringBuilder();
                    if (!string.IsNullOrEmpty(_baseUrl))
                        url_.Append(_baseUrl);
                    url_.Append(afl.kcm(153377));
                    // The '?' is written even when every filter is null. The trim after the last
                    // filter removes it, leaving the bare path.
                    url_.Append('?');
                    // Each filter is added only when non-null, in the fixed order below. An empty
                    // string is not null, so it still adds the parameter name with an empty value.
                    if (id != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(153479))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (name != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(153537))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(name, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (identifier != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(153585))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(identifier, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (externalId != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(153094))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(externalId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (refId != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(153115))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(refId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (crmId != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(153109))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(crmId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (description != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(153135))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(description, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (marketGroupId != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(153123))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(marketGroupId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (marketGroupName != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(153141))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(marketGroupName, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // Nullable enum filters go through ConvertToString. The query carries the
                    // member's EnumMember value when it has one, the member name when that
                    // attribute's Value is null, and the underlying number when the attribute is
                    // absent.
                    if (state != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(153180))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(state, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (contactEmailId != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(153213))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(contactEmailId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (contactId != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(153230))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(contactId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (contactExternalId != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(153220))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(contactExternalId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // Paging values are formatted with invariant culture. For example, 25 becomes
                    // "25" with no group separators, whatever the thread culture is.
                    if (pageStartIndex != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(153234))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(pageStartIndex, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (pageSize != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(153251))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(pageSize, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (searchPattern != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(153274))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(searchPattern, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (sortByAsc != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(153292))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(sortByAsc, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (sortByDesc != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(153282))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(sortByDesc, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // Date bounds are passed as strings exactly as given, only escaped. No parsing
                    // or formatting of dates happens on this side.
                    if (creationDateFrom != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(153335))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(creationDateFrom, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (creationDateTo != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(174361))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(creationDateTo, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (raw != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(174368))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(raw, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (embed != null)
                    {
                        url_.Append(System.Uri.EscapeDataString(afl.kcm(174386))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(embed, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // Removes the trailing '&', or the lone '?' when no filter was set. With only
                    // pageSize 10, the URL ends "?<name>=10".
                    url_.Length--;
                    
                    request_.RequestUri = new System.Uri(url_.ToString(), System.UriKind.RelativeOrAbsolute);
					
					var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
					var disposeResponse_ = true;
					try
					{
						{
						    var headers_ = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
						    foreach (var item_ in response_.Headers)
						        headers_[item_.Key] = item_.Value;
						    if (response_.Content != null && response_.Content.Headers != null)
						    {
						        foreach (var item_ in response_.Content.Headers)
						            headers_[item_.Key] = item_.Value;
						    }

						    var status_ = (int)response_.StatusCode;
						    // Only 200 counts as success for a search. A null deserialized body is
						    // still an error, as in the other calls.
						    if (status_ == 200)
						    {
						        var objectResponse_ = await ReadObjectResponseAsync<SearchCustomerResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
						        if (objectResponse_.Object == null)
						        {
						            throw new CustomerApiExcept(afl.kcm(174422), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
						        }
						        return objectResponse_.Object;
						    }
						    else
						    if (status_ == 400)
						    {
						        var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
						        throw new CustomerApiExcept(afl.kcm(174528), (int)response_.StatusCode, responseText_, headers_, null);
						    }
						    else
						    if (status_ == 401)
						    {
						        var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
						        throw new CustomerApiExcept(afl.kcm(174548), (int)response_.StatusCode, responseText_, headers_, null);
						    }
						    else
						    if (status_ == 403)
						    {
						        var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
						        throw new CustomerApiExcept(afl.kcm(174564), (int)response_.StatusCode, responseText_, headers_, null);
						    }
						    else
						    if (status_ == 500)
						    {
						        var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
						        throw new CustomerApiExcept(afl.kcm(174586), (int)response_.StatusCode, responseText_, headers_, null);
						    }
						    else
						    if (status_ == 503)
						    {
						        var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
						        throw new CustomerApiExcept(afl.kcm(174084), (int)response_.StatusCode, responseText_, headers_, null);
						    }
						    else
						    {
						        var responseText_ = (response_.Content == null) ? null : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
						        throw new CustomerApiExcept(afl.kcm(174096) + (int)response_.StatusCode + afl.kcm(174168), (int)response_.StatusCode, responseText_, headers_, null);
						    }
						}
					}
					finally
					{
						if (disposeResponse_)
							response_.Dispose();
					}
				}
			}
			finally
			{
				if (disposeClient_)
					client_.Dispose();
			}
		}

		/// <returns>Ok</returns>
		/// <exception cref="CustomerApiExcept">A server side error occurred. See the .Content, .Headers, and .Response properties for details more information.</exception>
		public virtual GetCustomerResponse GetCustomer(string customerId)
		{
			return System.Threading.Tasks.Task.Run(async () => await GetCustomerAsync(customerId, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
		}

		/// <returns>Ok</returns>
		/// <exception cref="CustomerApiExcept">A server side error occurred. See the .Content, .Headers, and .Response properties for details more information.</exception>
		public virtual async System.Threading.Tasks.Task<GetCustomerResponse> GetCustomerAsync(string customerId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
		{
            // A null id is rejected before any request is built. An empty string passes this check
            // and produces a URL that ends at the path prefix.
            if (customerId == null)
                throw new System.ArgumentNullException(afl.kcm(174334));
			
			var client_ = _httpClient;
			var disposeClient_ = false;
			try
			{
				using (var request_ = new System.Net.Http.HttpRequestMessage())
				{
					request_.Method = new System.Net.Http.HttpMethod(afl.kcm(174866));
                    request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(afl.kcm(174909)));
                    var url_ = new System.Text.StringBuilder();
                    if (!string.IsNullOrEmpty(_baseUrl))
                        url_.Append(_baseUrl);
                    url_.Append(afl.kcm(174940));
                    // The id is escaped as a single path segment, so a '/' inside it becomes "%2F"
                    // and cannot add path levels. This call builds no query string.
                    url_.Append(System.Uri.EscapeDataString(ConvertToString(customerId, System.Globalization.CultureInfo.InvariantCulture)));
                    
                    request_.RequestUri = new System.Uri(url_.ToString(), System.UriKind.RelativeOrAbsolute);
					
					var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
					var disposeResponse_ = true;
					try
					{
						{
						    var headers_ = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
						    foreach (var item_ in response_.Headers)
						        headers_[item_.Key] = item_.Value;
						    if (response_.Content != null && response_.Content.Headers != null)
						    {
						        foreach (var item_ in response_.Content.Headers)
						            headers_[item_.Key] = item_.Value;
						    }

						    var status_ = (int)response_.StatusCode;
						    // Only 200 counts as success. 404 is handled separately from the other
						    // errors, so a missing customer gets its own message while still
						    // throwing.
						    if (status_ == 200)
						    {
						        var objectResponse_ = await ReadObjectResponseAsync<GetCustomerResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
						        if (objectResponse_.Object == null)
						        {
						            throw new CustomerApiExcept(afl.kcm(174798), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
						        }
						        return objectResponse_.Object;
						    }
						    else
						    if (status_ == 400)
						    {
						        var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
						        throw new CustomerApiExcept(afl.kcm(174820), (int)response_.StatusCode, responseText_, headers_, null);
						    }
						    else
						    if (status_ == 401)
						    {
						        var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
						        throw new CustomerApiExcept(afl.kcm(174840), (int)response_.StatusCode, responseText_, headers_, null);
						    }
						    else
						    if (status_ == 403)
						    {
						        var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
						        throw new CustomerApiExcept(afl.kcm(175371), (int)response_.StatusCode, responseText_, headers_, null);
						    }
						    else
						    if (status_ == 404)
						    {
						        var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
						        throw new CustomerApiExcept(afl.kcm(175361), (int)response_.StatusCode, responseText_, headers_, null);
						    }
						    else
						    if (status_ == 500)
						    {
						        var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
						        throw new CustomerApiExcept(afl.kcm(175383), (int)response_.StatusCode, responseText_, headers_, null);
						    }
						    else
						    if (status_ == 503)
						    {
						        var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
						        throw new CustomerApiExcept(afl.kcm(175393), (int)response_.StatusCode, responseText_, headers_, null);
						    }
						    else
						    {
						        var responseText_ = (response_.Content == null) ? null : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
						        throw new CustomerApiExcept(afl.kcm(175464) + (int)response_.StatusCode + afl.kcm(175532), (int)response_.StatusCode, responseText_, headers_, null);
						    }
						}
					}
					finally
					{
						if (disposeResponse_)
							response_.Dispose();
					}
				}
			}
			finally
			{
				if (disposeClient_)
					client_.Dispose();
			}
		}
		
		/// <summary>
		/// Read by ReadObjectResponseAsync on each success path. Changing it affects every later
		/// call made on this instance.
		/// </summary>
		public bool ReadResponseAsString
		{
			get { return _readResponseAsString; }
            set { _readResponseAsString = value; }
		}
		
		/// <summary>
		/// Returns the entire content as a string, decoded according to HttpContent's own charset
		/// handling.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		private static System.Threading.Tasks.Task<string> ReadAsStringAsync(System.Net.Http.HttpContent content, System.Threading.CancellationToken cancellationToken)
		{
            return content.ReadAsStringAsync();
		}
		
		/// <summary>
		/// Returns the content stream. The caller owns it and disposes it through its using block.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		private static System.Threading.Tasks.Task<System.IO.Stream> ReadAsStreamAsync(System.Net.Http.HttpContent content, System.Threading.CancellationToken cancellationToken)
		{
            return content.ReadAsStreamAsync();
		}

		/// <summary>
		/// Pairs the deserialized object with the raw body text. Text is empty whenever the body
		/// was streamed, so exceptions carry the body only when ReadResponseAsString is true.
		/// </summary>
		protected struct ObjectResponseResult<T>
		{
			private readonly T _object;
            private readonly string _text;
			public ObjectResponseResult(T responseObject, string responseText)
			{
				_object = responseObject;
				_text = responseText;
			}
			
			public T Object
			{ 
				get { return _object; }
			}
			
			public string Text 
			{
                get { return _text; }
			}
		}

		/// <summary>
		/// If the response or its content is missing, returns default(T) with empty text, and
		/// callers then throw their null-object error. Otherwise the body is either read fully as
		/// text first or deserialized straight from the stream. In both cases a JsonException is
		/// wrapped in CustomerApiExcept with the status, headers and the original exception as
		/// inner exception.
		/// </summary>
		protected virtual async System.Threading.Tasks.Task<ObjectResponseResult<T>> ReadObjectResponseAsync<T>(System.Net.Http.HttpResponseMessage response, System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers, System.Threading.CancellationToken cancellationToken)
		{
			if (response == null || response.Content == null)
			{
				return new ObjectResponseResult<T>(default(T), string.Empty);
			}

            if (ReadResponseAsString)
            {
				// Buffers the whole body so the same text can be deserialized and also reported if
				// deserialization fails.
				var responseText = await ReadAsStringAsync(response.Content, cancellationToken).ConfigureAwait(false);
                try
                {
                    var typedBody = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(responseText, JsonSerializerSettings);
                    return new ObjectResponseResult<T>(typedBody, responseText);
                }
                catch (Newtonsoft.Json.JsonException exception)
                {
                    // The message includes the full name of the target type, so the failing
                    // response shape can be identified.
                    var message = afl.kcm(152623) + typeof(T).FullName + afl.kcm(152708);
                    throw new CustomerApiExcept(message, (int)response.StatusCode, responseText, headers, exception);
                }
            }
            else
            try
            {
                // The three usings dispose the stream, reader and JSON reader in reverse order.
                // The response itself is disposed by the calling method.
                using (var responseStream = await ReadAsStreamAsync(response.Content, cancellationToken).ConfigureAwait(false))
                using (var streamReader = new System.IO.StreamReader(responseStream))
                using (var jsonTextReader = new Newtonsoft.Json.JsonTextReader(streamReader))
                {
                    // Builds a serializer from the effective settings on every call, so changes to
                    // those settings apply to the next read.
                    var serializer = Newtonsoft.Json.JsonSerializer.Create(JsonSerializerSettings);
                    var typedBody = serializer.Deserialize<T>(jsonTextReader);
                    return new ObjectResponseResult<T>(typedBody, string.Empty);
                }
            }
            catch (Newtonsoft.Json.JsonException exception)
            {
                var message = afl.kcm(152706) + typeof(T).FullName + afl.kcm(152708);
                // No text is available in streaming mode, so the exception gets an empty body and
                // relies on the inner exception for detail.
                throw new CustomerApiExcept(message, (int)response.StatusCode, string.Empty, headers, exception);
            }
		}

        /// <summary>
        /// Formats a value for a URL. Null becomes an empty string and bools become lowercase.
        /// Enums follow their EnumMember value, name or number. Byte arrays become Base64, and
        /// other arrays are formatted element by element and joined with a fixed separator.
        /// Everything else goes through Convert.ToString with the given culture.
        /// </summary>
        private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value == null)
            {
                return "";
            }
            else if (value is System.Enum)
            {
                // GetName returns null for a value that is not a declared member, for example a
                // cast of 99. That case skips every check below and falls through to the final
                // Convert.ToString, which yields "99".
                var name = System.Enum.GetName(value.GetType(), value);
                if (name != null)
                {
                    var field = System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
                    if (field != null)
                        if (System.Reflection.CustomAttributeExtensions.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute)) 
                            is System.Runtime.Serialization.EnumMemberAttribute attribute)
                        {
                            // A declared EnumMember value wins. An attribute present with a null
                            // Value falls back to the member name.
                            if (attribute.Value != null)
                                return attribute.Value;
                            else
                                return name;
                        }

                    // A declared member without EnumMember is sent as its underlying integral
                    // value. A member with value 2 is sent as "2", not as its name.
                    var converted = System.Convert.ToString(System.Convert.ChangeType(value, System.Enum.GetUnderlyingType(value.GetType()), cultureInfo));
                    return converted ?? string.Empty;
                }
            }
            else if (value is bool b)
            {
                // Convert.ToString on a bool gives "True" or "False". Lowercasing turns these into
                // "true" and "false".
                return System.Convert.ToString(b, cultureInfo).ToLowerInvariant();
            }
            else if (value is byte[] bytes)
            {
                // Raw bytes are sent as Base64. For example, bytes 1, 2, 3 become "AQID". The
                // caller's EscapeDataString then escapes any '+', '/' or '=' it contains.
                return System.Convert.ToBase64String(bytes);
            }
            else if (value is string[] strings)
            {
                // Elements are joined as they are, without escaping each one. The caller escapes
                // the joined string as a single value.
                return string.Join(afl.kcm(154712), strings);
            }
            else if (value.GetType().IsArray)
            {
                // Other arrays are converted element by element through this same method. An int
                // array holding 1 and 2 yields "1" and "2", joined by the same separator as string
                // arrays.
                var array = (System.Array)value;
                string[] valueArray = new string[array.Length];
                for (int index = 0; index < array.Length; index++)
                    valueArray[index] = ConvertToString(array.GetValue(index), cultureInfo);
                return string.Join(afl.kcm(154712), valueArray);
            }
            
            // Fallback for numbers and other objects, formatted with the culture passed in, which
            // every caller in this class sets to invariant. A null result becomes an empty string.
            var result = System.Convert.ToString(value, cultureInfo);
            return result ?? "";
        }
	}

    #pragma warning restore 1591
}
