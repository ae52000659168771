using VelviLor.Common;using VelviLor.EMS53.Activation;using VelviLor.EMS53.Entitlement;using System.Collections.Generic;using System.Text;using System.Linq;using System.IO;using System.Net.Http;using System.Net;using System.Threading;using System.Threading.Tasks;using System;





#pragma warning disable 108 // Disable "CS0108 member hides inherited member" for Version and DataContractSerializerSettings
#pragma warning disable 114 // Disable "CS0114 member hides inherited member"

namespace VelviLor.EMS53.Entitlement{
public partial class EntitlementApiClt : ApiClt
{
    public virtual async System.Threading.Tasks.Task<SearchEntitlementResponse> SearchEntitlementAsync(System.Guid? id, string eId, string itemExternalId, string productKey, string externalId, string refId1, string refId2, System.Collections.Generic.IEnumerable<EntitlementState> state, string createdBy, System.DateTimeOffset? creationDateFrom, System.DateTimeOffset? creationDateTo, System.DateTimeOffset? startDateFrom, System.DateTimeOffset? startDateTo, System.DateTimeOffset? endDateFrom, System.DateTimeOffset? endDateTo, System.DateTimeOffset? modifiedDateFrom, System.DateTimeOffset? modifiedDateTo, string lastModifiedBy, string fingerprintFriendlyName, string contactName, string contactEmailId, string contactExternalId, string customerId, string customerName, string customerIdentifier, string marketGroupId, string marketGroupName, string partnerName, string partnerIdentifier, string partnerExternalId, string featureId, string featureName, string featureExternalId, string productId, string productName, string productVersion, string productDescription, string productSuiteName, string suiteExternalId, string productFamilyId, string productFamilyName, string productExternalId, string productIdentifier, bool? isTest, bool? isAvailableQuantity, bool? isOwnerAssigned, bool? excludeExpired, string lmAttributeName, string lmAttributeValue, string batchJobId, bool? raw, int? pageStartIndex, int? pageSize, SearchPattern? searchPattern, EntitlementSortProperties? sortByAsc, EntitlementSortProperties? sortByDesc, EntitlementEmbed? embed, System.Threading.CancellationToken cancellationToken)
    {
        var client = _httpClient;
        var disposeClient = false;
        try
        {
            using (var request = new System.Net.Http.HttpRequestMessage())
            {
                request.Method = new System.Net.Http.HttpMethod(afl.kcm(179170));
                request.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse(afl.kcm(178700)));

                var urlBuilder = new System.Text.StringBuilder();
                if (!string.IsNullOrEmpty(_baseUrl))
                    urlBuilder.Append(_baseUrl);
                urlBuilder.Append(afl.kcm(178715));
                urlBuilder.Append('?');

                void AppendQuery(string name, object value)
                {
                    if (value != null)
                        urlBuilder.Append(System.Uri.EscapeDataString(name)).Append('=').Append(System.Uri.EscapeDataString(ConvertToString(value, System.Globalization.CultureInfo.InvariantCulture))).Append('&');
                }

                AppendQuery(afl.kcm(178723), id);
                AppendQuery(afl.kcm(178720), eId);
                AppendQuery(afl.kcm(178748), productKey);
                AppendQuery(afl.kcm(178737), itemExternalId);
                AppendQuery(afl.kcm(178754), externalId);
                AppendQuery(afl.kcm(178775), refId1);
                AppendQuery(afl.kcm(178768), refId2);
                AppendQuery(afl.kcm(178809), state);
                AppendQuery(afl.kcm(178803), createdBy);
                AppendQuery(afl.kcm(178825), creationDateFrom);
                AppendQuery(afl.kcm(178840), creationDateTo);
                AppendQuery(afl.kcm(178857), startDateFrom);
                AppendQuery(afl.kcm(178875), startDateTo);
                AppendQuery(afl.kcm(178895), endDateFrom);
                AppendQuery(afl.kcm(178883), endDateTo);
                AppendQuery(afl.kcm(178905), modifiedDateFrom);
                AppendQuery(afl.kcm(178941), modifiedDateTo);
                AppendQuery(afl.kcm(179478), lastModifiedBy);
                AppendQuery(afl.kcm(179518), fingerprintFriendlyName);
                AppendQuery(afl.kcm(179544), contactName);
                AppendQuery(afl.kcm(179580), contactEmailId);
                AppendQuery(afl.kcm(179612), contactExternalId);
                AppendQuery(afl.kcm(179643), customerId);
                AppendQuery(afl.kcm(179632), customerName);
                AppendQuery(afl.kcm(179651), customerIdentifier);
                AppendQuery(afl.kcm(179711), marketGroupId);
                AppendQuery(afl.kcm(179202), marketGroupName);
                AppendQuery(afl.kcm(179246), partnerName);
                AppendQuery(afl.kcm(179251), partnerIdentifier);
                AppendQuery(afl.kcm(179291), partnerExternalId);
                AppendQuery(afl.kcm(179327), featureId);
                AppendQuery(afl.kcm(179331), featureName);
                AppendQuery(afl.kcm(179370), featureExternalId);
                AppendQuery(afl.kcm(179398), productId);
                AppendQuery(afl.kcm(179409), productName);
                AppendQuery(afl.kcm(179446), productVersion);
                AppendQuery(afl.kcm(179999), productDescription);
                AppendQuery(afl.kcm(180030), productSuiteName);
                AppendQuery(afl.kcm(180061), suiteExternalId);
                AppendQuery(afl.kcm(180095), productFamilyId);
                AppendQuery(afl.kcm(180100), productFamilyName);
                AppendQuery(afl.kcm(180159), productExternalId);
                AppendQuery(afl.kcm(180160), productIdentifier);
                AppendQuery(afl.kcm(180194), isTest);
                AppendQuery(afl.kcm(179724), isAvailableQuantity);
                AppendQuery(afl.kcm(179750), isOwnerAssigned);
                AppendQuery(afl.kcm(179760), excludeExpired);
                AppendQuery(afl.kcm(179803), lmAttributeName);
                AppendQuery(afl.kcm(179809), lmAttributeValue);
                AppendQuery(afl.kcm(179845), batchJobId);
                AppendQuery(afl.kcm(179883), raw);
                AppendQuery(afl.kcm(179875), pageStartIndex);
                AppendQuery(afl.kcm(179909), pageSize);
                AppendQuery(afl.kcm(179925), searchPattern);
                AppendQuery(afl.kcm(179961), sortByAsc);
                AppendQuery(afl.kcm(176384), sortByDesc);
                AppendQuery(afl.kcm(176428), embed);
                urlBuilder.Length--;

                var url = urlBuilder.ToString();
                request.RequestUri = new System.Uri(url, System.UriKind.RelativeOrAbsolute);

                var response = await client.SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                var disposeResponse = true;
                try
                {
                    var headers = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
                    foreach (var item in response.Headers)
                        headers[item.Key] = item.Value;
                    if (response.Content != null && response.Content.Headers != null)
                    {
                        foreach (var item in response.Content.Headers)
                            headers[item.Key] = item.Value;
                    }

                    var status = (int)response.StatusCode;
                    if (status == 200)
                    {
                        var objectResponse = await ReadObjectResponseAsync<SearchEntitlementResponse>(response, headers, cancellationToken).ConfigureAwait(false);
                        if (objectResponse.Object == null)
                            throw new EntitlementApiExcept(afl.kcm(176416), status, objectResponse.Text, headers, null);
                        return objectResponse.Object;
                    }
                    else if (status == 400)
                    {
                        string responseText = response.Content == null ? string.Empty : await ReadAsStringAsync(response.Content, cancellationToken).ConfigureAwait(false);
                        throw new EntitlementApiExcept(afl.kcm(176524), status, responseText, headers, null);
                    }
                    else if (status == 401)
                    {
                        string responseText = response.Content == null ? string.Empty : await ReadAsStringAsync(response.Content, cancellationToken).ConfigureAwait(false);
                        throw new EntitlementApiExcept(afl.kcm(176532), status, responseText, headers, null);
                    }
                    else if (status == 403)
                    {
                        string responseText = response.Content == null ? string.Empty : await ReadAsStringAsync(response.Content, cancellationToken).ConfigureAwait(false);
                        throw new EntitlementApiExcept(afl.kcm(176570), status, responseText, headers, null);
                    }
                    else if (status == 500)
                    {
                        string responseText = response.Content == null ? string.Empty : await ReadAsStringAsync(response.Content, cancellationToken).ConfigureAwait(false);
                        throw new EntitlementApiExcept(afl.kcm(176582), status, responseText, headers, null);
                    }
                    else if (status == 503)
                    {
                        string responseText = response.Content == null ? string.Empty : await ReadAsStringAsync(response.Content, cancellationToken).ConfigureAwait(false);
                        throw new EntitlementApiExcept(afl.kcm(176634), status, responseText, headers, null);
                    }
                    else
                    {
                        string responseData = response.Content == null ? null : await ReadAsStringAsync(response.Content, cancellationToken).ConfigureAwait(false);
                        throw new EntitlementApiExcept(afl.kcm(176146) + status.ToString() + afl.kcm(176258), status, responseData, headers, null);
                    }
                }
                finally
                {
                    if (disposeResponse)
                        response.Dispose();
                }
            }
        }
        finally
        {
            if (disposeClient)
                client.Dispose();
        }
    }
}
}
#pragma warning restore 1591
