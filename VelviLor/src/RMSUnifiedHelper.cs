/*
 * Puts a license server behind the enforcement interface through two client layers. One is a
 * static application context, plus a license-string parser context, built by SetContactServer and
 * used by the query, install, uninstall and login methods. The other is a per-instance native core
 * used for server discovery and direct server-info reads. Queries go out as serialized scope
 * documents with a query constant, and replies are deserialized into typed response objects.
 * Failures arrive as LicensingException whose message is itself a status document; it is decoded
 * to choose between retry, fallback, a boolean result or rethrow. SetContactServer must run before
 * any method that checks applicationContext, and because the contexts are static, changing the
 * server from one instance changes it for all.
 */
using ValvoNia.Base;
using Enums = ValvoNia.Base.Enums;
using SentinelRMSCore;
using SentinelRMSCore.Interface;
using SentinelRMSCore.RMSException;
using SentinelRMSCore.Structs;

using com.fenrotia.licensing;
using com.fenrotia.licgen.parser;

using VelviLor.Enforcers.Model;
using VelviLor.RMS.Inputs.UninstallLicense;
using VelviLor.RMS.Responses.FeatureInfo;
using VelviLor.RMS.Responses.LicenseInfo;
using VelviLor.RMS.Responses.ServerInfo;
using VelviLor.RMS.Responses.SessionInfo;
using VelviLor.RMS.Responses.StatusInfo;
using VelviLor.RMS.Responses.UninstallLicense;
using VelviLor.RMS.Scopes.FeatureInfo;
using VelviLor.RMS.Scopes.LicenseInfo;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

using VelviLor.RMS.Responses.LicenseParseInfo;
using VelviLor.Enforcers;

namespace VelviLor
{
    public partial class RMSUnifiedHelper : IEnforcementHelper
    {
        #region LocalLS
        /// <summary>
        /// Target of GetLocalServerName, GetLocalServerVersion and the fallback in GetKeyServers;
        /// being a public static field, assigning it redirects those calls for every instance.
        /// </summary>
        public static string LocalLS = "127.0.0.1";
        #endregion LocalLS

        #region Port

        /// <summary>
        /// Used when SetContactServer is given no port or a negative one.
        /// </summary>
        internal const int defaultPort = 5093;

        #endregion Port

        #region ApplicationContext

        /// <summary>
        /// Shared by all instances and null until SetContactServer runs; each method that checks it
        /// throws ProtectServerNotSetException while it is null.
        /// </summary>
        static ApplicationContext applicationContext;

        #endregion ApplicationContext

        #region LicgenContext
        /// <summary>
        /// Created by the first SetContactServer call and kept afterwards;
        /// ValidateLicenseActivationString needs it and nothing else here.
        /// </summary>
        static LicgenContext licgenContext;
        #endregion LicgenContext

        #region RMSCore

        /// <summary>
        /// Per-instance native core, used only by GetLicenseServerList and GetServerInfo.
        /// </summary>
        RMSDKCore vlsRMScore;
        /// <summary>
        /// Kept in a field so the delegate handed to native code stays referenced as long as the
        /// instance lives; a delegate held only by native code can be garbage collected while
        /// native code still calls it.
        /// </summary>
        LSAPI.VLSsetErrorHandlerDelegate fnErrorHandler;

        #endregion RMSCore

        #region Constructors

        /// <summary>
        /// Prepares only the native core: it initializes it, sets its timeout and routes its errors
        /// into SpErrorHandler. No server is contacted and no application context is built here.
        /// </summary>
        public RMSUnifiedHelper()
        {
            if (vlsRMScore == null)
            {
                vlsRMScore = new RMSDKCore();
                vlsRMScore.VLSinitialize();
                vlsRMScore.VLSsetTimeoutInterval(15);                   // Timeout is set to 15 seconds because when a key server is down, cerification away is being performed and most importantly exceptions occur will be raised after 15 secs
                fnErrorHandler = new LSAPI.VLSsetErrorHandlerDelegate(SpErrorHandler);
                // Enabled before the handler below is registered, so native failures are reported
                // through SpErrorHandler rather than only as return values.
                vlsRMScore.VLSerrorHandle(1);
                vlsRMScore.VLSsetErrorHandler(fnErrorHandler, 0);
                //disable local renewal
                //This function disables local renewal for Admin API . This function does not have any
                //implication in client side API’s. This needs to be called only once per application.
                //It is recommended to use this function in cloud applications
                vlsRMScore.VLSdisableLocalRenewal();
            }
        }

#endregion Constructors

#region SentinelLicensing

#region RMSDK Error Handler

        /// <summary>
        /// Called by the native core on an error and never returns normally: it looks up the text
        /// for the error number and throws, so native errors surface as RMSLicenseCoreException
        /// carrying both code and text, which GetLicenseServerList catches.
        /// </summary>
        [DebuggerStepThrough]
        internal static int SpErrorHandler(int ErrorNumber, string featureName)
        {
            // The same value is the builder's capacity and the size passed to LSGetMessage,
            // keeping the two in step.
            int nSz = 1024;
            StringBuilder strBuff = new StringBuilder(nSz);
            LSAPI.LSGetMessage(0, ErrorNumber, strBuff, (uint)nSz);

            throw new RMSLicenseCoreException((uint)ErrorNumber, strBuff.ToString());
        }

#endregion RMSDK Error Handler
        
        #region Server

