/*
 * Sends a JSON update for a single entitlement over HTTP and turns the reply into either a typed
 * PatchEntitlementResponse or an EntitlementApiExcept. PatchEntitlementAsync serializes the body
 * and builds the URL from _baseUrl, the escaped entitlement ID and any query options that were
 * supplied. It then sends the request through the shared _httpClient with the caller's
 * cancellation token. The response headers and content headers are merged into one dictionary that
 * goes with every exception thrown, so callers can inspect them on failure. Only status 200 with a
 * non-null deserialized object returns normally; every other outcome throws.
 */
using System = global::System;
namespace VelviLor.EMS53.Entitlement {
	#nullable enable
	#pragma warning disable 8600 // Converting null literal or possible null value to non-nullable type.
	#pragma warning disable 8602 // Dereference of a possibly null reference.
	#pragma warning disable 8603 // Possible null reference return.
	#pragma warning disable 8604 // Possible null reference argument for parameter.
	#pragma warning disable 8625 // Cannot convert null literal to non-nullable reference type.
	#pragma warning disable 9113 // Parameter is unread.

	/// <summary>Provides REST API to create new entitlement or retrieve existing entitlement information.</summary>
	public partial class EntitlementApiClt : ApiClt
	{
	    /// <summary>
	    /// Updates an entitlement.
	    /// </summary>
	    /// <remarks>
	    /// Updates an entitlement with the payload.  Set state to ACTIVE to reactivate an entitlement. Set state to REVOKED to deactivate an entitlement. Returns same data as GET when returnResource set to true.
	    /// </remarks>
	    /// <param name="entitlementId">Unique ID for the entitlement</param>
	    /// <param name="regenerateLicense">Force regeneration of the license?</param>
	    /// <param name="comments">Comments about this PATCH.</param>
	    /// <param name="executedBy">Name of the person executing this PATCH.</param>
	    /// <param name="returnResource">Return the updated resource in the response?</param>
	    /// <returns>Successful response.</returns>
	    /// <exception cref="EntitlementApiExcept">A server side error occurred.</exception>
	    public async global::System.Threading.Tasks.Task<PatchEntitlementResponse> PatchEntitlementAsync(string entitlementId, PatchEntitlementRequest body, bool? regenerateLicense = null, string? comments = null, string? executedBy = null, bool? returnResource = null, global::System.Threading.CancellationToken cancellationToken = default)
	    {
	        // Only null is rejected here; an empty entitlementId is not checked and reaches the
	        // URL path as an empty escaped segment.
	        if (entitlementId == null)
	            throw new global::System.ArgumentNullException(afl.kcm(172792));

	        // Both argument checks run before any request object exists, so invalid arguments
	        // never cause network traffic.
	        if (body == null)
	            throw new global::System.ArgumentNullException(afl.kcm(173340));

	        // disposeClient_ stays false throughout, so the outer finally block leaves the shared
	        // client open for later calls.
	        var client_ = _httpClient;
	        var disposeClient_ = false;
	        try
	        {
	            // Disposing the request message at the end of the using block also disposes the
	            // StringContent attached to it.
	            using (var request_ = new global::System.Net.Http.HttpRequestMessage())
	            {
	                var json_ = Newtonsoft.Json.JsonConvert.SerializeObject(body, JsonSerializerSettings);
	                var content_ = new global::System.Net.Http.StringContent(json_);
	                // The same afl.kcm(173368) value sets the Content-Type here and the Accept
	                // header below, so the request declares and asks for one media type.
	                content_.Headers.ContentType = global::System.Net.Http.Headers.MediaTypeHeaderValue.Parse(afl.kcm(173368));
	                request_.Method = new global::System.Net.Http.HttpMethod(afl.kcm(173374));
	                request_.Headers.Accept.Add(global::System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(afl.kcm(173368)));

	                request_.Content = content_;
	                var url_ = new global::System.Text.StringBuilder();

	                // When _baseUrl is null or empty the URL starts with the path and stays
	                // relative; UriKind.RelativeOrAbsolute on the Uri below lets HttpClient
	                // resolve it against its BaseAddress.
	                if (!string.IsNullOrEmpty(_baseUrl))
	                    url_.Append(_baseUrl);

	                url_.Append(afl.kcm(173383));
	                // Escaping the ID keeps characters such as '/' or '?' from altering the path
	                // or starting the query early; for example "a/b" becomes "a%2Fb".
	                url_.Append(global::System.Uri.EscapeDataString(ConvertToString(entitlementId, global::System.Globalization.CultureInfo.InvariantCulture)));

	                // The '?' is appended unconditionally, and each option that is present adds
	                // "name=value&" after it.
	                url_.Append('?');
	                // Null options are left out of the query entirely rather than sent with an
	                // empty value.
	                if (regenerateLicense != null)
	                {
	                    url_.Append(global::System.Uri.EscapeDataString(afl.kcm(173422))).Append('=').Append(global::System.Uri.EscapeDataString(ConvertToString(regenerateLicense, global::System.Globalization.CultureInfo.InvariantCulture))).Append('&');
	                }

	                if (comments != null)
	                {
	                    // The free-text comment is escaped so that spaces, '&' and '=' cannot
	                    // split the query; for example "ok & done" becomes "ok%20%26%20done".
	                    url_.Append(global::System.Uri.EscapeDataString(afl.kcm(173436))).Append('=').Append(global::System.Uri.EscapeDataString(ConvertToString(comments, global::System.Globalization.CultureInfo.InvariantCulture))).Append('&');
	                }

	                if (executedBy != null)
	                {
	                    url_.Append(global::System.Uri.EscapeDataString(afl.kcm(173427))).Append('=').Append(global::System.Uri.EscapeDataString(ConvertToString(executedBy, global::System.Globalization.CultureInfo.InvariantCulture))).Append('&');
	                }

	                if (returnResource != null)
	                {
	                    url_.Append(global::System.Uri.EscapeDataString(afl.kcm(173448))).Append('=').Append(global::System.Uri.EscapeDataString(ConvertToString(returnResource, global::System.Globalization.CultureInfo.InvariantCulture))).Append('&');
	                }

	                // Removes the final character, which is either the trailing '&' after the last
	                // option or the lone '?' when all four options are null. For example, with
	                // only returnResource set, "…/id?name=value&" becomes "…/id?name=value", and
	                // with none set, "…/id?" becomes "…/id".
	                url_.Length--;

	                var url = url_.ToString();
	                request_.RequestUri = new global::System.Uri(url, global::System.UriKind.RelativeOrAbsolute);

	                // ResponseHeadersRead returns as soon as the headers arrive, and the status
	                // branches read the body later. The connection stays held until the response
	                // is disposed in the finally block.
	                var response_ = await client_.SendAsync(request_, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
	                // This flag is never cleared, so the response is always disposed once a branch
	                // returns or throws.
	                var disposeResponse_ = true;
	                try
	                {
	                    // Response headers are copied first and content headers such as
	                    // Content-Type second. A name present in both ends up with the
	                    // content-header value.
	                    var headers_ = global::System.Linq.Enumerable.ToDictionary(response_.Headers, _ => _.Key, _ => _.Value);
	                    if (response_.Content != null && response_.Content.Headers != null)
	                    {
	                        foreach (var item_ in response_.Content.Headers)
	                            headers_[item_.Key] = item_.Value;
	                    }

	                    var status_ = (int)response_.StatusCode;
	                    if (status_ == 200)
	                    {
	                        // The returned Text holds the raw body, which is passed into the
	                        // exception when deserialization yields no object.
	                        var objectResponse_ = await ReadObjectResponseAsync<PatchEntitlementResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
	                        // A 200 reply whose body deserializes to null still throws, so a
	                        // successful call never returns null.
	                        if (objectResponse_.Object == null)
	                        {
	                            throw new EntitlementApiExcept(afl.kcm(173465), (int)response_.StatusCode, objectResponse_.Text, headers_, null);
	                        }

	                        return objectResponse_.Object;
	                    }
	                    else
	                    {
	                        // A 204 carries no resource to return, so it throws as well, with the
	                        // status and any body text.
	                        if (status_ == 204)
	                        {
	                            // In the listed status branches a missing Content becomes an empty
	                            // string rather than null.
	                            var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
	                            throw new EntitlementApiExcept(afl.kcm(173519), (int)response_.StatusCode, responseText_, headers_, null);
	                        }
	                        else
	                        {
	                            // Each listed error status reads the body as text and throws with
	                            // the status code, body and merged headers. The branches differ
	                            // only in the fixed message string.
	                            if (status_ == 400)
	                            {
	                                var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
	                                throw new EntitlementApiExcept(afl.kcm(173542), (int)response_.StatusCode, responseText_, headers_, null);
	                            }
	                            else
	                            {
	                                if (status_ == 401)
	                                {
	                                    var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
	                                    throw new EntitlementApiExcept(afl.kcm(173562), (int)response_.StatusCode, responseText_, headers_, null);
	                                }
	                                else
	                                {
	                                    if (status_ == 403)
	                                    {
	                                        var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
	                                        throw new EntitlementApiExcept(afl.kcm(173056), (int)response_.StatusCode, responseText_, headers_, null);
	                                    }
	                                    else
	                                    {
	                                        if (status_ == 404)
	                                        {
	                                            var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
	                                            throw new EntitlementApiExcept(afl.kcm(173097), (int)response_.StatusCode, responseText_, headers_, null);
	                                        }
	                                        else
	                                        {
	                                            if (status_ == 500)
	                                            {
	                                                var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
	                                                throw new EntitlementApiExcept(afl.kcm(173134), (int)response_.StatusCode, responseText_, headers_, null);
	                                            }
	                                            else
	                                            {
	                                                if (status_ == 503)
	                                                {
	                                                    var responseText_ = (response_.Content == null) ? string.Empty : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
	                                                    throw new EntitlementApiExcept(afl.kcm(173184), (int)response_.StatusCode, responseText_, headers_, null);
	                                                }
	                                                else
	                                                {
	                                                    // Any unlisted status, such as 409 or 502, gets a
	                                                    // message with the numeric code placed between two
	                                                    // strings. Here a missing Content yields a null
	                                                    // body, unlike the empty string used in the branches
	                                                    // above.
	                                                    var responseData_ = response_.Content == null ? null : await ReadAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
	                                                    throw new EntitlementApiExcept(afl.kcm(173228) + ((int)response_.StatusCode) + afl.kcm(173837), (int)response_.StatusCode, responseData_, headers_, null);
	                                                }
	                                            }
	                                        }
	                                    }
	                                }
	                            }
	                        }
	                    }
	                }
	                finally
	                {
	                    // Disposing the response frees the connection taken by
	                    // ResponseHeadersRead; this runs on both the return path and every throw.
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
	}

	#pragma warning restore 8600 // Converting null literal or possible null value to non-nullable type.
	#pragma warning restore 8602 // Dereference of a possibly null reference.
	#pragma warning restore 8603 // Possible null reference return.
	#pragma warning restore 8604 // Possible null reference argument for parameter.
	#pragma warning restore 8625 // Cannot convert null literal to non-nullable reference type.
	#pragma warning restore 9113 // Parameter is unread.
}
