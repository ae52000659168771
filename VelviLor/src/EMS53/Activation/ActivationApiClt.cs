using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


#pragma warning disable // Disable all warnings
namespace VelviLor.EMS53.Activation
{
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ActivationApiClt : ApiClt
    {
        private string _baseUrl;
        private System.Net.Http.HttpClient _httpClient;
        private static System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(CreateSerializerSettings);
        private Newtonsoft.Json.JsonSerializerSettings _instanceSettings;
        private bool _readResponseAsString;

        public ActivationApiClt(string baseUrl, System.Net.Http.HttpClient httpClient)
        {
            BaseUrl = baseUrl;
            _httpClient = httpClient;
        }

        private static Newtonsoft.Json.JsonSerializerSettings CreateSerializerSettings()
        {
            var settings = new Newtonsoft.Json.JsonSerializerSettings();
            return settings;
        }

        public string BaseUrl
        {
            get { return _baseUrl; }
            set
            {
                _baseUrl = value;
                if (!string.IsNullOrEmpty(_baseUrl))
                {
                    if (!_baseUrl.EndsWith(afl.kcm(153587)))
                    {
                        _baseUrl = _baseUrl + afl.kcm(153587);
                    }
                }
            }
        }

        protected Newtonsoft.Json.JsonSerializerSettings JsonSerializerSettings
        {
            get { return _instanceSettings ?? _settings.Value; }
        }

        /// <summary>
        /// Creates an activation.
        /// </summary>
public virtual ActivationResponse AddActivation(AddActivationBody body, string comments = null, string executedBy = null, bool? returnResource = null)
{ 
    return System.Threading.Tasks.Task.Run(async delegate {
        return await AddActivationAsync(body, comments, executedBy, returnResource, System.Threading.CancellationToken.None);
    }).GetAwaiter().GetResult();
}

/// <summary>
/// Creates an activation.
/// </summary>
/// <returns>Success</returns>
/// <exception cref="ApiExcept">A server side error occurred.</exception>
public virtual async System.Threading.Tasks.Task<ActivationResponse> AddActivationAsync(AddActivationBody body, string comments = null, string executedBy = null, bool? returnResource = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
{
    if (body == null)
        throw new System.ArgumentNullException("body");

    var client_ = _httpClient;
    try
    {
        using (var request_ = new System.Net.Http.HttpRequestMessage())
        {
            var json_ = Newtonsoft.Json.JsonConvert.SerializeObject(body, JsonSerializerSettings);
            var content_ = new System.Net.Http.StringContent(json_);
            content_.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(afl.kcm(153593));
            request_.Content = content_;
            request_.Method = new System.Net.Http.HttpMethod(afl.kcm(153618));
            request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(afl.kcm(153593)));

            var urlBuilder_ = new System.Text.StringBuilder();
            if (!string.IsNullOrEmpty(_baseUrl)) urlBuilder_.Append(_baseUrl);
            urlBuilder_.Append(afl.kcm(153646));
            urlBuilder_.Append('?');
            if (comments != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(154362))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(comments, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (executedBy != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(153867))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(executedBy, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (returnResource != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(153877))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(returnResource, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            urlBuilder_.Length = urlBuilder_.Length - 1;

            request_.RequestUri = new System.Uri(urlBuilder_.ToString(), System.UriKind.RelativeOrAbsolute);
            var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
            try
            {
                var headers_ = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
                foreach (var item_ in response_.Headers)
                    headers_[item_.Key] = item_.Value;
                if (response_.Content != null && response_.Content.Headers != null)
                    foreach (var item_ in response_.Content.Headers)
                        headers_[item_.Key] = item_.Value;

                var status_ = (int)response_.StatusCode;
                if (status_ == 200)
                {
                    var objectResponse_ = await ReadObjectResponseAsync<ActivationResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                    if (objectResponse_.Object == null)
                    {
                        throw new ActivationApiExcept(afl.kcm(153903), status_, objectResponse_.Text, headers_, null);
                    }
                    return objectResponse_.Object;
                }
                else
                if (status_ == 204)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(172295), status_, responseText_, headers_, null);
                }
                else
                if (status_ == 400)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(153925), status_, responseText_, headers_, null);
                }
                else
                if (status_ == 401)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(153956), status_, responseText_, headers_, null);
                }
                else
                if (status_ == 403)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(153975), status_, responseText_, headers_, null);
                }
                else
                if (status_ == 500)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(153989), status_, responseText_, headers_, null);
                }
                else
                if (status_ == 503)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(154026), status_, responseText_, headers_, null);
                }
                else
                {
                    var responseText_ = ( response_.Content == null ) ? null : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(178424) + status_ + afl.kcm(178464), status_, responseText_, headers_, null);
                }
            }
            finally
            {
                if (response_ != null) response_.Dispose();
            }
        }
    }
    finally
    {
    }
}

