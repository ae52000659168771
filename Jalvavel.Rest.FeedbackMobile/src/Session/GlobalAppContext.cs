/*
 * Keeps logged-in employee sessions in the process-wide memory cache, keyed by token with a
 * sliding expiry, and releases their licence leases when a session ends. A GlobalAppContext
 * instance must be built first, because its constructor sets the cache and policy that every
 * static method uses. CreateSession keeps one session per device, SignOut releases leases itself
 * before removing, and the expiry callback does the same for sessions that time out.
 */
using System.Collections.Generic;
using Core = ValvoNia;
using System.Runtime.Caching;
using System.Security.Cryptography;
using Jalvavel.Rest.FeedbackMobile.LicenceManagement;
using static Jalvavel.Rest.FeedbackMobile.LicenceManagement.LicenceContext;
using Jalvavel.Rest.FeedbackMobile.Service;

namespace Jalvavel.Rest.FeedbackMobile.Session
{
	public class GlobalAppContext : AbstractGlobalAppContext<EmployeeSession>
	{
		#region Attributes

		/// <summary>
		/// Tokens of created sessions; one is dropped only when its cache item expires, so
		/// ReleaseAllLeases must skip tokens whose session is gone.
		/// </summary>
		private static List<string>					_employeesTokens	= new List<string>();
		/// <summary>
		/// Maps a device id to the token of its latest session, so a second login from the same
		/// device replaces the first.
		/// </summary>
		private static Dictionary<string, string>	DeviceSession		= new Dictionary<string, string>();

		#endregion

        #region Getter - Setter

        public static int SessionTimeout { get; protected set; }

        #endregion

		#region Constructor

		/// <summary>
		/// entryTimeOut is in minutes, e.g. 20 gives a 20-minute sliding expiry; building another
		/// instance replaces the shared policy used by later Add calls.
		/// </summary>
		public GlobalAppContext(int entryTimeOut) : base(entryTimeOut)
		{
			SessionTimeout = entryTimeOut;
		}

        #endregion

        #region Overrided methods

        /// <summary>
        /// Call back launched if the entry of the Cache is expired.
        /// </summary>
        protected override void TimeoutEntryCallBack(CacheEntryRemovedArguments arguments)
		{
			// Only expiry releases leases here: entries removed by Remove or replaced by Set, as
			// in ProrogateSession, report other reasons, so SignOut and CreateSession release
			// leases themselves.
			if (arguments.RemovedReason == CacheEntryRemovedReason.Expired)
			{
				string tmpToken = ((EmployeeSession)arguments.CacheItem.Value).EmployeeToken;

				CleanLicences((EmployeeSession) arguments.CacheItem.Value);
				_employeesTokens.Remove(tmpToken);

			}
		}

		#endregion

		#region Method

		private static void CleanLicences(EmployeeSession session)
		{
			if (session.FeedbackLicenceState.LicenceLease) RemoveLicenceLease(ValvoNia.Base.Features.ProductionFeedback, session.FeedbackLicenceState);
			if (session.MonitoringLicenceState.LicenceLease) RemoveLicenceLease(ValvoNia.Base.Features.WorkshopMonitoring, session.MonitoringLicenceState);
			if (session.CheckinLicenceState.LicenceLease) RemoveLicenceLease(ValvoNia.Base.Features.ProductionManager, session.CheckinLicenceState);
		}

		/// <summary>
		/// Add the token to the cache associated with the employee.
		/// </summary>
		/// <param name="token">Emoployee unique key.</param>
		/// <param name="employee">Employee.</param>
		/// <param name="uiDeviceId">UiDeviceId id</param>
		public static EmployeeSession CreateSession(string token, Jalvavel.Processes.Api.Model.Employee employee, string uiDeviceId)
		{
			EmployeeSession newSession = new EmployeeSession(token, employee, uiDeviceId);

			// Memorize token to be able to release all the leases in case of crash
			_employeesTokens.Add(newSession.EmployeeToken);
			Add(token, newSession);
			// Example: device D maps to T1; creating T2 on D releases T1's leases, drops T1 from
			// the cache and points D at T2. A null uiDeviceId makes ContainsKey throw after the
			// new session is already cached.
			if (DeviceSession.ContainsKey(uiDeviceId))
			{
				EmployeeSession oldSession = GetSession(DeviceSession[uiDeviceId]);
				if (oldSession != null)
				{
					CleanLicences(oldSession);
				}
				Remove(DeviceSession[uiDeviceId]);
				DeviceSession[uiDeviceId] = token;
				return newSession;
			}
			DeviceSession.Add(uiDeviceId, token);
			return newSession;
		}

