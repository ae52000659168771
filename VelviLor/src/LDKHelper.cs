using VelviLor.Enforcers;
using VelviLor.Enforcers.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using ValvoNia.Base;

namespace VelviLor
{
    /// <summary>
    /// The LDK enforcer: the licences are held on this machine by the Sentinel LDK runtime, reached
    /// through its native API library (Manager picks it with -devel, -donttouch or SPID=0; the
    /// assistant uses it for the offline v2c/c2v files and fetching updates). ValvoNia.Base.Feature
    /// is matched to an LDK feature by its OldID. Neither the vendor's build of the runtime library
    /// nor the vendor code that opens it is in the commit: the vendor code stays unset, so every
    /// call that needs the runtime fails, as on a machine without it.
    /// </summary>
    internal class LDKHelper : IEnforcementHelper
    {
        private const string LocalServer = "localhost";
        private const string ScopeLocal = "<haspscope><hasp type=\"HASP-SL\" /></haspscope>";
        private const string FormatFeatures = "<haspformat root=\"hasp_info\"><feature><attribute name=\"id\" /><attribute name=\"usable\" /><attribute name=\"license\" /></feature></haspformat>";
        private const string FormatFingerprint = "<haspformat format=\"host_fingerprint\"/>";
        private const string FormatUpdateInfo = "<haspformat format=\"updateinfo\"/>";
        private const string FormatSession = "<haspformat format=\"sessioninfo\"/>";

        private static readonly byte[] VendorCode = null;

        private string serverName = LocalServer;

        public string LocalLS => LocalServer;

        public EnforcementType GetEnforcementType() => EnforcementType.LDK;

        public void SetContactServer(string serverName, int serverPort = -1)
        {
            this.serverName = string.IsNullOrEmpty(serverName) ? LocalServer : serverName;
        }

