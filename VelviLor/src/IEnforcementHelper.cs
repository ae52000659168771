/*
 * Declares the internal contract for a licensing enforcement back end: server selection and
 * version queries, machine lock codes, license installation, removal and revocation, and session
 * login and logout.
 */
using VelviLor.Enforcers;
using VelviLor.Enforcers.Model;
using System;
using System.Collections.Generic;
using ValvoNia.Base;

namespace VelviLor;

internal interface IEnforcementHelper {
	string LocalLS{get;}
	EnforcementType GetEnforcementType();
	/// <summary>
	/// serverPort defaults to -1, which is the value used when callers pass only a server name.
	/// </summary>
	void SetContactServer(string serverName, int serverPort=-1);
	bool IsKeyServerReachable();
	string GetLocalServerName();
	string GetServerName();
	Version GetLocalServerVersion();
	Version GetServerVersion();
	string GetMachineLockCode(LockMask lockMask=LockMask.BareMetal);
	string GetMachineLockCode(string mask);
	bool ValidateLicenseActivationString(string candidateString);
	List<VelviLor.Enforcers.Model.FeatureInfo> GetFeatureFullDetails(string featureName="", string featureVersion="", bool includeLicencesInfo=false);
	List<VelviLor.Enforcers.Model.FeatureInfo> GetFeatureFullDetails(IEnumerable<Feature> features, bool includeLicencesInfo=false);
	TechnicalLicensingInfo GetTechnicalInfo();
	/// <summary>
	/// The optional callback, null by default, takes a LicenceUpdateStatus and two strings.
	/// </summary>
	bool InstallLincenses(string activationCode, Action<LicenceUpdateStatus, string, string> oneLicenseCodeProcessed=null);
	string RemoveLicence(string licenseHash);
	string RemoveLicence(LicenseInfo licenseInfo);
	void CleanExpired();
	List<CommonLicense> GetDetails4Revoke();
	List<CommonLicense> GetActivationKeys4Revoke(List<CommonLicense> commonLicenses);
	/// <summary>
	/// Returns success as a bool and hands back a message, the proof bytes and an encoded proof
	/// string through out parameters.
	/// </summary>
	bool PerformRevoke(sbyte[] permTicket, out string mess, out sbyte[] proof, out string encodedRevocationProof);
	bool Login(LicenseLease session, Feature feature);
	void Logout(LicenseLease session);
	SessionInfo GetSessionInfo(LicenseLease session);
	bool HasExpired(Feature feature);
	List<string> GetLicenseServerList();
}