public virtual ActivationResponse SearchActivation(string aId = null, string externalId = null, string groupActivationId = null, bool? peerActivations = null, string deviceName = null, string fingerprintFriendlyName = null, string lockCode = null, string marketGroupId = null, string marketGroupName = null, string creationDateFrom = null, string creationDateTo = null, string modifiedDateFrom = null, string modifiedDateTo = null, string eId = null, string licenseGrantId = null, string entId = null, string productId = null, string productIdentifier = null, string productNames = null, string productExternalId = null, string productKey = null, string itemExternalId = null, string suiteId = null, string productSuites = null, string suiteExternalId = null, string namespaceName = null, string customerId = null, string customerIdentifier = null, string customerName = null, string contactName = null, string contactEmailId = null, string contactExternalId = null, string state = null, string keyId = null, SortByAsc? sortByAsc = null, SortByDesc? sortByDesc = null, string channelPartner = null, string raw = null, LMAttrOperator? lMAttrOperator = null, bool? isTest = null, SearchPattern? searchPattern = null, int? pageStartIndex = null, int? pageSize = null, string embed = null)
{ 
    return System.Threading.Tasks.Task.Run(async delegate {
        return await SearchActivationAsync(aId, externalId, groupActivationId, peerActivations, deviceName, fingerprintFriendlyName, lockCode, marketGroupId, marketGroupName, creationDateFrom, creationDateTo, modifiedDateFrom, modifiedDateTo, eId, licenseGrantId, entId, productId, productIdentifier, productNames, productExternalId, productKey, itemExternalId, suiteId, productSuites, suiteExternalId, namespaceName, customerId, customerIdentifier, customerName, contactName, contactEmailId, contactExternalId, state, keyId, sortByAsc, sortByDesc, channelPartner, raw, lMAttrOperator, isTest, searchPattern, pageStartIndex, pageSize, embed, System.Threading.CancellationToken.None);
    }).GetAwaiter().GetResult();
}