        /// <summary>
        /// Builds a new attribute set on every read, so each SetContactServer call starts from the
        /// same four fixed pairs before the server is added to it.
        /// </summary>
        private global::com.fenrotia.licensing.Attribute ConnectionAttribute
        {
            get
            {
                return new global::com.fenrotia.licensing.Attribute()
                    .SetAttribute("ATTRIBUTE_KEY_1", "ATTRIBUTE_VALUE_1")
                    .SetAttribute("ATTRIBUTE_KEY_2", "ATTRIBUTE_VALUE_2")
                    .SetAttribute("ATTRIBUTE_KEY_3", "ATTRIBUTE_VALUE_3")
                    .SetAttribute("ATTRIBUTE_KEY_4", "ATTRIBUTE_VALUE_4");
            }
        }

        /// <summary>
        /// Replaces the static context with one bound to the given server, so the change applies to
        /// every instance. Example: ("host", -1) contacts host on defaultPort; a port of 0 is
        /// passed through unchanged.
        /// </summary>
        internal void SetContactServer(string serverName, int serverPort = defaultPort)
        {
            if (serverPort < 0) serverPort = defaultPort;

            applicationContext = new ApplicationContext(ConnectionAttribute.SetContactServer(serverName, serverPort));
            // The parser context does not depend on the server, so later calls keep the first one.
            if (licgenContext == null) licgenContext = new LicgenContext();
        }

        /// <summary>
        /// True whenever GetKeyServers yields server info, including its local fallback; other
        /// query failures are logged there and give false instead of throwing, but an unset server
        /// still throws.
        /// </summary>
        internal bool IsKeyServerReachable()
        {
            return GetKeyServers() != null;
        }

        #endregion Server

        #region Key 

        #region Identification

        /// <summary>
        /// Retargets the shared context to the local server as a side effect, so later calls on any
        /// instance also go there.
        /// </summary>
        internal string GetLocalServerName()
        {
            SetContactServer(LocalLS, defaultPort);
            return GetServerName();
        }

        internal string GetServerName()
        {
            var info = GetKeyServers();
            // A null server record or a null host name both give an empty string.
            return (info?.hostName) ?? string.Empty;
        }

        /// <summary>
        /// Same side effect as GetLocalServerName: the shared context is left pointing at the local
        /// server.
        /// </summary>
        internal Version GetLocalServerVersion()
        {
            SetContactServer(LocalLS, defaultPort);
            return GetServerVersion();
        }

        internal Version GetServerVersion()
        {
            var info = GetKeyServers();
            // Only major and minor are carried over; for example major 9 and minor 7 give Version
            // 9.7 with no build or revision.
            if (info != null) return new Version(info.majorVersion, info.minorVersion);
            return null;
        }

        /// <summary>
        /// Requires SetContactServer first. The mask is turned into a numeric selector and sent as
        /// lowercase hex, so a selector of 10 goes out as "0xa"; only the lock code value of the
        /// reply is returned.
        /// </summary>
        internal string GetMachineLockCode(LockMask lockMask = LockMask.BareMetal)
        {
            var sw = Stopwatch.StartNew(); sw.Start();
            if (applicationContext == null)
            {
                throw new ProtectServerNotSetException();
            }

            var lockSelector = Utils.UIntLockMaskFromEnum(lockMask);

            // No fingerprint is sent, so the server computes the code for the selector alone.
            VelviLor.RMS.Scopes.LockcodeInfo.sentinelScope scope = new VelviLor.RMS.Scopes.LockcodeInfo.sentinelScope() {
                lockSelector = $"0x{lockSelector:x}",
                fingerprint = null
            };

            var messageInStringFormat = scope.Serialize();

            try
            {
                string lockcodeInfoResult = applicationContext.getInfo(messageInStringFormat, LicensingConstants.SNTL_QUERY_LOCK_CODE_INFO_LATEST);
                var lockcodeInfo = VelviLor.RMS.Responses.LockcodeInfo.sentinelInfo.Deserialize(lockcodeInfoResult);
                sw.Stop(); Console.WriteLine($"Time elapsed: {sw.Elapsed}");
                return lockcodeInfo.lockCode.value;
            }
            catch (LicensingException ex)
            {
                // Failures are timed like successes and then rethrown unchanged to the caller.
                sw.Stop(); Console.WriteLine($"Time elapsed (failed): {sw.Elapsed}");
                throw ex;
            }
        }

        /// <summary>
        /// A mask string that maps to the unknown value returns an empty string without contacting
        /// the server.
        /// </summary>
        internal string GetMachineLockCode(string mask)
        {
            var maskE = Utils.EnumLockMaskFromSTring(mask);

            if (maskE != LockMask.Unkown) return GetMachineLockCode(maskE);
            return string.Empty;
        }
        #endregion Identification

        #region License signature and license install

        /// <summary>
        /// Parses the candidate locally with the parser context; it needs a prior SetContactServer
        /// only for that context, not a server round trip. Valid means the parsed feature name
        /// contains the ID of any known feature as a substring, so a name "AB1" matches a known ID
        /// "AB".
        /// </summary>
        internal bool ValidateLicenseActivationString(string candidateString)
        {
            string parsedLicence;


            if (licgenContext == null)
            {
                throw new ProtectServerNotSetException();
            }

            bool isvalid = false;
            try
            {
                parsedLicence = licgenContext.parse(candidateString);
                var info = VelviLor.RMS.Responses.LicenseParseInfo.license.Deserialize(parsedLicence);

                // We want to check if ONE or MORE of the activations is valid
                isvalid = Features.AllFeatures.Any(f => info.feature.featureName.Contains(f.ID));
            }
            catch (LicensingException ex)
            {

                try
                {
                    // Parse errors carry a status document in the message; it is decoded only for
                    // logging, and if it cannot be decoded the empty catch keeps the result false.
                    var response = VelviLor.RMS.Responses.StatusInfo.sentinelInfo.Deserialize(ex.Message);

                    Log.WriteLog(Enums.LogEventType.Error, response.status.statusMessage);
                    Trace.WriteLine(response.status.statusMessage, "SignatureInvalid");
                }
                catch { }
                isvalid = false;
            }
            return isvalid;
        }

