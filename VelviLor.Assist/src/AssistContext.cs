using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using VelviLor.Enforcers;

namespace VelviLor.Assist
{
    /// <summary>
    /// What the licensing assistant works on: the enforcement helper (LDK or RMS), the activation string
    /// and lock mask the user gives, the entitlements read from EMS, the licences to revoke and the
    /// backup of removed activations. Written from its callers in the wizard; the EMS REST clients are
    /// not in the build, so every EMS call answers as with no EMS server.
    /// </summary>
    internal class AssistContext
    {
        private RevocationRequestFile revocationRequestFile;

        private ActivationBackupFile activationBackupFile;

        internal AssistContext(IEnforcementHelper enforcementHelper, bool isUsingEMS53)
        {
            this.EnforcementHelper = enforcementHelper;
            this.IsUsingEMS53 = isUsingEMS53;
        }

        internal IEnforcementHelper EnforcementHelper { get; set; }

        internal bool IsUsingEMS53 { get; }

        internal string CustomerName { get; set; }

        internal LockMask LockMask { get; set; } = LockMask.Full;

        internal string LicenseActivationString { get; set; }

        /// <summary>
        /// The same rule as Manager's: SPID set to "0" selects LDK, any other value RMS; unset gives
        /// null, and the wizard then asks the user.
        /// </summary>
        internal bool? GetUseLdkFromEnvironmentVariable()
        {
            string spid = Environment.GetEnvironmentVariable("SPID");
            if (spid == null)
            {
                return null;
            }
            return spid == "0";
        }

        /// <summary>
        /// Whether the licence server of the chosen helper answers; with no helper, or when the helper
        /// fails (no native licence library), it does not.
        /// </summary>
        internal bool LsIsAvailable
        {
            get
            {
                if (this.EnforcementHelper == null)
                {
                    return false;
                }
                try
                {
                    this.EnforcementHelper.SetContactServer(this.LocalRMS, -1);
                    return this.EnforcementHelper.IsKeyServerReachable();
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning("Licence server not reachable: " + ex.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// The EMS REST clients are not in the build: EMS is never available.
        /// </summary>
        internal bool EMSIsAvailable
        {
            get { return false; }
        }

        internal string LocalRMS
        {
            get { return this.EnforcementHelper.LocalLS; }
        }

        /// <summary>
        /// The installer of the local licence server is not in the commit; the request is logged and the
        /// server stays as it is, so the wizard's next check finds it unavailable again.
        /// </summary>
        internal void StartLSInstall()
        {
            Trace.TraceWarning("Licence server installer not available: nothing installed");
        }

        internal string FingerPrint
        {
            get { return this.EnforcementHelper.GetMachineLockCode(this.LockMask); }
        }

        internal bool IsLicenseActivationStringValid
        {
            get
            {
                return !string.IsNullOrWhiteSpace(this.LicenseActivationString)
                    && this.EnforcementHelper.ValidateLicenseActivationString(this.LicenseActivationString);
            }
        }

        /// <summary>
        /// Installs the activation string; a refusal throws, so the wizard stays on its page.
        /// </summary>
        internal void ActivateLicense(Action<LicenceUpdateStatus, string, string> licenseProcessed)
        {
            if (!this.EnforcementHelper.InstallLincenses(this.LicenseActivationString, licenseProcessed))
            {
                throw new InvalidOperationException("The licence was not activated.");
            }
        }

        #region EMS entitlements
        internal Guid EID { get; set; }

        internal List<ProductInEntt4View> EntitlementsDetails { get; private set; }

        internal List<string> TelsazoFeatures { get; } = new List<string>();

        internal List<string> TtsFeatures { get; } = new List<string>();

        /// <summary>
        /// With no EMS server the entitlement cannot be read: the details stay null.
        /// </summary>
        internal void RetrieveEntitlementsDetailsForEID()
        {
            this.EntitlementsDetails = null;
        }

        internal bool UserCanClaim()
        {
            return this.EntitlementsDetails != null && this.EntitlementsDetails.Any(p => p.RemainingQtyInt > 0);
        }

        /// <summary>
        /// A claim needs the EMS server: not allowed without it.
        /// </summary>
        internal bool IsClaimAllowed()
        {
            return false;
        }

        internal bool UserActuallyClaimsSomething()
        {
            return this.EntitlementsDetails != null && this.EntitlementsDetails.Any(p => p.Qty > 0);
        }

        /// <summary>
        /// With no EMS server nothing is claimed.
        /// </summary>
        internal bool Claim()
        {
            return false;
        }
        #endregion

        #region Revocation
        internal RevocationRequestFile RevocationRequestFile
        {
            get
            {
                if (this.revocationRequestFile == null)
                {
                    this.revocationRequestFile = RevocationRequestFile.Load();
                }
                return this.revocationRequestFile;
            }
        }

        internal bool RevocationRequestFileEmpty
        {
            get { return this.RevocationRequestFile.Entries.Count == 0; }
        }

        internal List<CommonLicense> RevocableLicenses { get; private set; }

        /// <summary>
        /// Reads the licences that can be revoked; when the helper fails the list is null.
        /// </summary>
        internal void ResetRevocableLicenses()
        {
            try
            {
                this.RevocableLicenses = this.EnforcementHelper.GetDetails4Revoke();
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Revocable licences not read: " + ex.Message);
                this.RevocableLicenses = null;
            }
        }

        /// <summary>
        /// Adds the activation keys to the licences chosen for revocation.
        /// </summary>
        internal void AlterRevocableLicenses()
        {
            this.RevocableLicenses = this.EnforcementHelper.GetActivationKeys4Revoke(this.RevocableLicenses);
        }
        #endregion

        #region Activation backup
        internal ActivationBackupFile ActivationBackupFile
        {
            get
            {
                if (this.activationBackupFile == null)
                {
                    this.activationBackupFile = ActivationBackupFile.Load();
                }
                return this.activationBackupFile;
            }
        }

        /// <summary>
        /// Installs again the backed-up activations marked for re-enabling, then drops them from the
        /// backup and saves it. A refused activation throws and stays in the backup.
        /// </summary>
        internal void ReEnableLicenseFromBackup(Action<LicenceUpdateStatus, string, string> licenseProcessed)
        {
            foreach (ActivationBackupFileEntry entry in this.ActivationBackupFile.Entries)
            {
                foreach (ActivationInstance activation in entry.Activations.Where(a => a.ShouldReEnable).ToList())
                {
                    if (!this.EnforcementHelper.InstallLincenses(activation.Activation, licenseProcessed))
                    {
                        throw new InvalidOperationException("The licence was not activated: " + entry.FeatureDesc);
                    }
                    entry.Activations.Remove(activation);
                }
            }
            this.ActivationBackupFile.Entries.RemoveAll(entry => entry.Activations.Count == 0);
            this.ActivationBackupFile.Save();
        }

        /// <summary>
        /// The name of the variable is not in the commit; this one holds the backup of removed
        /// activations for the user.
        /// </summary>
        internal const string BackupVariableName = "VELVILOR_ACTIVATION_BACKUP";

        /// <summary>
        /// Keeps the activation backup in the user's environment variable; false when it cannot be set.
        /// </summary>
        internal bool CreateEnvironmentVariable()
        {
            try
            {
                Environment.SetEnvironmentVariable(BackupVariableName, this.ActivationBackupFile.Serialize(), EnvironmentVariableTarget.User);
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Backup variable not set: " + ex.Message);
                return false;
            }
        }
        #endregion
    }
}
