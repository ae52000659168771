using System;
using System.Collections.Generic;
using System.Linq;
using SentinelRMSRlf;
using SentinelRMSRlf.RMSException;
using ValvoNia.Base;
using VelviLor;
using VelviLor.Enforcers;
using VelviLor.Enforcers.Model;
using Xunit;
using RmsFeature = VelviLor.RMS.Responses.FeatureInfo.sentinelInfoFeature;
using RmsLicence = VelviLor.RMS.Responses.LicenseInfo.sentinelInfoFeature;

namespace VelviLorTests
{
    public class LicensingTests
    {
        [Fact]
        public void FeatureList_IsKeyedByFeature_HandsOutOnlyValidOnes_AndRefusesADoubleEntry()
        {
            var list = new VelviLor.FeatureInfoList();
            list.Add(new VelviLor.FeatureInfo { Feature = Features.PlateNesting, IsValid = true });
            list.Add(new VelviLor.FeatureInfo { Feature = Features.SectionNesting, IsValid = false });

            Assert.True(list[Features.PlateNesting].IsValid);
            Assert.Equal(new[] { Features.PlateNesting }, list.GetValidFeature().ToArray());
            Assert.Equal(string.Empty, list.HaveOneModuleActif());
            Assert.Throws<ArgumentException>(() => list.Add(new VelviLor.FeatureInfo { Feature = Features.PlateNesting }));
            Assert.Throws<KeyNotFoundException>(() => list[Features.Context]);
        }

        [Fact]
        public void LockMasks_MapToTheirNamesAndCodes_AndAnUnknownMaskIsRefused()
        {
            Assert.Equal(6160u, Utils.UIntLockMaskFromEnum(LockMask.BareMetal));
            Assert.Equal(8208u, Utils.UIntLockMaskFromEnum(LockMask.Legacy));
            Assert.Equal(LockMask.CuslteredVM, Utils.EnumLockMaskFromSTring(Utils.StringLockMaskFromEnum(LockMask.CuslteredVM)));
            Assert.Equal(LockMask.Unkown, Utils.EnumLockMaskFromSTring("VM"));
            Assert.Throws<ProtectException>(() => Utils.UIntLockMaskFromEnum(LockMask.Unkown));
            Assert.Throws<ProtectException>(() => Utils.StringLockMaskFromEnum(LockMask.LDK));
        }

        [Fact]
        public void ServerLicence_ExpiresAtItsDeathTime_NeverWithoutOne_AndIsActiveOnlyWithAState()
        {
            var feature = new RmsFeature { featureName = "PlateNesting", featureVersion = "1.0", numLicenses = 2 };
            new RmsLicence { deathTime = 86400, licenseState = 1, numLicenses = 2 }.AddToFeatureLicenses(feature);
            new RmsLicence { deathTime = 0, licenseState = 0 }.AddToFeatureLicenses(feature);

            var info = feature.ToFeatureInfo();

            Assert.Equal(Features.PlateNesting, info.Feature);
            Assert.Equal(new DateTime(1970, 1, 2), info.LicenseInfoList[0].Expiry);
            Assert.True(info.LicenseInfoList[0].IsActive);
            Assert.Null(info.LicenseInfoList[1].Expiry);
            Assert.False(info.LicenseInfoList[1].IsActive);
        }

        [Fact]
        public void Lease_IsGivenOnlyOnALogin_AndLogsOutWhenItsLastUseEnds()
        {
            var refusing = new FakeEnforcer(loginAnswer: false);
            Assert.Null(LicenseLease.NewLicenceLease(refusing, Features.ProductionFeedback, true));

            var granting = new FakeEnforcer(loginAnswer: true);
            var lease = LicenseLease.NewLicenceLease(granting, Features.ProductionFeedback, true);
            Assert.Equal(1, lease.RefCount);
            lease.IncRefCount();
            Assert.False(lease.DecRefCount());
            Assert.Equal(0, granting.Logouts);
            Assert.True(lease.DecRefCount());
            Assert.Equal(1, granting.Logouts);
        }

