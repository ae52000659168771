using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;

using ValvoNia.Base;

namespace VelviLor
{
	/// <summary>
	/// One lease per successful login for a feature; the count tracks uses of that login, and
	/// reaching zero ends the session through the enforcement helper.
	/// </summary>
	internal sealed class LicenseLease
	{
		/// <summary>
		/// <c>true</c> if a referenced counted lease is requested
		/// </summary>
		private bool _userefCount;

		/// <summary>
		/// The number of leases required on this license
		/// </summary>
		private int _refCount;

		/// <summary>
		/// The feature to which this lease is granted
		/// </summary>
		private Feature _feature;

		/// <summary>
		/// Compiled dll license managament helper.
		/// </summary>
		private readonly IEnforcementHelper _enforcementHelper;

		/// <summary>
		/// Stores additional session object data if available.
		/// </summary>
		private object _sessionObject;

		/// <summary>
		/// Sets additional session object to license lease
		/// </summary>
		internal object SessionObject
		{
			get { return _sessionObject; }
			set { _sessionObject = value; }
		}

		/// <summary>
		/// Logs out from license session
		/// </summary>
		internal void Logout()
		{
			_enforcementHelper.Logout(this);
		}

		/// <summary>
		/// The feature to which this lease is granted
		/// </summary>
		internal Feature Feature => _feature;

		/// <summary>
		/// <c>true</c> if a referenced counted lease is requested
		/// </summary>
		internal bool UseRefCount => _userefCount;

		/// <summary>
		/// Assigned ref count lease
		/// </summary>
		internal int RefCount => _refCount;

		private LicenseLease(IEnforcementHelper enforcementHelper, Feature feature, bool useRefCount)
		{
			_feature = feature;
			_enforcementHelper = enforcementHelper;
			_userefCount = useRefCount;
		}

		/// <summary>
		/// Assigns new license.
		/// Forwards request from licensing helper.
		/// </summary>
		/// <param name="enforcementHelper">sp/ems licensing helper class</param>
		/// <param name="feature">the feature to lease</param>
		/// <param name="useRefCount">true if feature use ref count</param>
		internal static LicenseLease NewLicenceLease(IEnforcementHelper enforcementHelper, Feature feature,
			bool useRefCount)
		{
			var licenseLease = new LicenseLease(enforcementHelper, feature, useRefCount);
			// The lease is passed to Login before its count is raised, so the helper sees it with
			// a count of zero; the first use is counted only after login succeeds.
			if (enforcementHelper.Login(licenseLease, feature))
			{
				licenseLease.IncRefCount();
				return licenseLease;
			}

			// A failed login yields null rather than a lease, so callers must check the result
			// before use.
			return null;
		}

		/// <summary>
		/// Increments feature use number
		/// </summary>
		internal void IncRefCount()
		{
			_refCount++;
		}

		/// <summary>
		/// Decrements feature use number
		/// </summary>
		internal bool DecRefCount()
		{
			_refCount--;
			// Uses <= rather than == so that extra decrements past zero still log out, and each of
			// them calls Logout again.
			if (_refCount <= 0)
			{
				Logout();
				// true tells the caller the session has ended and the lease should be dropped.
				return true;
			}

			return false;
		}
	}
}
