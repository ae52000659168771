/*
 * Sends one HTTP request that acts on a single entitlement, identified by ID and optionally
 * carrying comments and an executor as query parameters, then turns the response status into a
 * normal return or an EntitlementApiExcept. The URL is the base address in ixt, a fixed path
 * segment, the escaped ID and any non-null query values. The client held in ixu sends it, and the
 * response is disposed once its status is handled. Only status 204 completes without an exception.
 */
namespace VelviLor.EMS53.Entitlement
{
    using System = global::System;
    using System.Linq;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;


    public partial class EntitlementApiClt : ApiClt
    {
        /// <exception cref="EntitlementApiExcept">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task ixb(string entitlementId, string comments, string executedBy, System.Threading.CancellationToken cancellationToken)
        {
            // Only entitlementId is required. A null comments or executedBy simply leaves out its
            // query parameter, while an empty string still adds that parameter with an empty
            // value.
            if (entitlementId == null)
                throw new System.ArgumentNullException(afl.kcm(153564));

            var client_ = ixu;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new HttpRequestMessage())
                {
                    request_.Method = new HttpMethod(afl.kcm(153155));

                    var urlBuilder_ = new System.Text.StringBuilder();
                    // When ixt is null or empty, the URL starts with the path segment alone and is
                    // therefore relative, which is why the Uri below accepts RelativeOrAbsolute.
                    if (!string.IsNullOrEmpty(ixt))
                        urlBuilder_.Append(ixt);
                    urlBuilder_.Append(afl.kcm(153174));
                    // The ID is converted through iyb with invariant culture and then
                    // percent-escaped, so characters such as '/' or '?' in it cannot change the
                    // path structure.
                    urlBuilder_.Append(global::System.Uri.EscapeDataString(iyb(entitlementId, System.Globalization.CultureInfo.InvariantCulture)));
                    // The '?' is appended even when no parameters follow, and each parameter ends
                    // with '&', so the cleanup step below always has exactly one extra character
                    // to remove.
                    urlBuilder_.Append('?');
                    if (comments != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(153303))).Append('=').Append(System.Uri.EscapeDataString(iyb(comments, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    if (executedBy != null)
                    {
                        urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(153326))).Append('=').Append(System.Uri.EscapeDataString(iyb(executedBy, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                    }
                    // Dropping the last character removes the trailing '&' or, when no parameters
                    // were added, the lone '?'. For example, comments "ok" with executedBy null
                    // gives "…/id?<key>=ok&", which becomes "…/id?<key>=ok".
                    urlBuilder_.Length--;

                    var url_ = urlBuilder_.ToString();
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                    // ResponseHeadersRead returns as soon as the headers arrive, so the body is
                    // only read through ixz in the error branches, and the finally block below
                    // disposes the response on every path.
                    var response_ = await client_.SendAsync(request_, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    try
                    {
                        // Response headers and content headers are merged into one dictionary that
                        // is passed to the exception. Content headers are written second, so they
                        // win when the same key appears in both.
                        var headers_ = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
                        foreach (var item in response_.Headers)
                            headers_[item.Key] = item.Value;
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item in response_.Content.Headers)
                                headers_[item.Key] = item.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        // A 204 status returns without reading the body.
                        if (status_ == 204)
                        {
                            return;
                        }
                        else
                        if (status_ == 400)
                        {
                            // For each named error status, a missing body becomes an empty string
                            // in the exception.
                            var responseText_ = (response_.Content == null) ? string.Empty : await ixz(response_.Content, cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept(afl.kcm(153315), status_, responseText_, headers_, null);
                        }
                        else
                        if (status_ == 401)
                        {
                            var responseText_ = (response_.Content == null) ? string.Empty : await ixz(response_.Content, cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept(afl.kcm(174342), status_, responseText_, headers_, null);
                        }
                        else
                        if (status_ == 403)
                        {
                            var responseText_ = (response_.Content == null) ? string.Empty : await ixz(response_.Content, cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept(afl.kcm(174378), status_, responseText_, headers_, null);
                        }
                        else
                        if (status_ == 404)
                        {
                            var responseText_ = (response_.Content == null) ? string.Empty : await ixz(response_.Content, cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept(afl.kcm(174396), status_, responseText_, headers_, null);
                        }
                        else
                        if (status_ == 500)
                        {
                            var responseText_ = (response_.Content == null) ? string.Empty : await ixz(response_.Content, cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept(afl.kcm(174412), status_, responseText_, headers_, null);
                        }
                        else
                        if (status_ == 503)
                        {
                            var responseText_ = (response_.Content == null) ? string.Empty : await ixz(response_.Content, cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept(afl.kcm(174476), status_, responseText_, headers_, null);
                        }
                        else
                        {
                            // Any other status, including other 2xx codes such as 200, also
                            // throws. Here a missing body becomes null rather than empty, and the
                            // message embeds the numeric status between two fixed text pieces.
                            var responseData_ = (response_.Content == null) ? null : await ixz(response_.Content, cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept(afl.kcm(174488) + status_.ToString() + afl.kcm(174567), status_, responseData_, headers_, null);
                        }
                    }
                    finally
                    {
                        if (response_ != null)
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
}