        /// <summary>
        /// Works in two modes. With a feature name, the loop runs once for that name. With an empty
        /// name, it walks features by index until getInfo throws; HandleLicensingException lets its
        /// two accepted status codes end the walk normally and rethrows any other. When license
        /// details are requested, named mode queries them per feature, while enumeration mode
        /// fetches all licenses once afterwards and matches them by name.
        /// </summary>
        public List<VelviLor.RMS.Responses.FeatureInfo.sentinelInfoFeature> GetFeatureFullDetails(string featureName = "", string featureVersion = "", bool includeLicencesInfo = false)
        {
            var sw = Stopwatch.StartNew(); sw.Start();
            if (applicationContext == null)
            {
                throw new ProtectServerNotSetException();
            }

            // IDs of features whose OldID is above -100; used only to decide whether a named
            // feature gets its licenses queried.
            var allKnownFeatures = Features.AllFeatures.Where(f => f.OldID > -100).Select(f => f.ID).ToList();

            var retF = new List<VelviLor.RMS.Responses.FeatureInfo.sentinelInfoFeature>();
            VelviLor.RMS.Scopes.FeatureInfo.sentinelScope scope = new VelviLor.RMS.Scopes.FeatureInfo.sentinelScope()
            {
                feature = new VelviLor.RMS.Scopes.FeatureInfo.sentinelScopeFeature()
                {
                    index = 0,
                    name = featureName,
                    version = featureVersion
                }
            };
            try
            {
                VelviLor.RMS.Responses.FeatureInfo.sentinelInfo featureInfo = null;
                   // In enumeration mode the only exit is the exception from getInfo once the
                   // index passes the last feature.
                   do
                {
                    string jsonFeatureFullInfo = applicationContext.getInfo(scope.Serialize(), global::com.fenrotia.licensing.LicensingConstants.SNTL_QUERY_FEATURE_INFO_LATEST);

                    featureInfo = VelviLor.RMS.Responses.FeatureInfo.sentinelInfo.Deserialize(jsonFeatureFullInfo);

                    Trace.WriteLine(string.Format("Module: {0}, Num Licenses: {1}", featureInfo.feature.featureName, featureInfo.feature.numLicenses));
                    
                    if (includeLicencesInfo)
                    {
                        if (!string.IsNullOrWhiteSpace(featureName))
                        {
                            // Have to validate the current feature name because RMS.retrieveFeatureInfo simply ignores wrong feature names!!!!!!
                            if (allKnownFeatures.Contains(featureName))
                            {
                                // Bounding the license query by the soft license count lets
                                // QueryLicenseDetails stop after that many entries instead of
                                // walking until an error.
                                var licenses = QueryLicenseDetails(featureInfo.feature.featureName, featureInfo.feature.featureVersion, featureInfo.feature.softNumLicenses);
                                licenses.ForEach(li => li.AddToFeatureLicenses(featureInfo.feature));
                            }
                        }
                    }

                    retF.Add(featureInfo.feature);

                    // Advancing the index matters only in enumeration mode; in named mode the loop
                    // condition is already false.
                    scope.feature.index++;
                } while (string.IsNullOrWhiteSpace(featureName));
            }
            catch (LicensingException ex)
            {

                // An accepted status code leaves retF holding the features collected so far; any
                // other code propagates and skips the license matching and timing below.
                HandleLicensingException(ex);
            }

            // One license query for all features instead of one per feature; licenses are attached
            // to the feature whose name equals theirs, and licenses for names not in retF are
            // dropped.
            if (string.IsNullOrWhiteSpace(featureName) && includeLicencesInfo && retF.Count > 0)
            {
                var licenses = QueryLicenseDetails();

                foreach (var fi in retF)
                {
                    licenses.Where(li => li.featureName == fi.featureName).ToList().ForEach(li => li.AddToFeatureLicenses(fi));
                }
            }

            sw.Stop(); Console.WriteLine($"Time elapsed: {sw.Elapsed}");
            return retF;
        }

        /// <summary>
        /// Queries each feature by ID with no version; a feature whose query throws is skipped
        /// silently, so the result can be shorter than the input.
        /// </summary>
        public List<VelviLor.RMS.Responses.FeatureInfo.sentinelInfoFeature> GetFeatureFullDetails(IEnumerable<Feature> features, bool includeLicencesInfo = false)
        {
            var retFfeaturs = new List<VelviLor.RMS.Responses.FeatureInfo.sentinelInfoFeature>();

            foreach (var feat in features)
            {
                try { retFfeaturs.AddRange(GetFeatureFullDetails(feat.ID, "", includeLicencesInfo)); } catch { }
            }
            
            return retFfeaturs;
        }