        /// <summary>
        /// Reachable when the runtime answers a look-up of the licences on this machine.
        /// </summary>
        public bool IsKeyServerReachable()
        {
            try
            {
                GetInfo(ScopeLocal, FormatFeatures);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public string GetLocalServerName() => Environment.MachineName;

        public string GetServerName() => serverName;

        public Version GetLocalServerVersion() => GetRuntimeVersion();

        public Version GetServerVersion() => GetRuntimeVersion();

        public string GetMachineLockCode(LockMask lockMask = LockMask.BareMetal) => GetFingerprintC2VFile();

        public string GetMachineLockCode(string mask) => GetFingerprintC2VFile();

        /// <summary>
        /// The machine's fingerprint, as the c2v file the vendor turns into a v2c licence file.
        /// </summary>
        public string GetFingerprintC2VFile()
        {
            return GetInfo(ScopeLocal, FormatFingerprint);
        }

        public bool ValidateLicenseActivationString(string candidateString)
        {
            try
            {
                return XDocument.Parse(candidateString).Root?.Name.LocalName == "hasp_info";
            }
            catch (Exception)
            {
                return false;
            }
        }

        public List<Enforcers.Model.FeatureInfo> GetFeatureFullDetails(string featureName = "", string featureVersion = "", bool includeLicencesInfo = false)
        {
            var result = new List<Enforcers.Model.FeatureInfo>();
            foreach (XElement element in XDocument.Parse(GetInfo(ScopeLocal, FormatFeatures)).Descendants("feature"))
            {
                int id;
                int.TryParse((string)element.Attribute("id"), out id);
                Feature feature = Features.AllFeatures.FirstOrDefault(f => f.OldID == id) ?? Features.NoFeature;
                if (!string.IsNullOrEmpty(featureName) && feature.ID != featureName)
                    continue;

                var info = new Enforcers.Model.FeatureInfo { Feature = feature, featureName = feature.Name };
                XElement license = element.Element("license");
                info.IsUnlimited = (string)license?.Element("license_type") == "perpetual";
                info.SeatCount = info.IsUnlimited ? (long?)null : 1;
                if (includeLicencesInfo)
                {
                    var licenseInfo = new LicenseInfo { IsActive = (string)element.Attribute("usable") == "true", SeatCount = 1 };
                    long exp;
                    if (long.TryParse((string)license?.Element("exp_date"), out exp))
                        licenseInfo.Expiry = DateTimeOffset.FromUnixTimeSeconds(exp).UtcDateTime;
                    licenseInfo.AddToFeatureInfo(info);
                }
                result.Add(info);
            }
            return result;
        }

        public List<Enforcers.Model.FeatureInfo> GetFeatureFullDetails(IEnumerable<Feature> features, bool includeLicencesInfo = false)
        {
            var all = GetFeatureFullDetails("", "", includeLicencesInfo);
            return all.Where(fi => features.Contains(fi.Feature)).ToList();
        }

        /// <summary>
        /// Taken from the Context feature, as RMSUnifiedHelper does: null when this machine holds no
        /// usable Context licence.
        /// </summary>
        public TechnicalLicensingInfo GetTechnicalInfo()
        {
            var context = GetFeatureFullDetails(Features.Context.ID, "", true).FirstOrDefault();
            if (context == null || !context.LicenseInfoList.Any(li => li.IsActive))
                return null;
            return new TechnicalLicensingInfo
            {
                HighestVersionAllowed = context.featureVersion,
                CustomerName = context.LicenseInfoList.First(li => li.IsActive).CustomerName,
                HasDebugMode = context.LicenseInfoList.Any(li => li.IsActive && li.IsDebug)
            };
        }

        public bool InstallLincenses(string activationCode, Action<LicenceUpdateStatus, string, string> oneLicenseCodeProcessed = null)
        {
            return InstallLicenses(new List<string> { activationCode }, oneLicenseCodeProcessed, true);
        }

        /// <summary>
        /// Hands each v2c content to the runtime; the callback hears the status, the runtime's
        /// answer and the content. False as soon as one fails when stopOnError is set.
        /// </summary>
        public bool InstallLicenses(List<string> v2cContents, Action<LicenceUpdateStatus, string, string> oneLicenseCodeProcessed, bool stopOnError)
        {
            bool allInstalled = true;
            foreach (string content in v2cContents)
            {
                string ack;
                int status = NativeMethods.Update(content, out ack);
                LicenceUpdateStatus updateStatus = status == NativeMethods.StatusOk ? LicenceUpdateStatus.StatusOk
                    : status == NativeMethods.StatusUpdateTooOld ? LicenceUpdateStatus.AlreadyUpToDate : LicenceUpdateStatus.UpdateFailed;
                oneLicenseCodeProcessed?.Invoke(updateStatus, ack, content);
                if (updateStatus == LicenceUpdateStatus.UpdateFailed)
                {
                    allInstalled = false;
                    if (stopOnError)
                        return false;
                }
            }
            return allInstalled;
        }

        /// <summary>
        /// Asks the runtime for the update information of this machine's licences and installs
        /// what it hands back; false when the update could not be fetched or installed.
        /// </summary>
        public bool PerformFetchUpdates(Action<LicenceUpdateStatus, string, string> updateProcessed)
        {
            string updateInfo;
            try
            {
                updateInfo = GetInfo(ScopeLocal, FormatUpdateInfo);
            }
            catch (com.fenrotia.licensing.LicensingException ex)
            {
                updateProcessed?.Invoke(LicenceUpdateStatus.UpdateFailed, ex.Message, "");
                return false;
            }
            return InstallLicenses(new List<string> { updateInfo }, updateProcessed, true);
        }

        public string RemoveLicence(string licenseHash)
        {
            throw new NotSupportedException("An LDK licence is removed by the vendor (rehost or cancel), not by this program.");
        }

        public string RemoveLicence(LicenseInfo licenseInfo) => RemoveLicence(licenseInfo?.LicenseHash);

        public void CleanExpired()
        {
        }

        public List<CommonLicense> GetDetails4Revoke() => new List<CommonLicense>();

        public List<CommonLicense> GetActivationKeys4Revoke(List<CommonLicense> commonLicenses) => new List<CommonLicense>();

        public bool PerformRevoke(sbyte[] permTicket, out string mess, out sbyte[] proof, out string encodedRevocationProof)
        {
            mess = "An LDK licence is not revoked through a permission ticket.";
            proof = null;
            encodedRevocationProof = null;
            return false;
        }

        public bool Login(LicenseLease session, Feature feature)
        {
            int handle;
            if (NativeMethods.LoginScope(feature.OldID, ScopeLocal, VendorCode, out handle) != NativeMethods.StatusOk)
                return false;
            session.SessionObject = handle;
            return true;
        }

        public void Logout(LicenseLease session)
        {
            if (session.SessionObject is int handle)
            {
                NativeMethods.Logout(handle);
                session.SessionObject = null;
            }
        }

        public SessionInfo GetSessionInfo(LicenseLease session)
        {
            if (!(session.SessionObject is int handle))
                return null;
            string info;
            int status = NativeMethods.GetSessionInfo(handle, FormatSession, out info);
            // A local licence has no lease to renew: the time left stays 0 while the session answers.
            return new SessionInfo { lastErrorStatus = status, refreshStatus = status == NativeMethods.StatusOk ? "OK" : "Error " + status };
        }

        public bool HasExpired(Feature feature)
        {
            var info = GetFeatureFullDetails(feature.ID, "", true).FirstOrDefault();
            return info == null || info.LicenseInfoList.All(li => li.Expiry.HasValue && li.Expiry.Value < DateTime.UtcNow);
        }

        public List<string> GetLicenseServerList() => new List<string> { LocalServer };

        private static string GetInfo(string scope, string format)
        {
            string info;
            int status = NativeMethods.GetInfo(scope, format, VendorCode, out info);
            if (status != NativeMethods.StatusOk)
                throw new com.fenrotia.licensing.LicensingException(status, "The licence runtime refused the request (status " + status + ").");
            return info;
        }

        private static Version GetRuntimeVersion()
        {
            int major, minor, server, build;
            int status = NativeMethods.hasp_get_version(out major, out minor, out server, out build, VendorCode);
            if (status != NativeMethods.StatusOk)
                throw new com.fenrotia.licensing.LicensingException(status, "The licence runtime refused the request (status " + status + ").");
            return new Version(major, minor, server, build);
        }

        /// <summary>
        /// The calls into the LDK runtime library (its documented C API).
        /// </summary>
        private static class NativeMethods
        {
            private const string LibraryName = "hasp_windows_x64";
            internal const int StatusOk = 0;
            internal const int StatusUpdateTooOld = 54;

            [DllImport(LibraryName)]
            internal static extern int hasp_get_version(out int major, out int minor, out int buildServer, out int buildNumber, byte[] vendorCode);

            [DllImport(LibraryName, CharSet = CharSet.Ansi)]
            private static extern int hasp_get_info(string scope, string format, byte[] vendorCode, out IntPtr info);

            [DllImport(LibraryName, CharSet = CharSet.Ansi)]
            private static extern int hasp_update(string updateData, out IntPtr ackData);

            [DllImport(LibraryName, CharSet = CharSet.Ansi)]
            private static extern int hasp_login_scope(int featureId, string scope, byte[] vendorCode, out int handle);

            [DllImport(LibraryName)]
            private static extern int hasp_logout(int handle);

            [DllImport(LibraryName, CharSet = CharSet.Ansi)]
            private static extern int hasp_get_sessioninfo(int handle, string format, out IntPtr info);

            [DllImport(LibraryName)]
            private static extern void hasp_free(IntPtr buffer);

            internal static int GetInfo(string scope, string format, byte[] vendorCode, out string info)
            {
                IntPtr buffer;
                int status = hasp_get_info(scope, format, vendorCode, out buffer);
                info = Take(buffer);
                return status;
            }

            internal static int Update(string updateData, out string ack)
            {
                IntPtr buffer;
                int status = hasp_update(updateData, out buffer);
                ack = Take(buffer);
                return status;
            }

            internal static int LoginScope(int featureId, string scope, byte[] vendorCode, out int handle)
            {
                return hasp_login_scope(featureId, scope, vendorCode, out handle);
            }

            internal static int Logout(int handle)
            {
                return hasp_logout(handle);
            }

            internal static int GetSessionInfo(int handle, string format, out string info)
            {
                IntPtr buffer;
                int status = hasp_get_sessioninfo(handle, format, out buffer);
                info = Take(buffer);
                return status;
            }

            private static string Take(IntPtr buffer)
            {
                if (buffer == IntPtr.Zero)
                    return null;
                string text = Marshal.PtrToStringAnsi(buffer);
                hasp_free(buffer);
                return text;
            }
        }
    }
}
