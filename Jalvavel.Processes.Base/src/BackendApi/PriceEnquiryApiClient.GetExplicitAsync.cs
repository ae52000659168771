#pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended."
#pragma warning disable 114 // Disable "CS0114: 'RaiseX.ToJson()' hides inherited member 'X.ToJson()'. To make the current member override that implementation, add the override keyword. Otherwise add the new keyword.
#pragma warning disable 472 // Disable "CS0472: The result of the expression is always 'false' since a value of type 'Int32' is never equal to 'null' of type 'Int32?'
#pragma warning disable 1573 // Disable "CS1573: Parameter '...' has no matching param tag in the XML comment for ...
#pragma warning disable 1591 // Disable "CS1591: Missing XML comment for publicly visible type or member ..."
#pragma warning disable 8073 // Disable "CS8073: The result of the expression is always 'false' since a value of type 'Int32' is never equal to 'null' of type 'Int32?'
#pragma warning disable 3016 // Disable "CS3016: Arrays as attribute arguments is not CLS-compliant"
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace Jalvavel.Processes.Base.BackendApi
{
    #pragma warning disable // Disable all warnings

    /// <summary>
    /// Admintool API
    /// </summary>
    public partial class PriceEnquiryApiClient : BackendApiClientBase
    {
        /// <summary>Searches all <see cref="T:PelneRen.Server.Stock.PriceEnquiryDto" /></summary>
        /// <param name="priceEnquiryExpandMode">Determines some internal behaviors of how <see cref="T:PelneRen.Server.Stock.PriceEnquiryDto" /> are queried.</param>
        /// <param name="priceEnquiryDetailExpandMode">Determines some internal behaviors of how <see cref="T:PelneRen.Server.Stock.PriceEnquiryDetailDto" /> are queried. Only applies when using <see cref="F:PelneRen.Server.Abstraction.Stock.PriceEnquiryExpandMode.Details" /> or <see cref="F:PelneRen.Server.Abstraction.Stock.PriceEnquiryExpandMode.WithPriceResponseDetails" />.</param>
        /// <param name="priceResponseExpandMode">Determines some internal behaviors of how <see cref="T:PelneRen.Server.Stock.PriceResponseDto" /> are queried. Only applies when using <see cref="F:PelneRen.Server.Abstraction.Stock.PriceEnquiryDetailExpandMode.Prices" /> or <see cref="F:PelneRen.Server.Abstraction.Stock.PriceEnquiryDetailExpandMode.WithPriceResponses" />.</param>
        /// <param name="priceEnquiryIds">List of enquiries</param>
        /// <returns>Success</returns>
        
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PriceEnquiryDto>> GetExplicitAsync(ZalneBex.Enums.Stock.PriceEnquiryExpandMode? priceEnquiryExpandMode, ZalneBex.Enums.Stock.PriceEnquiryDetailExpandMode? priceEnquiryDetailExpandMode, ZalneBex.Enums.Stock.PriceResponseExpandMode? priceResponseExpandMode, System.Collections.Generic.IEnumerable<int> priceEnquiryIds)
        {
            return GetExplicitAsync(priceEnquiryExpandMode, priceEnquiryDetailExpandMode, priceResponseExpandMode, priceEnquiryIds, System.Threading.CancellationToken.None);
        }

        /// <summary>Searches all <see cref="T:PelneRen.Server.Stock.PriceEnquiryDto" /></summary>
        /// <param name="priceEnquiryExpandMode">Determines some internal behaviors of how <see cref="T:PelneRen.Server.Stock.PriceEnquiryDto" /> are queried.</param>
        /// <param name="priceEnquiryDetailExpandMode">Determines some internal behaviors of how <see cref="T:PelneRen.Server.Stock.PriceEnquiryDetailDto" /> are queried. Only applies when using <see cref="F:PelneRen.Server.Abstraction.Stock.PriceEnquiryExpandMode.Details" /> or <see cref="F:PelneRen.Server.Abstraction.Stock.PriceEnquiryExpandMode.WithPriceResponseDetails" />.</param>
        /// <param name="priceResponseExpandMode">Determines some internal behaviors of how <see cref="T:PelneRen.Server.Stock.PriceResponseDto" /> are queried. Only applies when using <see cref="F:PelneRen.Server.Abstraction.Stock.PriceEnquiryDetailExpandMode.Prices" /> or <see cref="F:PelneRen.Server.Abstraction.Stock.PriceEnquiryDetailExpandMode.WithPriceResponses" />.</param>
        /// <param name="priceEnquiryIds">List of enquiries</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<ZalneBex.Stock.PriceEnquiryDto>> GetExplicitAsync(global::ZalneBex.Enums.Stock.PriceEnquiryExpandMode? priceEnquiryExpandMode, global::ZalneBex.Enums.Stock.PriceEnquiryDetailExpandMode? priceEnquiryDetailExpandMode, global::ZalneBex.Enums.Stock.PriceResponseExpandMode? priceResponseExpandMode, global::System.Collections.Generic.IEnumerable<int> priceEnquiryIds, global::System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new global::System.Text.StringBuilder();
            urlBuilder_.Append(global::aju.lbq(11952));
            if (priceEnquiryExpandMode != null)
            {
                urlBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(12011))).Append(global::aju.lbq(12636)).Append(global::System.Uri.EscapeDataString(ConvertToString(priceEnquiryExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(12631));
            }
            if (priceEnquiryDetailExpandMode != null)
            {
                urlBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(12629))).Append(global::aju.lbq(12636)).Append(global::System.Uri.EscapeDataString(ConvertToString(priceEnquiryDetailExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(12631));
            }
            if (priceResponseExpandMode != null)
            {
                urlBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(12664))).Append(global::aju.lbq(12636)).Append(global::System.Uri.EscapeDataString(ConvertToString(priceResponseExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(12631));
            }
            urlBuilder_.Length--;

            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new global::System.Net.Http.HttpRequestMessage())
                {
                    var content_ = new global::System.Net.Http.StringContent(global::Newtonsoft.Json.JsonConvert.SerializeObject(priceEnquiryIds, _settings.Value));
                    

                    request_.Content = content_;
                    request_.Method = new global::System.Net.Http.HttpMethod(global::aju.lbq(12687));
                    
                    content_.Headers.ContentType = global::System.Net.Http.Headers.MediaTypeHeaderValue.Parse(global::aju.lbq(12767));
                    
                    
                    request_.Headers.Accept.Add(global::System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(12767)));
                    

                    var url_ = urlBuilder_.ToString();
                    request_.RequestUri = new global::System.Uri(url_, global::System.UriKind.RelativeOrAbsolute);

                    var response_ = await client_.SendAsync(request_, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        var headers_ = global::System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        if (status_ == 200)
                        {
                            var objectResponse_ = await ReadObjectResponseAsync<global::System.Collections.Generic.IEnumerable<ZalneBex.Stock.PriceEnquiryDto>>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(12750), status_, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else
                        if (status_ == 404)
                        {
                            var objectResponse_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(12750), status_, objectResponse_.Text, headers_, null);
                            }
                            throw new ApiException<string>(global::aju.lbq(12772), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        {
                            var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                            throw new ApiException(global::aju.lbq(12328) + status_ + global::aju.lbq(12472), status_, responseData_, headers_, null);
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

        /// <summary>Returns one <see cref="T:PelneRen.Server.Stock.PriceEnquiryDto" /></summary>
        /// <param name="companyId">Unique company id of the number</param>
        /// <param name="number">Unique number of corresponding company</param>
        /// <param name="priceEnquiryExpandMode">Determines some internal behaviors of how <see cref="T:PelneRen.Server.Stock.PriceEnquiryDto" /> are queried.</param>
        /// <param name="priceEnquiryDetailExpandMode">Determines some internal behaviors of how <see cref="T:PelneRen.Server.Stock.PriceEnquiryDetailDto" /> are queried. Only applies when using <see cref="F:PelneRen.Server.Abstraction.Stock.PriceEnquiryExpandMode.Details" /> or <see cref="F:PelneRen.Server.Abstraction.Stock.PriceEnquiryExpandMode.WithPriceResponseDetails" />.</param>
        /// <param name="priceResponseExpandMode">Determines some internal behaviors of how <see cref="T:PelneRen.Server.Stock.PriceResponseDto" /> are queried. Only applies when using <see cref="F:PelneRen.Server.Abstraction.Stock.PriceEnquiryDetailExpandMode.Prices" /> or <see cref="F:PelneRen.Server.Abstraction.Stock.PriceEnquiryDetailExpandMode.WithPriceResponses" />.</param>
        /// <returns>Success</returns>
        
        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.PriceEnquiryDto> GetExplicitAsync(int companyId, string number, ZalneBex.Enums.Stock.PriceEnquiryExpandMode? priceEnquiryExpandMode, ZalneBex.Enums.Stock.PriceEnquiryDetailExpandMode? priceEnquiryDetailExpandMode, ZalneBex.Enums.Stock.PriceResponseExpandMode? priceResponseExpandMode)
        {
            return GetExplicitAsync(companyId, number, priceEnquiryExpandMode, priceEnquiryDetailExpandMode, priceResponseExpandMode, System.Threading.CancellationToken.None);
        }

        /// <summary>Returns one <see cref="T:PelneRen.Server.Stock.PriceEnquiryDto" /></summary>
        /// <param name="companyId">Unique company id of the number</param>
        /// <param name="number">Unique number of corresponding company</param>
        /// <param name="priceEnquiryExpandMode">Determines some internal behaviors of how <see cref="T:PelneRen.Server.Stock.PriceEnquiryDto" /> are queried.</param>
        /// <param name="priceEnquiryDetailExpandMode">Determines some internal behaviors of how <see cref="T:PelneRen.Server.Stock.PriceEnquiryDetailDto" /> are queried. Only applies when using <see cref="F:PelneRen.Server.Abstraction.Stock.PriceEnquiryExpandMode.Details" /> or <see cref="F:PelneRen.Server.Abstraction.Stock.PriceEnquiryExpandMode.WithPriceResponseDetails" />.</param>
        /// <param name="priceResponseExpandMode">Determines some internal behaviors of how <see cref="T:PelneRen.Server.Stock.PriceResponseDto" /> are queried. Only applies when using <see cref="F:PelneRen.Server.Abstraction.Stock.PriceEnquiryDetailExpandMode.Prices" /> or <see cref="F:PelneRen.Server.Abstraction.Stock.PriceEnquiryDetailExpandMode.WithPriceResponses" />.</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        public async global::System.Threading.Tasks.Task<global::ZalneBex.Stock.PriceEnquiryDto> GetExplicitAsync(int companyId, string number, global::ZalneBex.Enums.Stock.PriceEnquiryExpandMode? priceEnquiryExpandMode, global::ZalneBex.Enums.Stock.PriceEnquiryDetailExpandMode? priceEnquiryDetailExpandMode, global::ZalneBex.Enums.Stock.PriceResponseExpandMode? priceResponseExpandMode, global::System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new global::System.Text.StringBuilder();
            urlBuilder_.Append(global::aju.lbq(12652));
            urlBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(12663))).Append(global::aju.lbq(12636)).Append(global::System.Uri.EscapeDataString(ConvertToString(companyId, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(12631));
            urlBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(12672))).Append(global::aju.lbq(12636)).Append(global::System.Uri.EscapeDataString(ConvertToString(number, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(12631));
            if (priceEnquiryExpandMode != null)
            {
                urlBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(12011))).Append(global::aju.lbq(12636)).Append(global::System.Uri.EscapeDataString(ConvertToString(priceEnquiryExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(12631));
            }
            if (priceEnquiryDetailExpandMode != null)
            {
                urlBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(12629))).Append(global::aju.lbq(12636)).Append(global::System.Uri.EscapeDataString(ConvertToString(priceEnquiryDetailExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(12631));
            }
            if (priceResponseExpandMode != null)
            {
                urlBuilder_.Append(global::System.Uri.EscapeDataString(global::aju.lbq(12664))).Append(global::aju.lbq(12636)).Append(global::System.Uri.EscapeDataString(ConvertToString(priceResponseExpandMode, global::System.Globalization.CultureInfo.InvariantCulture))).Append(global::aju.lbq(12631));
            }
            urlBuilder_.Length--;

            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new global::System.Net.Http.HttpRequestMessage())
                {
                    request_.Method = new global::System.Net.Http.HttpMethod(global::aju.lbq(12687));
                    request_.Headers.Accept.Add(global::System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(global::aju.lbq(12767)));

                    var url_ = urlBuilder_.ToString();
                    request_.RequestUri = new global::System.Uri(url_, global::System.UriKind.RelativeOrAbsolute);

                    var response_ = await client_.SendAsync(request_, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        var headers_ = global::System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }

                        var status_ = (int)response_.StatusCode;
                        if (status_ == 200)
                        {
                            var objectResponse_ = await ReadObjectResponseAsync<ZalneBex.Stock.PriceEnquiryDto>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(12750), status_, objectResponse_.Text, headers_, null);
                            }
                            return objectResponse_.Object;
                        }
                        else
                        if (status_ == 404)
                        {
                            var objectResponse_ = await ReadObjectResponseAsync<string>(response_, headers_, cancellationToken).ConfigureAwait(false);
                            if (objectResponse_.Object == null)
                            {
                                throw new ApiException(global::aju.lbq(12750), status_, objectResponse_.Text, headers_, null);
                            }
                            throw new ApiException<string>(global::aju.lbq(12772), status_, objectResponse_.Text, headers_, objectResponse_.Object, null);
                        }
                        else
                        {
                            var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                            throw new ApiException(global::aju.lbq(12328) + status_ + global::aju.lbq(12472), status_, responseData_, headers_, null);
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

    }
    #pragma warning restore  // Enable all warnings
}
