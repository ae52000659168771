/*
 * Memoizes employee lookups in the process-wide MemoryCache.Default, so cached entries are shared
 * by every instance of this class. It also holds per-token workstation monitoring lists and
 * per-employee feedback configuration. An employee is cached under two keys, "badge_" plus the
 * lower-cased badge and the Id as a string, so a lookup by either key fills both. ResetCacheBadge
 * removes these keys along with the related monitoring entries. Calls that are not cached go
 * straight to EmployeeService.
 */
namespace Jalvavel.Rest.FeedbackMobile.Service
{
	using ValvoNia.Base;
	using NormeLin;
	using Core = ValvoNia;
	using Jalvavel.Processes.Api.Model;
	using Jalvavel.Processes.Plm.Api.Service;
	using Jalvavel.Rest.FeedbackMobile.Repository;
	using System;
	using System.Collections.Generic;
	using System.Runtime.Caching;

	public class EmployeeServiceCached
	{
		private EmployeeService empService;
		private ObjectCache employeeCache;
		/// <summary>
		/// The expiry is an absolute instant fixed at construction, 60 minutes later, and every Set
		/// using this policy shares it. An item cached 50 minutes after construction therefore
		/// lives only about 10 more minutes.
		/// </summary>
		private CacheItemPolicy policy;
		private const string wmWsItemsPrefix = "wmWsItems";
		private const string empConfigFbkPrefix = "empConfigFbk";

		public EmployeeServiceCached()
		{
			empService = new EmployeeService();
			employeeCache = MemoryCache.Default;
			policy = new CacheItemPolicy();
			policy.AbsoluteExpiration = DateTimeOffset.Now.AddMinutes(60);
		}

		public Employee GetEmployeeByBadge(string badgeNumber)
		{
			// Lower-casing makes badge keys case-insensitive, so "AB12" and "ab12" share
			// "badge_ab12", while the service is still queried with the badge as given.
			var lowerBadge = badgeNumber.ToLowerInvariant();
			Employee employee = (Employee)employeeCache["badge_" + lowerBadge];
			if (employee == null)
			{
				employee = empService.GetEmployeeByBadge(badgeNumber);
				// A null result is not cached, so an unknown badge reaches the service on every
				// call.
				if (employee != null)
				{
					employeeCache.Set("badge_" + lowerBadge, employee, policy);
					employeeCache.Set(employee.Id.ToString(), employee, policy);
				}
			}
			return employee;
		}

		public Employee GetEmployeeById(int empId)
		{
			Employee employee = (Employee)employeeCache[empId.ToString()];
			if (employee == null)
			{
				employee = empService.GetEmployeeById(empId);
				if (employee != null)
				{
					employeeCache.Set(empId.ToString(), employee, policy);
					// Also stores the badge key, so a later GetEmployeeByBadge for this employee
					// is served from the cache.
					employeeCache.Set("badge_" + employee.Badge.ToLowerInvariant(), employee, policy);
				}
			}
			return employee;
		}

		public void ResetCacheBadge(string badgeNumber, string employeeToken = null)
		{
			var lowerBadge = badgeNumber.ToLowerInvariant();
			Employee employee = (Employee)employeeCache["badge_" + lowerBadge];
			if (employee != null)
			{
				employeeCache.Remove(employee.Id.ToString());
				var monitoringWorkstationKey = string.Format("{0}_{1}", wmWsItemsPrefix, employee.Id);
				employeeCache.Remove(monitoringWorkstationKey);
			}
			employeeCache.Remove("badge_" + lowerBadge);
			if (!string.IsNullOrWhiteSpace(employeeToken))
			{
				// Same key format as Get/SetMonitoringWorkstationItems: the prefix followed
				// directly by the token, with no underscore, unlike the Id-based key above.
				var bradavanMonitoringWorkstationItemsKey = wmWsItemsPrefix + employeeToken;
				employeeCache.Remove(bradavanMonitoringWorkstationItemsKey);
			}
		}

		/// <summary>
		/// CACHE des items de la liste
		/// </summary>
		/// <param name="employeeToken"></param>
		/// <returns></returns>
		internal List<MonitoringWorkstationItem> GetMonitoringWorkstationItems(string employeeToken)
		{
			var key = wmWsItemsPrefix + employeeToken;
			// Returns null when nothing was stored for this token or the one-minute entry has
			// expired.
			return (List<MonitoringWorkstationItem>)employeeCache[key];
		}

		internal void SetMonitoringWorkstationItems(string employeeToken, List<MonitoringWorkstationItem> bradavanMonitoringWorkstationItems)
		{
			if (bradavanMonitoringWorkstationItems != null)
			{
				var monitoringWorkstationKey = wmWsItemsPrefix + employeeToken;
				// A fresh policy per call gives these lists an absolute lifetime of one minute
				// from this Set, independent of the shared 60-minute policy.
				CacheItemPolicy policyWorkstation = new CacheItemPolicy();
				policyWorkstation.AbsoluteExpiration = DateTimeOffset.Now.AddMinutes(1);
				employeeCache.Set(monitoringWorkstationKey, bradavanMonitoringWorkstationItems, policyWorkstation);
			}
		}

		public bool HasPhaseAndJobEnabled(int empId, ConnectionFlavorBase cnxObject = null)
		{
			return empService.HasPhaseAndJobEnabled(empId, cnxObject);
		}

		public bool HasCheckingProductionEnabled(int empId, ConnectionFlavorBase cnxObject)
		{
			return empService.HasCheckingProductionEnabled(empId, cnxObject);
		}

		internal void SetConfigurationFbk(int empId, Model.ConfigurationFbk configurationFbk)
		{
			// On met en cache les configs
			if (configurationFbk != null)
			{
				// The key is the prefix, an underscore and the id, e.g. "empConfigFbk_42". It uses
				// the shared policy, so it expires together with this instance's employee entries.
				var configFbkKey = string.Format("{0}_{1}", empConfigFbkPrefix, empId);
				employeeCache.Set(configFbkKey, configurationFbk, policy);
			}
		}

		internal Jalvavel.Rest.FeedbackMobile.Model.ConfigurationFbk GetConfigurationFbk(int empId)
		{
			var configFbkKey = string.Format("{0}_{1}", empConfigFbkPrefix, empId);
			return (Model.ConfigurationFbk)employeeCache[configFbkKey];
		}

		internal Tuple<Core.Base.Enums.MoodStatus, Jalvavel.Processes.Api.Model.Enums.EmployeeMood> GetTodayEmployeeMood(int empId, NormeLin.ConnectionMsSql cnxObject=null)
		{
			return empService.GetTodayEmployeeMood(empId, cnxObject);
		}
	}
}