/// <returns>Success</returns>
/// <exception cref="ApiExcept">A server side error occurred.</exception>
public virtual async System.Threading.Tasks.Task<ActivationResponse> SearchActivationAsync(string aId = null, string externalId = null, string groupActivationId = null, bool? peerActivations = null, string deviceName = null, string fingerprintFriendlyName = null, string lockCode = null, string marketGroupId = null, string marketGroupName = null, string creationDateFrom = null, string creationDateTo = null, string modifiedDateFrom = null, string modifiedDateTo = null, string eId = null, string licenseGrantId = null, string entId = null, string productId = null, string productIdentifier = null, string productNames = null, string productExternalId = null, string productKey = null, string itemExternalId = null, string suiteId = null, string productSuites = null, string suiteExternalId = null, string namespaceName = null, string customerId = null, string customerIdentifier = null, string customerName = null, string contactName = null, string contactEmailId = null, string contactExternalId = null, string state = null, string keyId = null, SortByAsc? sortByAsc = null, SortByDesc? sortByDesc = null, string channelPartner = null, string raw = null, LMAttrOperator? lMAttrOperator = null, bool? isTest = null, SearchPattern? searchPattern = null, int? pageStartIndex = null, int? pageSize = null, string embed = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
{
    var client_ = _httpClient;
    try
    {
        using (var request_ = new System.Net.Http.HttpRequestMessage())
        {
            request_.Method = new System.Net.Http.HttpMethod(afl.kcm(178499));
            request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(afl.kcm(154080)));

            var urlBuilder_ = new System.Text.StringBuilder();
            if (!string.IsNullOrEmpty(_baseUrl)) urlBuilder_.Append(_baseUrl);
            urlBuilder_.Append(afl.kcm(22823));
            urlBuilder_.Append('?');
            if (aId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(178508))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(aId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (externalId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(178536))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(externalId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (groupActivationId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(178553))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(groupActivationId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (peerActivations != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(178148))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(peerActivations, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (deviceName != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(178275))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(deviceName, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (fingerprintFriendlyName != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(178825))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(fingerprintFriendlyName, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (lockCode != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(178850))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(lockCode, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (marketGroupId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(178881))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(marketGroupId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (marketGroupName != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(178919))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(marketGroupName, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (creationDateFrom != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(178952))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(creationDateFrom, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (creationDateTo != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(178981))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(creationDateTo, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (modifiedDateFrom != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(179019))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(modifiedDateFrom, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (modifiedDateTo != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(179052))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(modifiedDateTo, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (eId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(178573))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(eId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (licenseGrantId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(178589))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(licenseGrantId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (entId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(179304))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(entId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (productId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(179344))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(productId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (productIdentifier != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(179356))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(productIdentifier, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (productNames != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(179390))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(productNames, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (productExternalId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(179423))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(productExternalId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (productKey != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(179459))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(productKey, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (itemExternalId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(179468))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(itemExternalId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (suiteId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(180014))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(suiteId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (productSuites != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(180051))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(productSuites, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (suiteExternalId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(180084))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(suiteExternalId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (namespaceName != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(180116))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(namespaceName, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (customerId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(180146))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(customerId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (customerIdentifier != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(180149))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(customerIdentifier, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (customerName != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(180187))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(customerName, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (contactName != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(180210))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(contactName, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (contactEmailId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(180230))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(contactEmailId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (contactExternalId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(179750))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(contactExternalId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (state != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(179777))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(state, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (keyId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(179787))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(keyId, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (sortByAsc != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(179829))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(sortByAsc, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (sortByDesc != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(179834))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(sortByDesc, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (channelPartner != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(179876))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(channelPartner, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (raw != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(179890))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(raw, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (lMAttrOperator != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(179902))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(lMAttrOperator, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (isTest != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(179942))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(isTest, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (searchPattern != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(179949))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(searchPattern, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (pageStartIndex != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(176403))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(pageStartIndex, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (pageSize != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(176412))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(pageSize, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (embed != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(176424))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(embed, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            urlBuilder_.Length = urlBuilder_.Length - 1;

            request_.RequestUri = new System.Uri(urlBuilder_.ToString(), System.UriKind.RelativeOrAbsolute);
            var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
            try
            {
                var headers_ = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
                foreach (var item_ in response_.Headers)
                    headers_[item_.Key] = item_.Value;
                if (response_.Content != null && response_.Content.Headers != null)
                    foreach (var item_ in response_.Content.Headers)
                        headers_[item_.Key] = item_.Value;

                var status_ = (int)response_.StatusCode;
                if (status_ == 200)
                {
                    var objectResponse_ = await ReadObjectResponseAsync<ActivationResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                    if (objectResponse_.Object == null)
                    {
                        throw new ActivationApiExcept(afl.kcm(176470), status_, objectResponse_.Text, headers_, null);
                    }
                    return objectResponse_.Object;
                }
                else
                if (status_ == 400)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(176512), status_, responseText_, headers_, null);
                }
                else
                if (status_ == 401)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(176551), status_, responseText_, headers_, null);
                }
                else
                if (status_ == 403)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(176560), status_, responseText_, headers_, null);
                }
                else
                if (status_ == 500)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(176592), status_, responseText_, headers_, null);
                }
                else
                if (status_ == 503)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(176134), status_, responseText_, headers_, null);
                }
                else
                {
                    var responseText_ = ( response_.Content == null ) ? null : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(176218) + status_ + afl.kcm(176287), status_, responseText_, headers_, null);
                }
            }
            finally
            {
                if (response_ != null) response_.Dispose();
            }
        }
    }
    finally
    {
    }
}

        /// <summary>
        /// Generates new permission tickets / Extends the validity of existing permission tickets
        /// </summary>
public virtual GeneratePermissionTicketsResponse GeneratePermissionTickets(string activationId, ContentType content_type, string comments = null, string executedBy = null, TargetRmsVersion? target_rms_version = null)
{ 
    return System.Threading.Tasks.Task.Run(async delegate {
        return await GeneratePermissionTicketsAsync(activationId, content_type, comments, executedBy, target_rms_version, System.Threading.CancellationToken.None);
    }).GetAwaiter().GetResult();
}

/// <summary>
/// Generates new permission tickets / Extends the validity of existing permission tickets
/// </summary>
/// <returns>Success</returns>
/// <exception cref="ApiExcept">A server side error occurred.</exception>
public virtual async System.Threading.Tasks.Task<GeneratePermissionTicketsResponse> GeneratePermissionTicketsAsync(string activationId, ContentType content_type, string comments = null, string executedBy = null, TargetRmsVersion? target_rms_version = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
{
    if (activationId == null)
        throw new System.ArgumentNullException(afl.kcm(176747));

    var client_ = _httpClient;
    try
    {
        using (var request_ = new System.Net.Http.HttpRequestMessage())
        {
            request_.Headers.TryAddWithoutValidation(afl.kcm(176756), ConvertToString(content_type, System.Globalization.CultureInfo.InvariantCulture));
            request_.Content = new System.Net.Http.StringContent(string.Empty, System.Text.Encoding.UTF8, afl.kcm(154080));
            request_.Method = new System.Net.Http.HttpMethod(afl.kcm(176791));
            request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(afl.kcm(154080)));

            var urlBuilder_ = new System.Text.StringBuilder();
            if (!string.IsNullOrEmpty(_baseUrl)) urlBuilder_.Append(_baseUrl);
            urlBuilder_.Append(afl.kcm(176817));
            urlBuilder_.Append(System.Uri.EscapeDataString(ConvertToString(activationId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Append(afl.kcm(176818));
            urlBuilder_.Append('?');
            if (comments != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(176826))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(comments, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (executedBy != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(176849))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(executedBy, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (target_rms_version != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(176841))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(target_rms_version, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            urlBuilder_.Length = urlBuilder_.Length - 1;

            request_.RequestUri = new System.Uri(urlBuilder_.ToString(), System.UriKind.RelativeOrAbsolute);
            var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
            try
            {
                var headers_ = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
                foreach (var item_ in response_.Headers)
                    headers_[item_.Key] = item_.Value;
                if (response_.Content != null && response_.Content.Headers != null)
                    foreach (var item_ in response_.Content.Headers)
                        headers_[item_.Key] = item_.Value;

                var status_ = (int)response_.StatusCode;
                if (status_ == 200)
                {
                    var objectResponse_ = await ReadObjectResponseAsync<GeneratePermissionTicketsResponse>(response_, headers_, cancellationToken).ConfigureAwait(false);
                    if (objectResponse_.Object == null)
                    {
                        throw new ActivationApiExcept(afl.kcm(173834), status_, objectResponse_.Text, headers_, null);
                    }
                    return objectResponse_.Object;
                }
                else
                if (status_ == 400)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(173856), status_, responseText_, headers_, null);
                }
                else
                if (status_ == 401)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(173876), status_, responseText_, headers_, null);
                }
                else
                if (status_ == 403)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(173895), status_, responseText_, headers_, null);
                }
                else
                if (status_ == 404)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(173917), status_, responseText_, headers_, null);
                }
                else
                if (status_ == 500)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(174007), status_, responseText_, headers_, null);
                }
                else
                if (status_ == 503)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(173766), status_, responseText_, headers_, null);
                }
                else
                {
                    var responseText_ = ( response_.Content == null ) ? null : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(173778) + status_ + afl.kcm(178458), status_, responseText_, headers_, null);
                }
            }
            finally
            {
                if (response_ != null) response_.Dispose();
            }
        }
    }
    finally
    {
    }
}

        /// <summary>
        /// Revokes the permission tickets that are associated with the supplied proof IDs.
        /// </summary>
public virtual void SubmitRevokeProofs(string activationId, SubmitRevokeProofsBody body, string comments = null, string executedBy = null)
{ 
    System.Threading.Tasks.Task.Run(async delegate {
        await SubmitRevokeProofsAsync(activationId, body, comments, executedBy, System.Threading.CancellationToken.None);
    }).GetAwaiter().GetResult();
}

/// <summary>
/// Revokes the permission tickets that are associated with the supplied proof IDs.
/// </summary>
/// <returns>Success</returns>
/// <exception cref="ApiExcept">A server side error occurred.</exception>
public virtual async System.Threading.Tasks.Task SubmitRevokeProofsAsync(string activationId, SubmitRevokeProofsBody body, string comments = null, string executedBy = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
{
    if (activationId == null)
        throw new System.ArgumentNullException(afl.kcm(154122));

    if (body == null)
        throw new System.ArgumentNullException(afl.kcm(154136));

    var client_ = _httpClient;
    try
    {
        using (var request_ = new System.Net.Http.HttpRequestMessage())
        {
            var json_ = Newtonsoft.Json.JsonConvert.SerializeObject(body, JsonSerializerSettings);
            var content_ = new System.Net.Http.StringContent(json_);
            content_.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(afl.kcm(154152));
            request_.Content = content_;
            request_.Method = new System.Net.Http.HttpMethod(afl.kcm(154157));
            request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(afl.kcm(154080)));

            var urlBuilder_ = new System.Text.StringBuilder();
            if (!string.IsNullOrEmpty(_baseUrl)) urlBuilder_.Append(_baseUrl);
            urlBuilder_.Append(afl.kcm(154170));
            urlBuilder_.Append(System.Uri.EscapeDataString(ConvertToString(activationId, System.Globalization.CultureInfo.InvariantCulture)));
            urlBuilder_.Append(afl.kcm(154171));
            urlBuilder_.Append('?');
            if (comments != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(176741))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(comments, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            if (executedBy != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString(afl.kcm(176166))).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(executedBy, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
            }

            urlBuilder_.Length = urlBuilder_.Length - 1;

            request_.RequestUri = new System.Uri(urlBuilder_.ToString(), System.UriKind.RelativeOrAbsolute);
            var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
            try
            {
                var headers_ = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
                foreach (var item_ in response_.Headers)
                    headers_[item_.Key] = item_.Value;
                if (response_.Content != null && response_.Content.Headers != null)
                    foreach (var item_ in response_.Content.Headers)
                        headers_[item_.Key] = item_.Value;

                var status_ = (int)response_.StatusCode;
                if (status_ == 200)
                {
                    return;
                }
                else
                if (status_ == 400)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(154421), status_, responseText_, headers_, null);
                }
                else
                if (status_ == 401)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(154452), status_, responseText_, headers_, null);
                }
                else
                if (status_ == 403)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(154470), status_, responseText_, headers_, null);
                }
                else
                if (status_ == 404)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(154487), status_, responseText_, headers_, null);
                }
                else
                if (status_ == 500)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(154526), status_, responseText_, headers_, null);
                }
                else
                if (status_ == 503)
                {
                    var responseText_ = ( response_.Content == null ) ? string.Empty : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(154393), status_, responseText_, headers_, null);
                }
                else
                {
                    var responseText_ = ( response_.Content == null ) ? null : await ActivationApiClt.ReadContentAsStringAsync(response_.Content, cancellationToken).ConfigureAwait(false);
                    throw new ActivationApiExcept(afl.kcm(154405) + status_ + afl.kcm(155593), status_, responseText_, headers_, null);
                }
            }
            finally
            {
                if (response_ != null) response_.Dispose();
            }
        }
    }
    finally
    {
    }
}

        /// <summary>
        /// Reads the response as string or not.
        /// </summary>
        public bool ReadResponseAsString
        {
            get { return _readResponseAsString;}
            set { _readResponseAsString = value;}
        }
 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static System.Threading.Tasks.Task<string> ReadContentAsStringAsync(System.Net.Http.HttpContent content, System.Threading.CancellationToken cancellationToken) { return content.ReadAsStringAsync(); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static System.Threading.Tasks.Task<System.IO.Stream> ReadContentAsStreamAsync(System.Net.Http.HttpContent content, System.Threading.CancellationToken cancellationToken) { return content.ReadAsStreamAsync(); }

#pragma warning disable 1998

protected virtual async System.Threading.Tasks.Task<ObjectResponseResult<T>> ReadObjectResponseAsync<T>(System.Net.Http.HttpResponseMessage response, System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers, System.Threading.CancellationToken cancellationToken)
{
    if (response == null || response.Content == null)
    {
        return new ObjectResponseResult<T>(default(T), string.Empty);
    }

    if (ReadResponseAsString)
    {
        var responseText = await ActivationApiClt.ReadContentAsStringAsync(response.Content, cancellationToken).ConfigureAwait(false);
        try
        {
            var typedBody = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(responseText, JsonSerializerSettings);
            return new ObjectResponseResult<T>(typedBody, responseText);
        }
        catch (Newtonsoft.Json.JsonException exception)
        {
            var message = afl.kcm(176772) + typeof(T).FullName + afl.kcm(176859);
            throw new ActivationApiExcept(message, (int)response.StatusCode, responseText, headers, exception);
        }
    }
    else
    {
        try
        {
            using (var responseStream = await ActivationApiClt.ReadContentAsStreamAsync(response.Content, cancellationToken).ConfigureAwait(false))
            using (var streamReader = new System.IO.StreamReader(responseStream))
            using (var jsonTextReader = new Newtonsoft.Json.JsonTextReader(streamReader))
            {
                var serializer = Newtonsoft.Json.JsonSerializer.Create(JsonSerializerSettings);
                var typedBody = serializer.Deserialize<T>(jsonTextReader);
                return new ObjectResponseResult<T>(typedBody, string.Empty);
            }
        }
        catch (Newtonsoft.Json.JsonException exception)
        {
            var message = afl.kcm(176861) + typeof(T).FullName + afl.kcm(176859);
            throw new ActivationApiExcept(message, (int)response.StatusCode, string.Empty, headers, exception);
        }
    }
}

#pragma warning restore 1998

        private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value == null)
            {
                return "";
            }
            else if (value is System.Enum)
            {
                var name = System.Enum.GetName(value.GetType(), value);
                if (name != null)
                {
                    var field = System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
                    if(field != null)
                    {
                        var attribute = System.Reflection.CustomAttributeExtensions.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute)) 
                            as System.Runtime.Serialization.EnumMemberAttribute;
                        if(attribute != null)
                        {
                            return attribute.Value != null ? attribute.Value : name;
                        }
                    }

                    var converted = System.Convert.ToString(System.Convert.ChangeType(value, System.Enum.GetUnderlyingType(value.GetType()), cultureInfo));
                    return converted == null ? string.Empty : converted;
                }
            }
            else if (value is bool)
            {
                return System.Convert.ToString((bool)value, cultureInfo).ToLowerInvariant();
            }
            else if (value is byte[])
            {
                return System.Convert.ToBase64String((byte[]) value);
            }
            else if (value is string[])
            {
                return string.Join(afl.kcm(153157), (string[])value);
            }
            else if (value.GetType().IsArray)
            {
                var array = System.Linq.Enumerable.Cast<object>((System.Array) value);
                return string.Join(afl.kcm(153157), System.Linq.Enumerable.Select<object, string>(array, o => ConvertToString(o, cultureInfo)));
            }
            
            var result = System.Convert.ToString(value, cultureInfo);
            return result == null ? "" : result;
        }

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

    }

#pragma warning restore // Restore warnings
}