        /// <summary>
        /// Looks up the Context feature, with "Context" as version, together with its licenses, and
        /// returns null when nothing comes back. The outer catch-all means a failure part way
        /// through returns a partly filled result rather than throwing.
        /// </summary>
        internal TechnicalLicensingInfo GetTechnicalInfo()
        {
            var limitInfo = GetFeatureFullDetails(Features.Context.ID, "Context", true);

            if (limitInfo == null || limitInfo.Count <= 0) return null;
            var ret = new TechnicalLicensingInfo();

            try
            {
                // Only active licenses of the Context feature feed the values below.
                var activeLicences = limitInfo.Where(fi => fi.Feature == Features.Context).SelectMany(fi => fi.LicenceInfoList.Where(li => li.IsActive)).ToList();

                try
                {
                    // Here we don't need to check if the versioning is correct because the API provides us only with the currently valid versions allowed.
                    // Therefore any highest version 'd be leasable
                    ret.HighestVersionAllowed = VersionTools.LeapVersionToMinor99(activeLicences.Select(li => new Version(li.featureVersion)).Max());
                }catch
                {
                    ret.HighestVersionAllowed = null;
                }

                // Set only when exactly one distinct name exists; for example licenses for "A",
                // "A" and "B" give two names, so it stays null.
                var tmpCustomerNames = activeLicences.Select(li => li.CustomerName).Distinct().ToList();
                ret.CustomerName = null;
                if (tmpCustomerNames.Count == 1) ret.CustomerName = tmpCustomerNames[0];

                // Debug mode is on if any single active license has it.
                ret.HasDebugMode = activeLicences.Any(li => li.IsDebug);
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Installs each line of the activation text as its own license string, so with a callback
        /// one bad line is reported and the rest still install. Example: "A\r\n\r\nB" installs "A"
        /// then "B". Returns true only if every line installed.
        /// </summary>
        internal bool InstallLincenses(string activationCode, Action<LicenceUpdateStatus, string, string> oneLicenseCodeProcessed = null)
        {
            if (applicationContext == null)
            {
                throw new ProtectServerNotSetException();
            }

            bool hasErrors = false;
            // Blank lines are dropped by RemoveEmptyEntries; a null input becomes an empty
            // builder, so it installs nothing and returns true.
            string[] tokens = new StringBuilder(activationCode).ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < tokens.Length; i++)
            {
                try
                {
                    applicationContext.install(tokens[i]);
                    oneLicenseCodeProcessed?.Invoke(LicenceUpdateStatus.StatusOk, tokens[i], "");
                }catch(LicensingException ex){
                    hasErrors = true;
                    try { 
                        // With a callback, the decoded failure message is reported and the loop
                        // continues. Without one, the wrapping Exception is caught by the catch
                        // below, so the original LicensingException is what escapes; the same
                        // happens when the message cannot be decoded.
                        string msg = VelviLor.RMS.Responses.StatusInfo.sentinelInfo.Deserialize(ex.Message).status.statusMessage;

                        if (oneLicenseCodeProcessed != null) oneLicenseCodeProcessed(LicenceUpdateStatus.UpdateFailed, tokens[i], msg);
                        else throw new Exception(msg, ex);
                    }
                    catch {
                        throw ex;
                    }
                }
            }
            return !hasErrors;
        }

#endregion License signature and license install

#region Licenses

#region Users 

        /// <summary>
        /// Sends an uninstall request naming the license by hash and returns the license string
        /// from the reply, which callers treat as the revocation proof; every failure propagates.
        /// </summary>
        internal string RemoveLicence(string licenseHash)
        {
            if (applicationContext == null)
            {
                throw new ProtectServerNotSetException();
            }

            string revocationRequest = string.Empty;

            try
            {
                VelviLor.RMS.Inputs.UninstallLicense.uninstallData toUninstall = new VelviLor.RMS.Inputs.UninstallLicense.uninstallData();
                // Items and ItemsElementName are matched by position, so element 0 is tagged as a
                // license hash.
                toUninstall.Items = new string[] { licenseHash };
                toUninstall.ItemsElementName = new VelviLor.RMS.Inputs.UninstallLicense.ItemsChoiceType[] { VelviLor.RMS.Inputs.UninstallLicense.ItemsChoiceType.licenseHash };
                revocationRequest = toUninstall.Serialize();
                string revocationProof = applicationContext.uninstall(revocationRequest);

                return VelviLor.RMS.Responses.UninstallLicense.uninstallData.Deserialize(revocationProof).license;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Uninstalls by hash and appends a readable description directly after the proof text,
        /// with no separator; for example a perpetual license of F 2.0 with AID x adds "F 2.0 -
        /// perpetual, AID:x".
        /// </summary>
        internal string RemoveLicence(VelviLor.RMS.Responses.LicenseInfo.sentinelInfoFeature licenseInfo)
        {
            if (applicationContext == null)
            {
                throw new ProtectServerNotSetException();
            }

            var proof = RemoveLicence(licenseInfo.licenseHash);

            // A fixed en-US short date keeps the text the same whatever the current culture is.
            var revocationProofOut = $"{licenseInfo.featureName} {licenseInfo.featureVersion}{(licenseInfo.Expiry.HasValue ? $" - expires on {licenseInfo.Expiry.Value.ToString("d", CultureInfo.GetCultureInfo("en-US"))}" : " - perpetual")}";
            if (!string.IsNullOrWhiteSpace(licenseInfo.aid)) revocationProofOut += $", AID:{licenseInfo.aid}";

            return proof + revocationProofOut;
        }
        #endregion Users

#region Admin

        /// <summary>
        /// Removes licenses that are inactive and have a positive deathTime; inactive ones with
        /// deathTime 0 or less stay. The first removal that throws stops the loop, and the licenses
        /// before it are already gone.
        /// </summary>
        public void CleanExpired()
        {
            if (applicationContext == null)
            {
                throw new ProtectServerNotSetException();
            }
            var existingLicences = QueryLicenseDetails();

            foreach (var li in existingLicences)
            {
                if (!li.IsActive && li.deathTime > 0) RemoveLicence(li.licenseHash);
            }
        }

        /// <summary>
        /// Lists active licenses of type 0 across all features. Each is marked in use when its
        /// feature has seats in use, and online otherwise.
        /// </summary>
        public List<CommonLicense> GetDetails4Revoke()
        {
            var ret = new List<CommonLicense>();

            try
            {
                var allFeatures = GetFeatureFullDetails("", "", true);

                var licenses = allFeatures.SelectMany(fi => fi.LicenceInfoList).Where(li => li.IsActive && li.licType == 0).ToList();

                foreach (var li in licenses)
                {
                    ret.Add(new CommonLicense()
                    {
                        FeatureName = li.featureName,
                        Version = li.featureVersion,
                        NumSeats = (int)li.SeatCount,
                        DeathDate = li.Expiry,
                        Hash = li.licenseHash,
                        Status = li.FeatureInfo.SeatsInUse > 0 ? LicenseStatus.InUse : LicenseStatus.Online,
                        LicenseInfo = li
                    });
                }
            } catch (com.fenrotia.licensing.LicensingException ex)
            {
                // Only licensing errors are converted to the server exception type; other
                // exceptions pass through as they are.
                throw ex.ToProtectServerException();
            }
            return ret;
        }

        /// <summary>
        /// For each entry with seats to revoke, uninstalls the license and installs the returned
        /// proof string; only when that install succeeds is the string stored as ActString. Install
        /// failures are only traced, while uninstall failures are filtered by status code below.
        /// </summary>
        public List<CommonLicense> GetActivationKeys4Revoke(List<CommonLicense> commonLicenses)
        {
            foreach (var cl in commonLicenses.Where(r => r.NumSeats2Revoke > 0))
            {
                try
                {
                    var hash2uninstall = RemoveLicence((VelviLor.RMS.Responses.LicenseInfo.sentinelInfoFeature)cl.LicenseInfo);
                    try
                    {
                        if (InstallLincenses(hash2uninstall)) cl.ActString = hash2uninstall;
                    }
                    catch (LicensingException ex)
                    {
                        var sex = ex.ToProtectServerException();
                        Trace.WriteLine("Warning: " + sex.Message + "\nString: " + hash2uninstall);
                    }

                }
                catch (LicensingException ex)
                {
                    var sex = ex.ToProtectServerException();

                    // Any other code is rethrown and stops the loop; entries handled before it
                    // keep their changes.
                    switch(sex.Code)
                    {
                        case 210141:    // Try to remove non existingn license
                            break;
                        case 220005:    // Can't revoke expired license
                            cl.Status = LicenseStatus.InUse;
                            break;
                        default:;
                            throw sex;
                    }                    
                }
            }
            return commonLicenses;
        }

        /// <summary>
        /// Converts the ticket to base64, installs it, and decodes the base64 reply into the proof.
        /// The outputs are set before the try, so on a licensing failure they hold null and empty
        /// strings, mess holds the error text, and the method returns false. A reply that is not
        /// valid base64 throws out of the method.
        /// </summary>
        public bool PerformRevoke(sbyte[] permTicket, out string mess, out sbyte[] proof, out string encodedRevocationProof)
        {
            if (applicationContext == null)
            {
                throw new ProtectServerNotSetException();
            }

            proof = null;
            mess = encodedRevocationProof = string.Empty;
            var success = false;

            // The runtime allows casting an sbyte array to a byte array through Array because both
            // have one-byte elements, so no copy is needed before encoding.
            var permStr = System.Convert.ToBase64String((byte[])(Array)(permTicket));
            try
            {
                encodedRevocationProof = applicationContext.install(permStr);
                var proofBin = System.Convert.FromBase64String(encodedRevocationProof);
                // Success is set only after the reply has decoded, so it never reports success
                // with a proof missing.
                success = true;
                proof = (sbyte[])(Array)proofBin;

            }catch(LicensingException ex)
            {
                var sex = ex.ToProtectServerException();
                mess = sex.Message;
                success = false;
            }
            return success;
        }
#endregion Admin
#endregion Licenses

#region Login

        /// <summary>
        /// Logs the session in for the feature's ID; any LicensingException gives false, and the
        /// caller keeps ownership of the session.
        /// </summary>
        internal bool Login(LoginSession session, Feature feature)
        {
            if (applicationContext == null)
            {
                throw new ProtectServerNotSetException();
            }

            try
            {
                session.login(applicationContext, feature.ID);
                return true;
            }
            catch (LicensingException ex)
            {
                VelviLor.RMS.Responses.StatusInfo.sentinelInfo.Deserialize(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Probes expiry by logging in and straight out again; a successful login means not
        /// expired. On failure, status 214109 or 210018 gives true and 214102 gives false; any
        /// other status rethrows the original exception.
        /// </summary>
        internal bool HasExpired(Feature feature)
        {
            bool hasExpired;
            if (applicationContext == null)
            {
                throw new ProtectServerNotSetException();
            }

            try
            {
                LoginSession session = new global::com.fenrotia.licensing.LoginSession();
                session.login(applicationContext, feature.ID);
                session.logout();

                return false;
            }
            catch (LicensingException ex)
            {
                var response = VelviLor.RMS.Responses.StatusInfo.sentinelInfo.Deserialize(ex.Message);

                if ((int)response.status.statusCode == 214109)
                {
                    hasExpired = true;
                }
                else if ((int)response.status.statusCode == 214102)
                {
                    hasExpired = false;
                }
                else if ((int)response.status.statusCode == 210018)
                {
                    hasExpired = true;
                }
                else
                {
                    throw ex;
                }
            }
            return hasExpired;
        }
        /// <summary>
        /// Retries only on status 210133, waiting 250 ms each time, for at most three failed
        /// attempts: they take retries from 3 down to 0, and then the loop breaks with no data.
        /// Other errors rethrow at once. An empty reply without an exception does not use up a
        /// retry.
        /// </summary>
        internal sessionInfo GetSessionInfo(LoginSession session)
        {
            int retries = 3;
            var jsonSessionInfo = string.Empty;
            do
            {
                try
                {
                    jsonSessionInfo = session.getSessionInfo(LicensingConstants.SNTL_SESSIONINFO_LATEST);
                }
                catch (LicensingException ex)
                {
                    if ((int)ex.getStatusCode() == 210133)
                    {
                        Thread.Sleep(250);
                        retries--;
                    }
                    else throw ex;
                }
                if (retries <= 0) break;
            } while (string.IsNullOrWhiteSpace(jsonSessionInfo));

            // Null means every attempt failed with the retried status.
            if (!string.IsNullOrWhiteSpace(jsonSessionInfo)) return sessionInfo.Deserialize(jsonSessionInfo);
            else return null;
        }
        #endregion Login
#endregion SentinelLicensing

#region ADMIN_DLL

#region Key 

        /// <summary>
        /// Asks the native core to discover license servers. A return of 0 means the buffer holds
        /// names separated by NUL characters, so "a\0b\0" gives ["a", "b"]; any other return gives
        /// only the loopback address. Errors raised through SpErrorHandler are rewrapped as a plain
        /// Exception with the code and text.
        /// </summary>
        internal List<string> GetLicenseServerList()
        {
            try
            {
                var licenceServersStrsbldr = new StringBuilder(8192);
                
                // 8192 is both the builder's capacity and the size reported to the call, so the
                // two must change together.
                if (vlsRMScore.VLSdiscover(null, null, 8192, licenceServersStrsbldr, 0, null) == 0) //if there are some licence servers available
                {
                    return new List<string>(licenceServersStrsbldr.ToString().Split(new string[] { "\0" }, StringSplitOptions.RemoveEmptyEntries));
                }
                else
                {
                    //if there is no licence sewrvers available simply add the loopback 1270.0.0.1
                    return new List<string>() { "127.0.0.1" };
                }
            }
            catch (RMSLicenseCoreException rmsE)
            {
                throw new Exception(string.Format("Error discovering licence servers. Error message{0}. Error code {1}", rmsE.getErrorMessage(), rmsE.getErrorCode()));
            }
        }


        /// <summary>
        /// Returns information regarding the VLS running on the local machine or any remote discovered machine.
        /// </summary>
        /// <param name="lserverName"> The machine name or IP address of the remote or local machine running a license server.</param>
        /// <returns>A structure that contains the number of bytes in the structure and information of vendorlicense manager</returns>
        public VLSservInfo GetServerInfo(string lserverName)
        {
            VLSservInfo vlsServerRFo = default(VLSservInfo);
            VLSservInfo vlsServerInfo = default(VLSservInfo);
            try
            {
                vlsRMScore.VLSsetContactServer(lserverName);
                vlsServerRFo = default(VLSservInfo);
                // The size field is filled with the marshalled size of the struct before the call,
                // as the native function reads it from the struct passed by reference.
                vlsServerRFo.structSz = Marshal.SizeOf<VLSservInfo>(vlsServerRFo);
                vlsRMScore.VLSgetServInfo(lserverName, ref vlsServerRFo);
                vlsServerInfo = vlsServerRFo;
            }
            catch
            {
                // Any failure, including the exception thrown by SpErrorHandler, yields a default
                // struct whose version reads 0.0.0.
                vlsServerInfo = default(VLSservInfo);
                vlsServerInfo.major_no = 0;
                vlsServerInfo.minor_no = 0;
                vlsServerInfo.revision_no = 0;
            }
            return vlsServerInfo;
        }
        #endregion Identification

#endregion Key
#endregion ADMIN_DLL

#region Helpers

        /// <summary>
        /// Queries the current server's information through the application context. On status
        /// 214111 it falls back to the native core's data for LocalLS, whatever server the context
        /// targets, and maps its fields into the same response type. Any other status is logged and
        /// yields null instead of throwing.
        /// </summary>
        private VelviLor.RMS.Responses.ServerInfo.sentinelInfoServer GetKeyServers()
        {
            VelviLor.RMS.Responses.ServerInfo.sentinelInfoServer server = null;
            var sw = new Stopwatch();

            if (applicationContext == null)
            {
                throw new ProtectServerNotSetException();
            }
            try
            {
                sw.Start();
                var serverInfoJson = applicationContext.getInfo(serverScopeJSON, LicensingConstants.SNTL_QUERY_SERVER_INFO_LATEST);
                var info = VelviLor.RMS.Responses.ServerInfo.sentinelInfo.Deserialize(serverInfoJson);
                sw.Stop(); Console.WriteLine($"Time elapsed: {sw.Elapsed}");
                server = info.server;
            }
            catch (LicensingException ex)
            {
                sw.Stop();
                Console.WriteLine($"Time elapsed (test done, exception raised): {sw.Elapsed}");

                // Converting to the server exception exposes the numeric code the switch tests.
                var lEx = ex.ToProtectServerException();
                switch(lEx.Code)
                {
                    // Fall back to the server information read directly from the local key server
                    case 214111:
                        VLSservInfo serverInfo = GetServerInfo(RMSUnifiedHelper.LocalLS);
                        server = new VelviLor.RMS.Responses.ServerInfo.sentinelInfoServer()
                        {
                            majorVersion = serverInfo.major_no,
                            minorVersion = serverInfo.minor_no,
                            pointId = serverInfo.revision_no,
                            buildId = serverInfo.build_no,
                            locale = serverInfo.locale,
                            vendorLicenseManagerId = serverInfo.vendor_info,
                            osFamily = serverInfo.platform,
                            hostName = serverInfo.machine_id.host_name,
                            ipAddress = serverInfo.machine_id.ip_addr
                        };
                        break;
                    default:
                        Log.WriteLog(lEx);
                        server = null;
                        break;
                }
            }
            return server;
        }

        /// <summary>
        /// Nested walk: the inner loop moves through license indexes of one feature, and the outer
        /// loop moves through features. The inner loop ends when getInfo throws an accepted code,
        /// or after softNumLicences entries when that count is not negative. In enumeration mode
        /// the outer loop continues only while the last inner loop ended with 210139. In named mode
        /// featuresToQuery is 1 and the index starts at 0, so exactly one pass runs. Example: a
        /// named feature with soft count 2 fetches license indexes 0 and 1 without any exception.
        /// </summary>
        List<VelviLor.RMS.Responses.LicenseInfo.sentinelInfoFeature> QueryLicenseDetails(string feature = "", string version = "", long softNumLicences = -1)
        {
            var retl = new List<VelviLor.RMS.Responses.LicenseInfo.sentinelInfoFeature>();
            var sw = Stopwatch.StartNew(); sw.Start();

            var scope = new VelviLor.RMS.Scopes.LicenseInfo.sentinelScope()
            {
                license = new sentinelScopeLicense()
                {
                    index = 0
                }
            };

            int featuresToQuery = -1;
            if (string.IsNullOrWhiteSpace(feature))
            {
                scope.feature = new VelviLor.RMS.Scopes.LicenseInfo.sentinelScopeFeature() { index = 0 };
            }
            else
            {
                scope.feature = new VelviLor.RMS.Scopes.LicenseInfo.sentinelScopeFeature() { name = feature, version = version };
                featuresToQuery = 1;
            }

            // This start value matters only when an inner loop ends by count rather than by
            // exception, because then it is never overwritten.
            LicensingConstants.StatusCodes retCode = (LicensingConstants.StatusCodes)210139;

            try
            {
                do
                {
                    try
                    {
                        // License indexes restart for each feature, since they count within the
                        // current feature.
                        scope.license.index = 0;
                        do
                        {
                            var jsonLicenseInfo = applicationContext.getInfo(scope.Serialize(), global::com.fenrotia.licensing.LicensingConstants.SNTL_QUERY_LICENSE_INFO_LATEST);
                            var licInfo = VelviLor.RMS.Responses.LicenseInfo.sentinelInfo.Deserialize(jsonLicenseInfo);

                            Trace.WriteLine(string.Format("Module: {0}, License Hash: {1}, License Seats: {2}", licInfo.feature.featureName, licInfo.feature.licenseHash, licInfo.feature.numLicenses));

                            retl.Add(licInfo.feature);

                            scope.license.index++;
                        } while (scope.license.index < softNumLicences || softNumLicences < 0);
                    }
                    catch (LicensingException ex)
                    {
                        // An accepted code is kept for the outer condition; any other code is
                        // rethrown and ends both loops.
                        retCode = HandleLicensingException(ex);
                    }
                    scope.feature.index++;
                } while (featuresToQuery < 0 ? (int)retCode == 210139 : scope.feature.index < featuresToQuery);
            }
            catch (LicensingException ex)
            {

                // HandleLicensingException rethrows any code outside its two accepted ones, so
                // such failures leave the method from here.
                HandleLicensingException(ex);

                sw.Stop(); Console.WriteLine(string.Format("Query licenses for '{0}' elapsed: {1}", feature, sw.Elapsed));
            }

            return retl;
        }

        /// <summary>
        /// Either returns 210010 or 210139 or throws the original exception. A rejected code is
        /// thrown inside the try and rethrown by the catch-all as the same object, and a message
        /// that cannot be decoded also leads to the original exception.
        /// </summary>
        private LicensingConstants.StatusCodes HandleLicensingException(LicensingException licensingException)
        {
            try
            {
                var ret = VelviLor.RMS.Responses.StatusInfo.sentinelInfo.Deserialize(licensingException.Message);

                switch ((int)ret.status.statusCode)
                {
                    case 210010:
                    case 210139:
                        return (LicensingConstants.StatusCodes)ret.status.statusCode;
                    default:
                        throw licensingException;
                }
            }
            catch
            {
                throw licensingException;
            }
        }
#endregion Helpers

#region IEnforcementHelper

        string IEnforcementHelper.LocalLS
        {
            get { return LocalLS; }
        }

        void IEnforcementHelper.SetContactServer(string serverName, int serverPort)
        {
            SetContactServer(serverName, serverPort);
        }

        bool IEnforcementHelper.IsKeyServerReachable()
        {
            return IsKeyServerReachable();
        }

        string IEnforcementHelper.GetLocalServerName()
        {
            return GetLocalServerName();
        }

        string IEnforcementHelper.GetServerName()
        {
            return GetServerName();
        }

        Version IEnforcementHelper.GetLocalServerVersion()
        {
            return GetLocalServerVersion();
        }

        Version IEnforcementHelper.GetServerVersion()
        {
            return GetServerVersion();
        }

        string IEnforcementHelper.GetMachineLockCode(LockMask lockMask)
        {
            return GetMachineLockCode(lockMask);
        }

        string IEnforcementHelper.GetMachineLockCode(string mask)
        {
            return GetMachineLockCode(mask);
        }

        bool IEnforcementHelper.ValidateLicenseActivationString(string candidateString)
        {
            return ValidateLicenseActivationString(candidateString);
        }

        List<VelviLor.Enforcers.Model.FeatureInfo> IEnforcementHelper.GetFeatureFullDetails(string featureName, string featureVersion, bool includeLicencesInfo)
        {
            // Maps each response feature to the model type; the query's own errors propagate
            // unchanged.
            return GetFeatureFullDetails(featureName, featureVersion, includeLicencesInfo).Select(sf => sf.ToFeatureInfo()).ToList();
        }

        List<VelviLor.Enforcers.Model.FeatureInfo> IEnforcementHelper.GetFeatureFullDetails(IEnumerable<Feature> features, bool includeLicencesInfo)
        {
            return GetFeatureFullDetails(features, includeLicencesInfo).Select(sf => sf.ToFeatureInfo()).ToList();
        }

        TechnicalLicensingInfo IEnforcementHelper.GetTechnicalInfo()
        {
            return GetTechnicalInfo();
        }

        bool IEnforcementHelper.InstallLincenses(string activationCode, Action<LicenceUpdateStatus, string, string> oneLicenseCodeProcessed)
        {
            return InstallLincenses(activationCode, oneLicenseCodeProcessed);
        }

        string IEnforcementHelper.RemoveLicence(string licenseHash)
        {
            return RemoveLicence(licenseHash);
        }

        string IEnforcementHelper.RemoveLicence(VelviLor.Enforcers.Model.LicenseInfo licenseInfo)
        {
            // Converts the model license into the response type so the hash, name, version, expiry
            // and AID are available to the describing overload.
            var rmsLicenseInfo = VelviLor.RMS.Responses.LicenseInfo.sentinelInfoFeature.MakeRMS(licenseInfo);
            return RemoveLicence(rmsLicenseInfo);
        }

        void IEnforcementHelper.CleanExpired()
        {
            CleanExpired();
        }

        List<CommonLicense> IEnforcementHelper.GetDetails4Revoke()
        {
            return GetDetails4Revoke();
        }

        List<CommonLicense> IEnforcementHelper.GetActivationKeys4Revoke(List<CommonLicense> commonLicenses)
        {
            return GetActivationKeys4Revoke(commonLicenses);
        }

        bool IEnforcementHelper.PerformRevoke(sbyte[] permTicket, out string mess, out sbyte[] proof, out string encodedRevocationProof)
        {
            return PerformRevoke(permTicket, out mess, out proof, out encodedRevocationProof);
        }

        /// <summary>
        /// The new session is stored in the lease before login, so the lease holds it even when
        /// login returns false.
        /// </summary>
        bool IEnforcementHelper.Login(LicenseLease lease, Feature feature)
        {
            var session = new LoginSession();
            lease.SessionObject = session;
            return Login(session, feature);
        }

        /// <summary>
        /// Only a lease holding a LoginSession can be logged out; any other session object, or
        /// none, throws NotSupportedException.
        /// </summary>
        void IEnforcementHelper.Logout(LicenseLease lease)
        {
            var session = lease.SessionObject as LoginSession;
            if (session != null)
            {
                session.logout();
                return;
            }
            throw new NotSupportedException("The lease does not hold an RMS login session.");
        }

        /// <summary>
        /// Passes on the lease's session as a LoginSession and copies only the refresh status, time
        /// left and last error of the result.
        /// </summary>
        VelviLor.Enforcers.Model.SessionInfo IEnforcementHelper.GetSessionInfo(LicenseLease lease)
        {
            var session = lease.SessionObject as LoginSession;
            var info = GetSessionInfo(session);
            return new VelviLor.Enforcers.Model.SessionInfo()
            {
                refreshStatus = info.refreshStatus,
                keyTimeLeftInSecs = info.keyTimeLeftInSecs,
                lastErrorStatus = info.lastErrorStatus
            };
        }

        bool IEnforcementHelper.HasExpired(Feature feature)
        {
            return HasExpired(feature);
        }

        List<string> IEnforcementHelper.GetLicenseServerList()
        {
            return GetLicenseServerList();
        }

        /// <summary>
        /// Tells callers that this helper enforces through RMS.
        /// </summary>
        public EnforcementType GetEnforcementType()
        {
            return EnforcementType.RMS;
        }

#endregion IEnforcementHelper
}
}