        [Fact]
        public void WithoutTheRmsLibrary_NoLicenceHelperCanStart()
        {
            // The Sentinel RMS client library is not on the machine, as on a PC without it.
            Assert.Throws<DllNotFoundException>(() => new RMSUnifiedHelper());

            var ex = Assert.Throws<RMSRlfException>(() => new RMSDKRlf().VLSrlfInitialize());
            Assert.Equal(SentinelRMSRlf.Constants.Constants.VLS_RLF_INTERNAL_ERROR, ex.getErrorCode());
        }

        [Fact]
        public void WithoutTheRmsLibrary_LicensingCannotStart_SoNoFeatureIsGranted()
        {
            // What the diagnostic program's licence check runs: the manager cannot even pick its
            // enforcer, and the failure reaches the caller.
            var ex = Assert.Throws<TypeInitializationException>(() => Manager.InitLicensing(RMSUnifiedHelper.LocalLS));
            Assert.IsType<DllNotFoundException>(ex.InnerException);
            Assert.Throws<TypeInitializationException>(() => Manager.HaveAutorisation(ValvoNia.Base.Features.Context));
        }

        private sealed class FakeEnforcer : IEnforcementHelper
        {
            private readonly bool loginAnswer;
            public int Logouts;
            public FakeEnforcer(bool loginAnswer) { this.loginAnswer = loginAnswer; }

            public bool Login(LicenseLease session, Feature feature) => loginAnswer;
            public void Logout(LicenseLease session) => Logouts++;

            public string LocalLS => throw new NotSupportedException();
            public EnforcementType GetEnforcementType() => throw new NotSupportedException();
            public void SetContactServer(string serverName, int serverPort = -1) => throw new NotSupportedException();
            public bool IsKeyServerReachable() => throw new NotSupportedException();
            public string GetLocalServerName() => throw new NotSupportedException();
            public string GetServerName() => throw new NotSupportedException();
            public Version GetLocalServerVersion() => throw new NotSupportedException();
            public Version GetServerVersion() => throw new NotSupportedException();
            public string GetMachineLockCode(LockMask lockMask = LockMask.BareMetal) => throw new NotSupportedException();
            public string GetMachineLockCode(string mask) => throw new NotSupportedException();
            public bool ValidateLicenseActivationString(string candidateString) => throw new NotSupportedException();
            public List<VelviLor.Enforcers.Model.FeatureInfo> GetFeatureFullDetails(string featureName = "", string featureVersion = "", bool includeLicencesInfo = false) => throw new NotSupportedException();
            public List<VelviLor.Enforcers.Model.FeatureInfo> GetFeatureFullDetails(IEnumerable<Feature> features, bool includeLicencesInfo = false) => throw new NotSupportedException();
            public VelviLor.Enforcers.Model.TechnicalLicensingInfo GetTechnicalInfo() => throw new NotSupportedException();
            public bool InstallLincenses(string activationCode, Action<LicenceUpdateStatus, string, string> oneLicenseCodeProcessed = null) => throw new NotSupportedException();
            public string RemoveLicence(string licenseHash) => throw new NotSupportedException();
            public string RemoveLicence(VelviLor.Enforcers.Model.LicenseInfo licenseInfo) => throw new NotSupportedException();
            public void CleanExpired() => throw new NotSupportedException();
            public List<CommonLicense> GetDetails4Revoke() => throw new NotSupportedException();
            public List<CommonLicense> GetActivationKeys4Revoke(List<CommonLicense> commonLicenses) => throw new NotSupportedException();
            public bool PerformRevoke(sbyte[] permTicket, out string mess, out sbyte[] proof, out string encodedRevocationProof) => throw new NotSupportedException();
            public SessionInfo GetSessionInfo(LicenseLease session) => throw new NotSupportedException();
            public bool HasExpired(Feature feature) => throw new NotSupportedException();
            public List<string> GetLicenseServerList() => throw new NotSupportedException();
        }
    }
}
