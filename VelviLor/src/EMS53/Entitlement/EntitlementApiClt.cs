namespace VelviLor.EMS53.Entitlement {
    using System;
    using System.Net.Http;
    using System.Text;
    using System.Linq;
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class EntitlementApiClt : ApiClt
    {
        private string _baseUrl;
        private System.Net.Http.HttpClient _httpClient;
        private Newtonsoft.Json.JsonSerializerSettings _settings;
        private bool _readResponseAsString;
        
        public EntitlementApiClt(string baseUrl, System.Net.Http.HttpClient httpClient)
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
                    if (!_baseUrl.EndsWith("/"))
                    {
                        _baseUrl += "/";
                    }
                }
            }
        }
        
        protected Newtonsoft.Json.JsonSerializerSettings JsonSerializerSettings { get { return _settings ?? ixv.Value; } }
        
        /// <param name="returnResource">Shows resources provided in the Location header for all newly created resource.</param>
        /// <exception cref="EntitlementApiExcept"> A server side error occurred.</exception>
        public virtual CreateEntitlementResponse AddEntitlement(CreateEntitlementRequest body, string comments = null, string executedBy = null, bool? returnResource = null)
        {
            return System.Threading.Tasks.Task.Run(async () => await AddEntitlementAsync(body, comments, executedBy, returnResource)).GetAwaiter().GetResult();
        }
        
                
        /// <param name="returnResource">Shows resources provided in the Location header for all newly created resource.</param>
        /// <exception cref="EntitlementApiExcept"> A server side error occurred.</exception>
        public virtual async System.Threading.Tasks.Task<CreateEntitlementResponse> AddEntitlementAsync(CreateEntitlementRequest body, string comments = null, string executedBy = null, bool? returnResource = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {

            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/licManager/api/ems53/entitlements?");
            if (executedBy != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("executedBy") + "=").Append(System.Uri.EscapeDataString(ConvertToString(executedBy, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (comments != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("comments") + "=").Append(System.Uri.EscapeDataString(ConvertToString(comments, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (returnResource != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("returnResource") + "=").Append(System.Uri.EscapeDataString(ConvertToString(returnResource, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }

            urlBuilder_.Length--;

            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    var jsonContent_ = Newtonsoft.Json.JsonConvert.SerializeObject(body, GenWithCusSetting());
                    var content_ = new System.Net.Http.StringContent(jsonContent_);
                    content_.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
                    request_.Content = content_;
                    request_.Method = new System.Net.Http.HttpMethod("POST");

                    var url_ = urlBuilder_.ToString();
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);
                        
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }
                        
                        var status_ = ((int)response_.StatusCode).ToString();
                        if (status_ == "201") {
                            var objectResponse_ = await ReadObjectResponseAsync<CreateEntitlementResponse>(response_, headers_).ConfigureAwait(false);
                            #pragma warning disable 8603 // Possible null reference return.
                            return objectResponse_.Object;
                            #pragma warning restore 8603 // Possible null reference return.
                        }
                        else
                        if (status_ == "500") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "500", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("A server side error occurred.", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "400") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "400", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Bad Input", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "422") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "422", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Unprocessable Entity", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "401") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "401", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Unauthorized", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "403") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "403", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Forbidden (Access denied)", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "409") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "409", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Conflict", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "default", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("The HTTP status code of the response was not expected (" + status_ + ").", Int32.Parse(status_), responseData_, headers_);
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
        
        
        /// <exception cref="EntitlementApiExcept"> A server side error occurred.</exception>
        public virtual SearchEntitlementResponse SearchEntitlements(string id = null, string eId = null, string productKey = null, string itemExternalId = null, string externalId = null, string refId1 = null, string refId2 = null, string state = null, string createdBy = null, string creationDateFrom = null, string creationDateTo = null, string startDateFrom = null, string startDateTo = null, string endDateFrom = null, string endDateTo = null, string modifiedDateFrom = null, string modifiedDateTo = null, string lastModifiedBy = null, string fingerprintFriendlyName = null, string contactName = null, string contactEmailId = null, string contactExternalId = null, string customerId = null, string customerName = null, string customerIdentifier = null, string marketGroupId = null, string marketGroupName = null, string partnerName = null, string partnerIdentifier = null, string partnerExternalId = null, string featureId = null, string featureName = null, string featureExternalId = null, string productId = null, string productName = null, string productVersion = null, string productDescription = null, string productSuiteName = null, string suiteExternalId = null, string productFamilyId = null, string productFamilyName = null, string productExternalId = null, string productIdentifier = null, bool? isTest = null, bool? isAvailableQuantity = null, bool? isOwnerAssigned = null, bool? excludeExpired = null, string lmAttributeName = null, string lmAttributeValue = null, string batchJobId = null, string raw = null, int? pageStartIndex = null, int? pageSize = null, SearchPattern? searchPattern = null, SortByAsc? sortByAsc = null, SortByDesc? sortByDesc = null, string embed = null)
        {
            return System.Threading.Tasks.Task.Run(async () => await SearchEntitlementsAsync(id, eId, productKey, itemExternalId, externalId, refId1, refId2, state, createdBy, creationDateFrom, creationDateTo, startDateFrom, startDateTo, endDateFrom, endDateTo, modifiedDateFrom, modifiedDateTo, lastModifiedBy, fingerprintFriendlyName, contactName, contactEmailId, contactExternalId, customerId, customerName, customerIdentifier, marketGroupId, marketGroupName, partnerName, partnerIdentifier, partnerExternalId, featureId, featureName, featureExternalId, productId, productName, productVersion, productDescription, productSuiteName, suiteExternalId, productFamilyId, productFamilyName, productExternalId, productIdentifier, isTest, isAvailableQuantity, isOwnerAssigned, excludeExpired, lmAttributeName, lmAttributeValue, batchJobId, raw, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc, embed)).GetAwaiter().GetResult();
        }
        
                
        /// <exception cref="EntitlementApiExcept"> A server side error occurred.</exception>
        public virtual async System.Threading.Tasks.Task<SearchEntitlementResponse> SearchEntitlementsAsync(string id = null, string eId = null, string productKey = null, string itemExternalId = null, string externalId = null, string refId1 = null, string refId2 = null, string state = null, string createdBy = null, string creationDateFrom = null, string creationDateTo = null, string startDateFrom = null, string startDateTo = null, string endDateFrom = null, string endDateTo = null, string modifiedDateFrom = null, string modifiedDateTo = null, string lastModifiedBy = null, string fingerprintFriendlyName = null, string contactName = null, string contactEmailId = null, string contactExternalId = null, string customerId = null, string customerName = null, string customerIdentifier = null, string marketGroupId = null, string marketGroupName = null, string partnerName = null, string partnerIdentifier = null, string partnerExternalId = null, string featureId = null, string featureName = null, string featureExternalId = null, string productId = null, string productName = null, string productVersion = null, string productDescription = null, string productSuiteName = null, string suiteExternalId = null, string productFamilyId = null, string productFamilyName = null, string productExternalId = null, string productIdentifier = null, bool? isTest = null, bool? isAvailableQuantity = null, bool? isOwnerAssigned = null, bool? excludeExpired = null, string lmAttributeName = null, string lmAttributeValue = null, string batchJobId = null, string raw = null, int? pageStartIndex = null, int? pageSize = null, SearchPattern? searchPattern = null, SortByAsc? sortByAsc = null, SortByDesc? sortByDesc = null, string embed = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {

            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/licManager/api/ems53/entitlements/search?");
            if (id != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("id") + "=").Append(System.Uri.EscapeDataString(ConvertToString(id, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (eId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("eId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(eId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (productKey != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("productKey") + "=").Append(System.Uri.EscapeDataString(ConvertToString(productKey, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (itemExternalId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("itemExternalId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(itemExternalId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (externalId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("externalId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(externalId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (refId1 != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("refId1") + "=").Append(System.Uri.EscapeDataString(ConvertToString(refId1, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (refId2 != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("refId2") + "=").Append(System.Uri.EscapeDataString(ConvertToString(refId2, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (state != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("state") + "=").Append(System.Uri.EscapeDataString(ConvertToString(state, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (createdBy != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("createdBy") + "=").Append(System.Uri.EscapeDataString(ConvertToString(createdBy, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (creationDateFrom != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("creationDateFrom") + "=").Append(System.Uri.EscapeDataString(ConvertToString(creationDateFrom, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (creationDateTo != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("creationDateTo") + "=").Append(System.Uri.EscapeDataString(ConvertToString(creationDateTo, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (startDateFrom != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("startDateFrom") + "=").Append(System.Uri.EscapeDataString(ConvertToString(startDateFrom, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (startDateTo != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("startDateTo") + "=").Append(System.Uri.EscapeDataString(ConvertToString(startDateTo, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (endDateFrom != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("endDateFrom") + "=").Append(System.Uri.EscapeDataString(ConvertToString(endDateFrom, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (endDateTo != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("endDateTo") + "=").Append(System.Uri.EscapeDataString(ConvertToString(endDateTo, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (modifiedDateFrom != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("modifiedDateFrom") + "=").Append(System.Uri.EscapeDataString(ConvertToString(modifiedDateFrom, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (modifiedDateTo != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("modifiedDateTo") + "=").Append(System.Uri.EscapeDataString(ConvertToString(modifiedDateTo, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (lastModifiedBy != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("lastModifiedBy") + "=").Append(System.Uri.EscapeDataString(ConvertToString(lastModifiedBy, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (fingerprintFriendlyName != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("fingerprintFriendlyName") + "=").Append(System.Uri.EscapeDataString(ConvertToString(fingerprintFriendlyName, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (contactName != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("contactName") + "=").Append(System.Uri.EscapeDataString(ConvertToString(contactName, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (contactEmailId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("contactEmailId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(contactEmailId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (contactExternalId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("contactExternalId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(contactExternalId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (customerId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("customerId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(customerId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (customerName != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("customerName") + "=").Append(System.Uri.EscapeDataString(ConvertToString(customerName, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (customerIdentifier != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("customerIdentifier") + "=").Append(System.Uri.EscapeDataString(ConvertToString(customerIdentifier, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (marketGroupId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("marketGroupId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(marketGroupId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (marketGroupName != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("marketGroupName") + "=").Append(System.Uri.EscapeDataString(ConvertToString(marketGroupName, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (partnerName != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("partnerName") + "=").Append(System.Uri.EscapeDataString(ConvertToString(partnerName, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (partnerIdentifier != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("partnerIdentifier") + "=").Append(System.Uri.EscapeDataString(ConvertToString(partnerIdentifier, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (partnerExternalId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("partnerExternalId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(partnerExternalId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (featureId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("featureId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(featureId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (featureName != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("featureName") + "=").Append(System.Uri.EscapeDataString(ConvertToString(featureName, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (featureExternalId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("featureExternalId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(featureExternalId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (productId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("productId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(productId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (productName != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("productName") + "=").Append(System.Uri.EscapeDataString(ConvertToString(productName, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (productVersion != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("productVersion") + "=").Append(System.Uri.EscapeDataString(ConvertToString(productVersion, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (productDescription != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("productDescription") + "=").Append(System.Uri.EscapeDataString(ConvertToString(productDescription, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (productSuiteName != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("productSuiteName") + "=").Append(System.Uri.EscapeDataString(ConvertToString(productSuiteName, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (suiteExternalId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("suiteExternalId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(suiteExternalId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (productFamilyId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("productFamilyId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(productFamilyId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (productFamilyName != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("productFamilyName") + "=").Append(System.Uri.EscapeDataString(ConvertToString(productFamilyName, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (productExternalId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("productExternalId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(productExternalId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (productIdentifier != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("productIdentifier") + "=").Append(System.Uri.EscapeDataString(ConvertToString(productIdentifier, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (isTest != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("isTest") + "=").Append(System.Uri.EscapeDataString(ConvertToString(isTest, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (isAvailableQuantity != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("isAvailableQuantity") + "=").Append(System.Uri.EscapeDataString(ConvertToString(isAvailableQuantity, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (isOwnerAssigned != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("isOwnerAssigned") + "=").Append(System.Uri.EscapeDataString(ConvertToString(isOwnerAssigned, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (excludeExpired != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("excludeExpired") + "=").Append(System.Uri.EscapeDataString(ConvertToString(excludeExpired, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (lmAttributeName != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("lmAttributeName") + "=").Append(System.Uri.EscapeDataString(ConvertToString(lmAttributeName, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (lmAttributeValue != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("lmAttributeValue") + "=").Append(System.Uri.EscapeDataString(ConvertToString(lmAttributeValue, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (batchJobId != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("batchJobId") + "=").Append(System.Uri.EscapeDataString(ConvertToString(batchJobId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (raw != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("raw") + "=").Append(System.Uri.EscapeDataString(ConvertToString(raw, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (pageStartIndex != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("pageStartIndex") + "=").Append(System.Uri.EscapeDataString(ConvertToString(pageStartIndex, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (pageSize != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("pageSize") + "=").Append(System.Uri.EscapeDataString(ConvertToString(pageSize, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (searchPattern != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("searchPattern") + "=").Append(System.Uri.EscapeDataString(ConvertToString(searchPattern, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (sortByAsc != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("sortByAsc") + "=").Append(System.Uri.EscapeDataString(ConvertToString(sortByAsc, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (sortByDesc != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("sortByDesc") + "=").Append(System.Uri.EscapeDataString(ConvertToString(sortByDesc, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (embed != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("embed") + "=").Append(System.Uri.EscapeDataString(ConvertToString(embed, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }

            urlBuilder_.Length--;

            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    request_.Method = new System.Net.Http.HttpMethod("GET");

                    var url_ = urlBuilder_.ToString();
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);
                        
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }
                        
                        var status_ = ((int)response_.StatusCode).ToString();
                        if ((200 <= (int)response_.StatusCode && (int)response_.StatusCode <= 299)) {
                            var objectResponse_ = await ReadObjectResponseAsync<SearchEntitlementResponse>(response_, headers_).ConfigureAwait(false);
                            #pragma warning disable 8603 // Possible null reference return.
                            return objectResponse_.Object;
                            #pragma warning restore 8603 // Possible null reference return.
                        }
                        else
                        if (status_ == "500") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "500", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("A server side error occurred.", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "400") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "400", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Bad Input", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "422") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "422", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Unprocessable Entity", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "401") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "401", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Unauthorized", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "403") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "403", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Forbidden (Access denied)", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "default", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("The HTTP status code of the response was not expected (" + status_ + ").", Int32.Parse(status_), responseData_, headers_);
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
        
        
        /// <exception cref="EntitlementApiExcept"> A server side error occurred.</exception>
        public virtual GetEntitlementResponse GetEntitlement(string entitlementId)
        {
            return System.Threading.Tasks.Task.Run(async () => await GetEntitlementAsync(entitlementId)).GetAwaiter().GetResult();
        }
        
                
        /// <exception cref="EntitlementApiExcept"> A server side error occurred.</exception>
        public virtual async System.Threading.Tasks.Task<GetEntitlementResponse> GetEntitlementAsync(string entitlementId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {

            if (entitlementId == null)
                throw new System.ArgumentNullException("entitlementId");
            
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/licManager/api/ems53/entitlements/{entitlementId}");
            urlBuilder_.Replace("{entitlementId}", System.Uri.EscapeDataString(ConvertToString(entitlementId, System.Globalization.CultureInfo.InvariantCulture)));

            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    request_.Method = new System.Net.Http.HttpMethod("GET");

                    var url_ = urlBuilder_.ToString();
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);
                        
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }
                        
                        var status_ = ((int)response_.StatusCode).ToString();
                        if ((200 <= (int)response_.StatusCode && (int)response_.StatusCode <= 299)) {
                            var objectResponse_ = await ReadObjectResponseAsync<GetEntitlementResponse>(response_, headers_).ConfigureAwait(false);
                            #pragma warning disable 8603 // Possible null reference return.
                            return objectResponse_.Object;
                            #pragma warning restore 8603 // Possible null reference return.
                        }
                        else
                        if (status_ == "500") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "500", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("A server side error occurred.", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "400") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "400", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Bad Input", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "422") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "422", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Unprocessable Entity", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "401") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "401", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Unauthorized", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "403") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "403", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Forbidden (Access denied)", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "404") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "404", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Resource not found.", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "default", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("The HTTP status code of the response was not expected (" + status_ + ").", Int32.Parse(status_), responseData_, headers_);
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
        /// Updates the entitlement completely
        /// </summary>
        /// <param name="returnResource">Shows resources provided for the given Http Method.</param>
        /// <exception cref="EntitlementApiExcept"> A server side error occurred.</exception>
        public virtual UpdateEntitlementResponse UpdateEntitlement(string entitlementId, UpdateEntitlementRequest body, string comments = null, string executedBy = null, bool? returnResource = null)
        {
            return System.Threading.Tasks.Task.Run(async () => await UpdateEntitlementAsync(entitlementId, body, comments, executedBy, returnResource)).GetAwaiter().GetResult();
        }
        
                
        /// <summary>
        /// Updates the entitlement completely
        /// </summary>
        /// <param name="returnResource">Shows resources provided for the given Http Method.</param>
        /// <exception cref="EntitlementApiExcept"> A server side error occurred.</exception>
        public virtual async System.Threading.Tasks.Task<UpdateEntitlementResponse> UpdateEntitlementAsync(string entitlementId, UpdateEntitlementRequest body, string comments = null, string executedBy = null, bool? returnResource = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {

            if (entitlementId == null)
                throw new System.ArgumentNullException("entitlementId");
            
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/licManager/api/ems53/entitlements/{entitlementId}?");
            urlBuilder_.Replace("{entitlementId}", System.Uri.EscapeDataString(ConvertToString(entitlementId, System.Globalization.CultureInfo.InvariantCulture)));
            if (executedBy != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("executedBy") + "=").Append(System.Uri.EscapeDataString(ConvertToString(executedBy, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (comments != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("comments") + "=").Append(System.Uri.EscapeDataString(ConvertToString(comments, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (returnResource != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("returnResource") + "=").Append(System.Uri.EscapeDataString(ConvertToString(returnResource, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }

            urlBuilder_.Length--;

            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    var jsonContent_ = Newtonsoft.Json.JsonConvert.SerializeObject(body, GenWithCusSetting());
                    var content_ = new System.Net.Http.StringContent(jsonContent_);
                    content_.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
                    request_.Content = content_; 
                    request_.Method = new System.Net.Http.HttpMethod("PUT");

                    var url_ = urlBuilder_.ToString();
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);
                        
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }
                        
                        var status_ = ((int)response_.StatusCode).ToString();
                        if ((200 <= (int)response_.StatusCode && (int)response_.StatusCode <= 299)) {
                            var objectResponse_ = await ReadObjectResponseAsync<UpdateEntitlementResponse>(response_, headers_).ConfigureAwait(false);
                            #pragma warning disable 8603 // Possible null reference return.
                            return objectResponse_.Object;
                            #pragma warning restore 8603 // Possible null reference return.
                        }
                        else
                        if (status_ == "500") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "500", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("A server side error occurred.", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "400") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "400", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Bad Input", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "422") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "422", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Unprocessable Entity", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "401") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "401", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Unauthorized", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "403") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "403", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Forbidden (Access denied)", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "404") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "404", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Resource not found.", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "409") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "409", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Conflict", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "default", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("The HTTP status code of the response was not expected (" + status_ + ").", Int32.Parse(status_), responseData_, headers_);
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
        /// Updates the entitlement partially Updates the entitlement comments / attributes / properties / start date / end date / available quantity during run time An entitlement with the following state cannot be updated: DELETED_EXTERNALLY, REVOKED_EXTERNALLY, CONSUMED_EXTERNALLY, REVOKED_INTERNALLY, DELETED_INTERNALLY
        /// </summary>
        /// <param name="returnResource">Shows resources provided for the given Http Method.</param>
        /// <exception cref="EntitlementApiExcept"> A server side error occurred.</exception>
        public virtual PatchEntitlementResponse PartialUpdateEntitlement(string entitlementId, PatchEntitlementRequest body, bool? regenerateLicense = null, string comments = null, string executedBy = null, bool? returnResource = null)
        {
            return System.Threading.Tasks.Task.Run(async () => await PartialUpdateEntitlementAsync(entitlementId, body, regenerateLicense, comments, executedBy, returnResource)).GetAwaiter().GetResult();
        }
        
                
        /// <summary>
        /// Updates the entitlement partially Updates the entitlement comments / attributes / properties / start date / end date / available quantity during run time An entitlement with the following state cannot be updated: DELETED_EXTERNALLY, REVOKED_EXTERNALLY, CONSUMED_EXTERNALLY, REVOKED_INTERNALLY, DELETED_INTERNALLY
        /// </summary>
        /// <param name="returnResource">Shows resources provided for the given Http Method.</param>
        /// <exception cref="EntitlementApiExcept"> A server side error occurred.</exception>
        public virtual async System.Threading.Tasks.Task<PatchEntitlementResponse> PartialUpdateEntitlementAsync(string entitlementId, PatchEntitlementRequest body, bool? regenerateLicense = null, string comments = null, string executedBy = null, bool? returnResource = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {

            if (entitlementId == null)
                throw new System.ArgumentNullException("entitlementId");
            
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/licManager/api/ems53/entitlements/{entitlementId}?");
            urlBuilder_.Replace("{entitlementId}", System.Uri.EscapeDataString(ConvertToString(entitlementId, System.Globalization.CultureInfo.InvariantCulture)));
            if (executedBy != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("executedBy") + "=").Append(System.Uri.EscapeDataString(ConvertToString(executedBy, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (comments != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("comments") + "=").Append(System.Uri.EscapeDataString(ConvertToString(comments, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (regenerateLicense != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("regenerateLicense") + "=").Append(System.Uri.EscapeDataString(ConvertToString(regenerateLicense, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (returnResource != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("returnResource") + "=").Append(System.Uri.EscapeDataString(ConvertToString(returnResource, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }

            urlBuilder_.Length--;

            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    var jsonContent_ = Newtonsoft.Json.JsonConvert.SerializeObject(body, GenWithCusSetting());
                    var content_ = new System.Net.Http.StringContent(jsonContent_);
                    content_.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("application/json");
                    request_.Content = content_; 
                    request_.Method = new System.Net.Http.HttpMethod("PATCH");

                    var url_ = urlBuilder_.ToString();
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);
                        
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }
                        
                        var status_ = ((int)response_.StatusCode).ToString();
                        if ((200 <= (int)response_.StatusCode && (int)response_.StatusCode <= 299)) {
                            var objectResponse_ = await ReadObjectResponseAsync<PatchEntitlementResponse>(response_, headers_).ConfigureAwait(false);
                            #pragma warning disable 8603 // Possible null reference return.
                            return objectResponse_.Object;
                            #pragma warning restore 8603 // Possible null reference return.
                        }
                        else
                        if (status_ == "500") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "500", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("A server side error occurred.", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "400") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "400", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Bad Input", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "422") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "422", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Unprocessable Entity", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "401") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "401", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Unauthorized", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "403") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "403", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Forbidden (Access denied)", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "404") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "404", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Resource not found.", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "409") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "409", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Conflict", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "default", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("The HTTP status code of the response was not expected (" + status_ + ").", Int32.Parse(status_), responseData_, headers_);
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
        
        
        /// <exception cref="EntitlementApiExcept"> A server side error occurred.</exception>
        public virtual void DeleteEntitlement(string entitlementId, string comments = null, string executedBy = null)
        {
            System.Threading.Tasks.Task.Run(async () => await DeleteEntitlementAsync(entitlementId, comments, executedBy)).GetAwaiter().GetResult();
        }
        
                
        /// <exception cref="EntitlementApiExcept"> A server side error occurred.</exception>
        public virtual async System.Threading.Tasks.Task DeleteEntitlementAsync(string entitlementId, string comments = null, string executedBy = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {

            if (entitlementId == null)
                throw new System.ArgumentNullException("entitlementId");
            
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append("/licManager/api/ems53/entitlements/{entitlementId}?");
            urlBuilder_.Replace("{entitlementId}", System.Uri.EscapeDataString(ConvertToString(entitlementId, System.Globalization.CultureInfo.InvariantCulture)));
            if (executedBy != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("executedBy") + "=").Append(System.Uri.EscapeDataString(ConvertToString(executedBy, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }
            if (comments != null)
            {
                urlBuilder_.Append(System.Uri.EscapeDataString("comments") + "=").Append(System.Uri.EscapeDataString(ConvertToString(comments, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            }

            urlBuilder_.Length--;

            var client_ = _httpClient;
            var disposeClient_ = false;
            try
            {
                using (var request_ = new System.Net.Http.HttpRequestMessage())
                {
                    request_.Method = new System.Net.Http.HttpMethod("DELETE");

                    var url_ = urlBuilder_.ToString();
                    request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);
                        
                    var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
                    var disposeResponse_ = true;
                    try
                    {
                        var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                        if (response_.Content != null && response_.Content.Headers != null)
                        {
                            foreach (var item_ in response_.Content.Headers)
                                headers_[item_.Key] = item_.Value;
                        }
                        
                        var status_ = ((int)response_.StatusCode).ToString();
                        if ((200 <= (int)response_.StatusCode && (int)response_.StatusCode <= 299)) {
                            return;
                        }
                        else
                        if (status_ == "500") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "500", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("A server side error occurred.", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "400") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "400", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Bad Input", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "422") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "422", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Unprocessable Entity", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "401") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "401", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Unauthorized", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "403") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "403", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Forbidden (Access denied)", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "404") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "404", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Resource not found.", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        if (status_ == "409") {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "409", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("Conflict", Int32.Parse(status_), responseData_, headers_);
                        }
                        else
                        {
                            var responseData_ = await ReadResultAndSetHeaders(response_, headers_, "default", "application/json", cancellationToken).ConfigureAwait(false);
                            throw new EntitlementApiExcept("The HTTP status code of the response was not expected (" + status_ + ").", Int32.Parse(status_), responseData_, headers_);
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

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
#pragma warning disable 612, 618
        private static System.Threading.Tasks.Task<string> ReadContentAsStringAsync(HttpContent content, System.Threading.CancellationToken cancellationToken)
#pragma warning restore 612, 618
            => content.ReadAsStringAsync();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
#pragma warning disable 612, 618
        private static System.Threading.Tasks.Task<System.IO.Stream> ReadContentAsStreamAsync(HttpContent content, System.Threading.CancellationToken cancellationToken)
#pragma warning restore 612, 618
            => content.ReadAsStreamAsync();
        public bool ReadResponseAsString
        {
            get { return _readResponseAsString; }
            set { _readResponseAsString = value; }
        }
    }
}
