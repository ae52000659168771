/*
 * Client for a remote entitlement and activation REST service, reached through one HttpClient
 * whose accept and authorization headers are fixed in the constructor and reused by every API
 * client created here. Entitlement lookups are turned into product records, each marked LDK or RMS
 * by the entitlement's market group. Claims go through bulk activation with either a lock code
 * from a caller-supplied callback or a C2V fingerprint. Activations gathered per lock code feed a
 * revocation cache, and a revocation pairs a permission-ticket request with a later proof upload.
 * Service errors are read into EMSApiError by one ParseApiException overload per API exception
 * type.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ValvoNia.Base;
using Enums = ValvoNia.Base.Enums;
using VelviLor.EMS53.Activation;
using VelviLor.EMS53.Entitlement;
using VelviLor.EMS53.Keys;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace VelviLor.EMS53
{
    public class EMS53Helper
    {
        /// <summary>
        /// Holds the base path and the username and password chosen in the constructor; every API
        /// client below is built from its BasePath.
        /// </summary>
        EMS53Configuration configuration;
        const string DefaultBaseUrl = "https://vendor.licensing.example";

        /// <summary>
        /// Credentials used only when neither an entitlement id nor a product key id is given.
        /// </summary>
        static string DefaultUser { get { return afl.kcm(148080); } }
        static string DefaultPassword { get { return afl.kcm(148117); } }

        string entitlementId = string.Empty;

        /// <summary>
        /// The id and name pair that marks an entitlement as LDK; both must match.
        /// </summary>
        readonly string ldkMarketGroupId = afl.kcm(148135);
        readonly string ldkMarketGroupName = afl.kcm(148187);

        /// <summary>
        /// The id and name pair that marks an entitlement as RMS.
        /// </summary>
        readonly string rmsMarketGroupId = afl.kcm(148204);
        readonly string rmsMarketGroupName = afl.kcm(148743);

        /// <summary>
        /// Callback that maps an activation attribute value to a lock code; ClaimActivation returns
        /// false without it.
        /// </summary>
        Func<string, string> getLockCodeFunc;
        /// <summary>
        /// Shared by all API clients, so the headers set in the constructor go with every request.
        /// </summary>
        HttpClient httpClient;

        public EMS53Helper(string eid = null, string pkid = null, string user = null, string password = null, 
            string baseUrl = DefaultBaseUrl, Func<string, string> getLockCode = null)
        {
            user = user ?? DefaultUser!;
            password = password ?? DefaultPassword!;
            getLockCodeFunc = getLockCode;

            configuration = new EMS53Configuration();
            configuration.BasePath = afl.kcm(148767);

            // Credential precedence: a non-blank eid wins over pkid, which wins over user and
            // password; given both eid and pkid, the eid is used as the password and pkid is
            // ignored.
            if (string.IsNullOrWhiteSpace(eid) == false)
            {
                entitlementId = eid!;
                configuration.Password = eid;
                configuration.Username = afl.kcm(148786);
            }
            else if (string.IsNullOrWhiteSpace(pkid) == false)
            {
                entitlementId = eid!;
                configuration.Username = afl.kcm(148814);
                configuration.Password = pkid;
            }
            else
            {
                configuration.Username = user;
                configuration.Password = password;
            }

            httpClient = new HttpClient();
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(afl.kcm(148809)));

            // The credential is the username, a separator and the password, Base64-encoded from
            // their ASCII bytes, under the scheme named by the first argument.
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(
                afl.kcm(148824),
                Convert.ToBase64String(ASCIIEncoding.ASCII.GetBytes(configuration.Username + afl.kcm(148818) + configuration.Password)));
        }

        /// <summary>
        /// Returns null and sets customerName to null when the entitlement API throws; the error is
        /// parsed but its result is discarded.
        /// </summary>
        public List<IProductInEntitlement>? GetEntitlementsDetails(string eid, out string? customerName)
        {
            try
            {
                bool isLDK;

                // The eid is sent with a fixed prefix as the lookup key.
                Entitlement.GetEntitlementResponse response = new EntitlementApiClt(configuration.BasePath, httpClient).GetEntitlement(afl.kcm(148512) + eid);

                // A market group matching neither pair throws a plain Exception, which the
                // EntitlementApiExcept handler below does not catch, so it reaches the caller.
                if (response?.Entitlement?.MarketGroup.Id == ldkMarketGroupId && response?.Entitlement?.MarketGroup.Name == ldkMarketGroupName)
                {
                    isLDK = true;
                }
                else if (response?.Entitlement?.MarketGroup.Id == rmsMarketGroupId && response?.Entitlement?.MarketGroup.Name == rmsMarketGroupName)
                {
                    isLDK = false;
                }
                else
                {
                    throw new Exception(afl.kcm(148551));
                }

                customerName = response?.Entitlement?.Customer?.Name;

                // Each product key becomes one record, classified with the same LDK flag as the
                // whole entitlement.
                return response?.Entitlement?.ProductKeys?.ProductKey.Select(pk => CreateProductInEntitlement(pk, isLDK)).ToList<IProductInEntitlement>();
            }
            catch (EntitlementApiExcept ex)
            {
                ParseApiException(ex);
                customerName = default;
                return default;
            }
        }

        /// <summary>
        /// Builds one product record; the feature is looked up by the name of the first item
        /// product feature, and the same first entry gives the version used in the product name.
        /// </summary>
        static ProductInEntitlementEMS53 CreateProductInEntitlement(Entitlement.ProductKey pk, bool isLDK)
        {           
            Feature f = Features.GetFeatureFromID(pk.Item.ItemProduct.ItemProductFeatures.ItemProductFeature.First().Feature.NameVersion.Name);

            int tqty = 0;
            int rqty = pk.AvailableQuantity ?? 0;
            DateTime? exd = null;

            // For LDK the total comes straight from the key's TotalQuantity, and the remaining
            // quantity stays the key's AvailableQuantity.
            if (isLDK)
                tqty = pk.TotalQuantity ?? 0;

            // For RMS the total is summed over every product feature's quantity attribute, and an
            // unparsable or missing value adds nothing.
            if (!isLDK && pk.Item.ItemProduct.ItemProductFeatures.ItemProductFeature is { Count: > 0 })
            {
                foreach (var pf in pk.Item.ItemProduct.ItemProductFeatures.ItemProductFeature)
                {
                    int q = 0;
                    System.Collections.Generic.ICollection<ItemFeatureLicenseModelAttribute> attribute = pf.ItemFeatureLicenseModel.Attributes.Attribute;
                    string s = attribute.FirstOrDefault(a => a.Name == afl.kcm(152230))?.Value ?? afl.kcm(152898);
                    if (int.TryParse(s, out q))
                        tqty += q;
                    var dts = pf.ItemFeatureLicenseModel.Attributes.Attribute.FirstOrDefault(a => a.Name == afl.kcm(152263));
                    // The last feature with a parsable date sets the expiry, so with several
                    // features the later entry in the list wins.
                    if (DateTime.TryParse(dts?.Value, out var dt))
                    {
                        exd = dt;
                    }
                }

                // Remaining quantity is replaced by the summed total only when some quantity is
                // available; totals of 10,000,000 or more count as 1. Example: quantities 5 and 3
                // give tqty 8 and rqty 8; a total of 10,000,000 gives rqty 1; an AvailableQuantity
                // of 0 keeps rqty 0.
                if (rqty > 0)
                {
                    rqty = (tqty >= 10000000 ? 1 : tqty);
                }
            }

            ProductInEntitlementEMS53 key = new ProductInEntitlementEMS53
            {
                ClaimQty = 0,
                FeatureID = f.ID,
                IsUnlimitedQty = f.Unlimited,
                ProductCategory = f.Category,
                ProductKey = pk.PkId,
                ProductIndex = String.Empty,
                ProductName = f != Features.Context ? afl.kcm(152925) + pk.Item.ItemProduct.ItemProductFeatures.ItemProductFeature.First().Feature.NameVersion.Version : Features.GetNameFromID(f.ID),
                RemainingQty = rqty,
                TotalQty = tqty,
                ActivationAttribute = pk.ActivationAttributes?.ActivationAttribute?.Where(aa => aa.Name == afl.kcm(152289))?.First(),
                ExpiryDate = exd,
                IsLDK = isLDK
            };

            return key;
        }

        /// <summary>
        /// Gathers test and non-test activations for every lock code and records each license key
        /// once. The cache key is the license text before the first '#', e.g. "ABC#XYZ" becomes
        /// "ABC"; a later entry with the same text is skipped, so the first one seen is kept.
        /// </summary>
        internal RevocationCache BuildRevocationCache(string customerName, List<string> lockCodeList)
        {
            RevocationCache rv = new RevocationCache();
            List<ActivationResponseActivation> list = GetActivations(customerName, lockCodeList, true);
            foreach (var item in list.SelectMany(a => a.LicenseKeys.LicenseKey, (a, l) => new RevocationCacheEntry { AID = a.AId, LS = new string(l.Key.TakeWhile(c => c != '#').ToArray()), PK = a.ActivationProductKey.PkId }).ToList())
            {
                if (!rv.Contains(item.LS))
                    rv.Add(item);
            }
            return rv;
        }

        /// <summary>
        /// The ticket arrives as text such as "[1,-2,3]"; splitting on brackets and commas and
        /// parsing each piece gives the bytes 1, -2, 3. Any piece outside -128..127 makes
        /// sbyte.Parse throw. The raw text is returned as well.
        /// </summary>
        internal string RequestRevocation(string aId, out sbyte[] permTicket)
        {
            GeneratePermissionTicketsResponse response = new ActivationApiClt(configuration.BasePath, httpClient).GeneratePermissionTickets(afl.kcm(149356) + aId, Activation.ContentType.Application_json, null, null, null);
            var pta = response.Revocation.PermissionTickets.PermissionTicket.Split(new char[] { '[', ',', ']' }, StringSplitOptions.RemoveEmptyEntries);
            permTicket = pta.Select(i => sbyte.Parse(i)).ToArray();
            return response.Revocation.PermissionTickets.PermissionTicket;
        }

        /// <summary>
        /// Sends the proof bytes back as one string, joined with a fixed separator, for the
        /// activation named by aId.
        /// </summary>
        internal void UploadRevocationProof(string aId, sbyte[] proof)
        {
            string proofNew = string.Join(afl.kcm(149385), proof);
            ActivationApiClt activationApiClt = new ActivationApiClt(configuration.BasePath, httpClient);

            var body = new SubmitRevokeProofsBody()
            {
                Revocation = new SubmitRevokeProofsBodyRevocation()
                {
                    RevokeProofs = new RevokeProofs()
                    {
                        RevokeProof = proofNew
                    }
                }
            };
            activationApiClt.SubmitRevokeProofs(afl.kcm(149393) + aId, body, null, null);
        }

        /// <summary>
        /// For each lock code the non-test activations come first, then the test ones when
        /// includeTests is set; null results are skipped and no duplicates are removed.
        /// </summary>
        internal List<ActivationResponseActivation> GetActivations(string customerName, List<string> lockCodeList, bool includeTests = false)
        {
            List<ActivationResponseActivation> list = new List<ActivationResponseActivation>();
            foreach (string lock_code in lockCodeList)
            {
                List<ActivationResponseActivation> amList = GetActivations(customerName, lock_code, false);
                if (amList != null) list.AddRange(amList);
                if (includeTests)
                {
                    amList = GetActivations(customerName, lock_code, true);
                    if (amList != null) list.AddRange(amList);
                }
            }

            return list;
        }

        /// <summary>
        /// Searches by lock code, customer and test flag only; the two fixed string arguments are
        /// passed unchanged on every call.
        /// </summary>
        internal List<ActivationResponseActivation>? GetActivations(string customer, string lockCode, bool isTest)
        {
            ActivationApiClt activationApiClt = new ActivationApiClt(configuration.BasePath, httpClient);
            return activationApiClt.SearchActivation(
                null, null, null, null, null, null,
                lockCode,
                null, null, null, null, null, null, null, null, null, null, null,
                null, null, null, null, null, null, null, null, null, null,
                customer,
                null, null, null,
                afl.kcm(149420),
                null, null, null, null, null, null,
                isTest,
                null, null, null,
                afl.kcm(149435)).Activations.Activation.ToList();
        }

        /// <summary>
        /// Exceptions from the activation API are not caught here and reach the caller.
        /// </summary>
        internal bool ClaimActivation(List<ProductInEntitlementEMS53> claimedProducts, out string licenseString)
        {
            if (getLockCodeFunc == null)
            {
                Log.WriteLog(Enums.LogEventType.Error, afl.kcm(149482), string.Empty, string.Empty);
                licenseString = string.Empty;
                return false;
            }

            if ((claimedProducts != null) && (claimedProducts.Count > 0))
            {
                var prodKeys = claimedProducts.Select(cp => new BulkActivationProductKey { PkId = cp.ProductKey, ActivationQuantity = cp.ClaimQty }).ToList();
                // Only the first claimed product's activation attribute is copied, so every
                // product in one claim shares the same lock-code attribute.
                var attr = claimedProducts.First().ActivationAttribute;
                var lockCodeAttr = new BulkActivationAttribute
                {
                    Name = attr.Name,
                    Value = attr.Value,
                    AssociatedAttribute = new AssociatedAttribute
                    {
                        Name = attr.AssociatedAttribute.Name,
                        Value = attr.AssociatedAttribute.Value,
                        ReadOnly = attr.AssociatedAttribute.ReadOnly,
                        Mandatory = attr.AssociatedAttribute.Mandatory
                    }
                };
                
                // The associated attribute's value is replaced with the lock code the callback
                // computes from the attribute's own value.
                lockCodeAttr.AssociatedAttribute.Value = getLockCodeFunc(attr.Value);

                AddActivationBody addActivation = new AddActivationBody
                {                        
                    BulkActivation = new BulkActivation()
                    {
                        ActivationProductKeys = new BulkActivationProductKeys()
                        {
                            ActivationProductKey = prodKeys
                        },
                        ActivationAttributes = new BulkActivationAttributes()
                        {
                            ActivationAttribute = new List<BulkActivationAttribute>() { lockCodeAttr }
                        }
                    }
                };

                var resp = new ActivationApiClt(configuration.BasePath, httpClient).AddActivation(addActivation, null, null, true);

                // Every license key of every returned activation is joined into one
                // newline-separated string.
                licenseString = string.Join(Environment.NewLine, resp.Activations.Activation.SelectMany(a => a.LicenseKeys.LicenseKey).Select(lk => lk.Key).ToList());

                return true;
            }
            else
            {
                licenseString = string.Empty;
                return false;
            }
        }

        internal bool ClaimActivationForLDK(List<ProductInEntitlementEMS53> claimedProducts,
            string? c2vFingerprint, out List<string> v2cList)
        {
            // Assigned first so the out list is set, and empty, on every return path.
            v2cList = new List<string>();
            if (c2vFingerprint == null)
            {
                Log.WriteLog(Enums.LogEventType.Error, afl.kcm(149159), string.Empty, string.Empty);
                return false;
            }

            if ((claimedProducts != null) && (claimedProducts.Count > 0))
            {
                var prodKeys = claimedProducts.Select(cp => new BulkActivationProductKey { PkId = cp.ProductKey, ActivationQuantity = cp.ClaimQty }).ToList();

                var addActivationBody = new AddActivationBody()
                {
                    BulkActivation = new BulkActivation()
                    {
                        ActivationProductKeys = new BulkActivationProductKeys()
                        {
                            ActivationProductKey = prodKeys
                        },
                        ExtnLDK = new ActivationExtnLDK()
                        {
                            C2V = c2vFingerprint
                        }
                    }
                };

                var resp = new ActivationApiClt(configuration.BasePath, httpClient).AddActivation(addActivationBody, null, null, true);
                // Only the first activation of each group activation id contributes its keys, so
                // an activation that repeats a seen group adds nothing. The method returns true
                // even when no activations come back.
                if (resp.Activations.Activation.Count > 0)
                {
                    HashSet<string> grpActivations = new HashSet<string>();
                    foreach (var ap in resp.Activations.Activation)
                    {
                        if (!grpActivations.Contains(ap.GroupActivationId))
                        {
                            v2cList.AddRange(ap.LicenseKeys.LicenseKey.Select(k => k.Key));
                            grpActivations.Add(ap.GroupActivationId);
                        }
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Only the Hasp id from the request body is sent. Returns null when the keys API throws;
        /// other exceptions reach the caller.
        /// </summary>
        public string? FetchUpdates(FetchUpdatesBody c2vForUpdate)
        {
            string? v2cpUpdates = null;

            try
            {
                var stream = new KeysApiClt(configuration.BasePath, httpClient).LatestV2CP(c2vForUpdate.Haspscope.Hasp.Id);
                using (var streamReader = new StreamReader(stream.Stream))
                {
                    v2cpUpdates = streamReader.ReadToEnd();
                }
            }
            catch (KeysApiExcept ex)
            {
                ParseApiException(ex);
            }

            return v2cpUpdates;
        }

        /// <summary>
        /// Probes the service with a customer lookup. Any error response below 500, such as 404,
        /// still counts as available because the service answered; 500 and above, or any other
        /// exception, counts as unavailable.
        /// </summary>
        internal bool IsEMSAvailable()
        {
            try
            {
                new Customer.CustomerApiClt(configuration.BasePath, httpClient).GetCustomer(afl.kcm(153866));
                return true;
            }
            catch (Customer.CustomerApiExcept ex)
            {
                var eEx = ParseApiException(ex);

                return (eEx.HttpStatus < 500);
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Status defaults to -1 and the message to the raw exception text when the response body
        /// is not JSON or lacks the expected fields. Otherwise the message is the exception text up
        /// to the first '{' followed by the body's message, e.g. "Error calling X: {...}" becomes
        /// "Error calling X: " plus that message.
        /// </summary>
        internal static EMSApiError ParseApiException(Customer.CustomerApiExcept ex)
        {
            int sc = -1;
            string msg;
            try
            {
                dynamic? errResp = JObject.Parse(ex.Response);
                sc = errResp?.Response?.Status;
                msg = new string(ex.Message.TakeWhile(c => c != '{').ToArray());

                msg += errResp?.Response?.Message;
            }
            catch
            {
                msg = ex.Message;
            }

            return new EMSApiError(ex.StatusCode, sc, msg);
        }

        /// <summary>
        /// Same parsing as the customer overload, for entitlement API errors.
        /// </summary>
        internal static EMSApiError ParseApiException(Entitlement.EntitlementApiExcept ex)
        {
            int sc = -1;
            string msg;
            try
            {
                dynamic? errResp = JObject.Parse(ex.Response);
                sc = errResp?.Response?.Status;
                msg = new string(ex.Message.TakeWhile(c => c != '{').ToArray());

                msg += errResp?.Response?.Message;
            }
            catch
            {
                msg = ex.Message;
            }

            return new EMSApiError(ex.StatusCode, sc, msg);
        }

        /// <summary>
        /// Same parsing as the customer overload, for activation API errors.
        /// </summary>
        internal static EMSApiError ParseApiException(ActivationApiExcept ex)
        {
            int sc = -1;
            string msg;
            try
            {
                dynamic? errResp = JObject.Parse(ex.Response);
                sc = errResp?.Response?.Status;
                msg = new string(ex.Message.TakeWhile(c => c != '{').ToArray());

                msg += errResp?.Response?.Message;
            }
            catch
            {
                msg = ex.Message;
            }

            return new EMSApiError(ex.StatusCode, sc, msg);
        }

        /// <summary>
        /// Same parsing as the customer overload, for keys API errors.
        /// </summary>
        internal static EMSApiError ParseApiException(KeysApiExcept ex)
        {
            int sc = -1;
            string msg;
            try
            {
                dynamic? errResp = JObject.Parse(ex.Response);
                sc = errResp?.Response?.Status;
                msg = new string(ex.Message.TakeWhile(c => c != '{').ToArray());

                msg += errResp?.Response?.Message;
            }
            catch
            {
                msg = ex.Message;
            }

            return new EMSApiError(ex.StatusCode, sc, msg);
        }
    }
}