		/// <summary>
		/// Get the entry with the key = token.
		/// </summary>
		/// <param name="token">Employee's token</param>
		/// <returns>Session's employee</returns>
		public static EmployeeSession GetSession(string token)
		{
			// Returns null for an unknown or expired token, since the cache returns null and the
			// cast keeps it.
			return Get(token);
		}

		/// <summary>
		/// Reset the session of the employee.
		/// </summary>
		/// <param name="token">Employee's token</param>
		/// <param name="timeout">New timeout</param>
		public static void ProrogateSession(string token, int timeout)
		{
			// timeout is in minutes; an unknown token leaves the cache unchanged.
			ChangeItemTimeout(token, timeout);
		}

		/// <summary>
		/// Delete the session of an employee.
		/// </summary>
		/// <param name="token">Employee's token</param>
		public static bool SignOut(string token, EmployeeServiceCached empService , bool checkOutEmployee = false)
		{
			EmployeeSession tmpSession = Get(token);

			if (tmpSession != null)
			{
				if (checkOutEmployee)
				{
					CheckinService checkinService = new CheckinService(token);
					checkinService.CheckOutEmployee(tmpSession.Employee.Id, null, true);
				}

				if (empService != null && tmpSession.Employee != null)
				{
					empService.ResetCacheBadge(tmpSession.Employee.Badge, token);
				}

				tmpSession.DBConnection = null;

				if (tmpSession.FeedbackLicenceState.LicenceLease)
				{
					LicenceService feedbackService = new LicenceService();
					feedbackService.ReleaseLicence(Core.Base.Features.ProductionFeedback, tmpSession.FeedbackLicenceState);
				}
				if (tmpSession.MonitoringLicenceState.LicenceLease)
				{
					LicenceService monitoringService = new LicenceService();
					monitoringService.ReleaseLicence(Core.Base.Features.WorkshopMonitoring, tmpSession.MonitoringLicenceState);
				}
				if (tmpSession.CheckinLicenceState.LicenceLease)
				{
					LicenceService checkinService = new LicenceService();
					checkinService.ReleaseLicence(Core.Base.Features.ProductionManager, tmpSession.CheckinLicenceState);
				}
			}

			// True only if the token was still cached; removal reports reason Removed, so the
			// callback does not release the leases again.
			return Remove(token) != null;
		}

		/// <summary>
		/// Release lease for a particular Feature.
		/// </summary>
		private static void RemoveLicenceLease(Core.Base.Feature feature, LicenceState licenceState)
		{
			LicenceService licenceService = new LicenceService();
			licenceService.ReleaseLicence(feature, licenceState);
		}

		/// <summary>
		/// Release lease for a all features possessed by active users.
		/// </summary>
		public static void ReleaseAllLeases()
		{
			// Releases each live session's leases but leaves the sessions cached.
			foreach (var token in _employeesTokens)
			{
				EmployeeSession session = Get(token);

				if (session == null)
				{
					continue;
				}

				if (session.FeedbackLicenceState.LicenceLease)
				{
					LicenceService feedbackService = new LicenceService();
					feedbackService.ReleaseLicence(Core.Base.Features.ProductionFeedback, session.FeedbackLicenceState);
				}
				if (session.MonitoringLicenceState.LicenceLease)
				{
					LicenceService monitoringService = new LicenceService();
					monitoringService.ReleaseLicence(Core.Base.Features.WorkshopMonitoring, session.MonitoringLicenceState);
				}
				if (session.CheckinLicenceState.LicenceLease)
				{
					LicenceService checkinService = new LicenceService();
					checkinService.ReleaseLicence(Core.Base.Features.ProductionManager, session.CheckinLicenceState);
				}
			}
		}
		#endregion
	}
}
