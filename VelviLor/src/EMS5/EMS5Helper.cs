/*
 * Wraps the generated EMS5 REST client for entitlement lookup, license activation and revocation.
 * The constructor builds one Configuration holding the base path and credentials, and every method
 * creates its own API object from that shared configuration. Revocation uses several calls:
 * BuildRevocationCache gathers license keys through GetActivations, RequestRevocation fetches a
 * permission ticket for an activation ID, and UploadRevocationProof returns the proof.
 * ClaimActivation needs the lock-code callback given to the constructor. ApiException failures are
 * turned into an EMSApiError by ParseApiException.
 */
using Newtonsoft.Json.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Features = ValvoNia.Base.Features; // the licensed features, not the EMS feature list of VelviLor.EMS5.Model
using VelviLor.EMS5.Api;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelviLor.EMS5
{
    public class EMS5Helper
    {
        /// <summary>
        /// Set once in the constructor and shared by every API object this class creates, so its
        /// credentials apply to all calls.
        /// </summary>
        private Configuration _configuration = default;
        private const string DefaultBaseUrl = "https://licensing.prod.sentinelcloud.example";
        private static string ConfigValueA { get { return afl.kcm(15686); } }
        private static string ConfigValueB { get { return afl.kcm(15710); } }
        private static string DefaultUser { get { return afl.kcm(15697); } }
        private static string DefaultPassword { get { return afl.kcm(12592); } }
        /// <summary>
        /// Maps an activation attribute value to the lock code written into the request;
        /// ClaimActivation refuses to run while this is null.
        /// </summary>
        private Func<string, string> _getLockCode = default;
        private string _entitlementId = string.Empty;
        private string _secondaryId = string.Empty;
        private string _baseUrl = string.Empty;
        /// <summary>
        /// Credentials are chosen in this order: a non-blank eid wins, then a non-blank pkid, each
        /// paired with a fixed username from afl.kcm. Otherwise user and password are used, and
        /// only a null value, not an empty one, falls back to the defaults.
        /// </summary>
        public EMS5Helper(string eid = default, string pkid = default, string user = default, string password = default, string baseUrl = DefaultBaseUrl, Func<string, string> getLockCode = default)
        {
            if (user == null)
                user = DefaultUser;
            if (password == null)
                password = DefaultPassword;
            _getLockCode = getLockCode;
            _configuration = new Configuration { BasePath = _baseUrl = baseUrl };
            if (!string.IsNullOrWhiteSpace(eid))
            {
                _entitlementId = eid;
                _configuration.Username = afl.kcm(12617);
                _configuration.Password = eid;
                return;
            }
            if (!string.IsNullOrWhiteSpace(pkid))
            {
                _entitlementId = eid;
                _configuration.Username = afl.kcm(12629);
                _configuration.Password = pkid;
                return;
            }
            _configuration.Username = user;
            _configuration.Password = password;
        }

        /// <summary>
        /// Only ApiException is caught; a missing entitlement or product key data raises other
        /// exceptions to the caller.
        /// </summary>
        public List<IProductInEntitlement> GetEntitlementsDetails(string eid, out string customerName)
        {
            try
            {
                VelviLor.EMS5.Api.EntitlementApi entitlementApi = new VelviLor.EMS5.Api.EntitlementApi(_configuration);
                var entitlement = entitlementApi.GetEntitlement(afl.kcm(12431) + eid);
                customerName = entitlement?.Customer?.Name;
                var products = entitlement.ProductKeys.ProductKey.Select(pk =>
                {
                    // The feature is found from the name of the first feature on each product
                    // key's item.
                    var feature = Features.GetFeatureFromID(pk.Item.ItemProduct.ItemProductFeatures.ItemProductFeature.First().Feature.NameVersion.Name);
                    var attr = pk.ActivationAttributes.ActivationAttribute.First();
                    return new ProductInEntitlement
                    {
                        ClaimQty = 0,
                        FeatureID = feature.ID,
                        IsUnlimitedQty = feature.Unlimited,
                        ProductCategory = feature.Category,
                        ProductKey = pk.PkId,
                        ProductIndex = string.Empty,
                        ProductName = feature == Features.Context ? afl.kcm(12843) + pk.Item.ItemProduct.ItemProductFeatures.ItemProductFeature.First().Feature.NameVersion.Version : Features.GetNameFromID(feature.ID),
                        RemainingQty = (int)(pk.AvailableQuantity ?? 0),
                        TotalQty = (int)(pk.TotalQuantity ?? 0),
                        ActivationAttribute = pk.ActivationAttributes.ActivationAttribute.Where(aa => aa.Name == afl.kcm(12854)).First()
                    };
                }).ToList<IProductInEntitlement>();
                return products;
            }
            catch (VelviLor.EMS5.Client.ApiException ex)
            {
                // The parsed error is discarded here, so callers see a null list and a null
                // customer name.
                ParseApiException(ex);
            }
            customerName = null;
            return null;
        }

        internal RevocationCache BuildRevocationCache(string customerName, List<string> lockCodeList)
        {
            RevocationCache cache = new RevocationCache();
            var activations = GetActivations(customerName, lockCodeList, true);
            // Each license key becomes one entry, with LS being the key text before the first '#'.
            // For example, "ABC#12" gives "ABC", and a key without '#' is kept whole.
            var entries = activations.SelectMany(a => a.LicenseKeys.LicenseKey, (a, l) => new RevocationCacheEntry { AID = a.AId, LS = new string(l.Key.TakeWhile(c => c != '#').ToArray()), PK = a.ActivationProductKey.PkId }).ToList();
            foreach (var entry in entries)
            {
                // Only the first entry for each LS is kept, so later activations holding the same
                // key are dropped.
                if (!cache.Contains(entry.LS))
                {
                    cache.Add(entry);
                }
            }
            return cache;
        }

        internal string RequestRevocation(string aId, out sbyte[] permTicket)
        {
            try
            {
                var api = new ActivationApi(_configuration);
                var revocation = api.GeneratePermissionTicket(afl.kcm(12418) + aId);
                // The ticket is read as a bracketed number list. For example, "[12,-3,5]" splits
                // into "12", "-3" and "5", which give the sbytes 12, -3 and 5. A number outside
                // -128 to 127 makes sbyte.Parse throw.
                string[] ptStr = revocation.PermissionTicket.Split(new char[] { '[', ',', ']' }, StringSplitOptions.RemoveEmptyEntries);
                permTicket = ptStr.Select(i => sbyte.Parse(i)).ToArray();
                // The raw ticket string is returned alongside the parsed bytes.
                return revocation.PermissionTicket;
            }
            catch
            {
                // Exceptions go to the caller unchanged.
                throw;
            }
        }

        internal void UploadRevocationProof(string aId, sbyte[] proof)
        {
            try
            {
                // The proof bytes are joined into one string with a separator from afl.kcm before
                // being sent.
                string proofStr = string.Join(afl.kcm(12445), proof);
                var api = new ActivationApi(_configuration);
                api.SubmitRevokeProof(afl.kcm(12443) + aId, new Model.Body(null) { RevokeProof = proofStr });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Results keep the order of lockCodeList, with a code's regular activations before its
        /// test ones. Duplicates are kept, null results are skipped, and an empty list gives an
        /// empty result.
        /// </summary>
        internal List<Activation> GetActivations(string customerName, List<string> lockCodeList, bool includeTests = false)
        {
            List<Activation> retVal = new List<Activation>();
            foreach (string lockCode in lockCodeList)
            {
                var activations = GetActivations(customerName, lockCode, false);
                if (activations != null)
                    retVal.AddRange(activations);
                if (includeTests)
                {
                    activations = GetActivations(customerName, lockCode, true);
                    if (activations != null)
                        retVal.AddRange(activations);
                }
            }
            return retVal;
        }

        internal List<Activation> GetActivations(string customer, string lockCode, bool isTest)
        {
            var api = new ActivationApi(_configuration);
            var customerName = customer;
            var lockCode1 = lockCode;
            bool? isTest1 = isTest;
            // The search is filtered only by lock code, customer name, the test flag and two fixed
            // values from afl.kcm; every other parameter is null. The Activation list of the
            // response is returned as it stands.
            return api.SearchActivation(null,
                                 null,
                                 null,
                                 null,
                                 null,
                                 null,
                                 lockCode1,
                                 null,
                                 null,
                                 null,
                                 null,
                                 null,
                                 null,
                                 null,
                                 null,
                                 null,
                                 null,
                                 null,
                                 null,
                                 customerName,
                                 null,
                                 null,
                                 afl.kcm(12438),
                                 null,
                                 null,
                                 null,
                                 null,
                                 isTest1,
                                 null,
                                 null,
                                 null,
                                 afl.kcm(12460)).Activation;
        }

        internal void GetActivation(string aId)
        {
            ActivationApi api = new ActivationApi(_configuration);
            // The returned activation is discarded.
            api.GetActivation(aId);
        }

        internal bool ClaimActivation(List<ProductInEntitlement> claimedProducts, out string licenseString)
        {
            // Without the callback no lock code can be filled in, so the claim is logged and
            // rejected.
            if (_getLockCode == null)
            {
                Log.WriteLog(LogEventType.eLicensingError, afl.kcm(12541));
                licenseString = string.Empty;
                return false;
            }
            if (claimedProducts == null || claimedProducts.Count <= 0)
            {
                licenseString = string.Empty;
                return false;
            }
            ActivationApi activationApi = new ActivationApi(_configuration);
            var products = claimedProducts.Select(cp =>
            {
                string productKey = cp.ProductKey;
                // Each claimed product becomes one product-key entry whose quantity is ClaimQty
                // cast to uint.
                return new BulkActivationActivationProductKeysActivationProductKey(activationAttributes: null, createLicense: null, quantity: (uint)cp.ClaimQty, quantitySpecified: null, pkId: productKey, resetType: null);
            }).ToList();
            // Only the first product's activation attribute is sent, and it covers every product
            // key in the request.
            var attr = claimedProducts.First().ActivationAttribute;
            // This writes the lock code into the attribute object held by the first product, so
            // the caller's object is changed as well.
            attr.AssociatedAttribute.Value = _getLockCode(attr.Value);
            var ppaa = new BulkActivationActivationProductKeys(products);
            var aa = new ActivationAttributes(new List<ActivationAttribute> { attr });
            var bulkAct = new BulkActivation(sendNotification: default, activatorEmailId: default, activatees: default, activationProductKeys: ppaa, activationAttributes: aa, device: default, licenseKeys: default, customAttributes: default);
            var act = activationApi.AddActivation(bulkAct, null, null, true);
            // The keys of all returned activations are joined by newlines into one string. Any
            // service failure throws from AddActivation instead of returning false.
            licenseString = string.Join(Environment.NewLine, act.Activation.SelectMany(a => a.LicenseKeys.LicenseKey).Select(lk => lk.Key).ToList());
            return true;
        }

        internal bool TestEMSAvail()
        {
            var api = new CustomerApi(_configuration);
            try
            {
                // Any customer lookup works as a probe, since only whether the service answers
                // matters, not the data returned.
                api.GetCustomer(afl.kcm(13285));
                return true;
            }
            catch (VelviLor.EMS5.Client.ApiException ex)
            {
                // Any parsed status below 500 counts as available, because the service answered
                // even if it rejected the request. 5xx results, or no answer at all (status 0),
                // report it as down.
                var httpStatus = ParseApiException(ex).HttpStatus;
                if (httpStatus > 0 && httpStatus < 500)
                    return true;
                else
                    return false;
            }
            finally
            {
                api = null;
            }
        }

        internal static EMSApiError ParseApiException(VelviLor.EMS5.Client.ApiException ex)
        {
            // Stays -1 when the error body cannot be parsed or has no status.
            int status = -1;
            string message;
            try
            {
                // ErrorContent is expected to be JSON with a detail object holding status and
                // message.
                dynamic content = JObject.Parse(ex.ErrorContent);
                status = content?.detail?.status;
                // The text before the first '{' of the exception message is kept and the service's
                // detail message is appended. For example, "Error calling X: {…}" becomes "Error
                // calling X: " followed by the detail message.
                message = new string(ex.Message.TakeWhile(c => c != '{').ToArray());
                message += content?.detail?.message;
            }
            catch
            {
                // On any parse or conversion failure the whole exception message is used. A status
                // read before the failure is kept.
                message = ex.Message;
            }
            return new EMSApiError(ex.ErrorCode, status, message);
        }
    }
}
