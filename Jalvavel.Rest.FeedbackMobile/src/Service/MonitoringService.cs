using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Rest.FeedbackMobile.Repository;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Rest.FeedbackMobile.Service
{
    /// <summary>
    /// Thin service over MonitoringRepository; each call passes straight through, apart from the
    /// name sort on workstation lists.
    /// </summary>
    public class MonitoringService
    {
        MonitoringRepository monitoringRepository;

        /// <summary>
        /// The token is handed unchanged to the repository; null is allowed and is the default.
        /// </summary>
        public MonitoringService(string token = null)
        {
            // LocalSettings is shared static state and is created only when absent, so an existing
            // instance is never replaced.
            if (Variables.LocalSettings == null) { Variables.LocalSettings = new LocalSettings(); }
            monitoringRepository = new MonitoringRepository(token);
        }

        /// <summary>
        /// Méthode permettant de retourner les entreprises auxquelles un employé appartient
        /// </summary>
        /// <param name="empId"></param>
        /// <returns></returns>
        public List<Company> GetCompaniesByEmployeeId(int empId)
        {
            return monitoringRepository.GetCompaniesByEmployeeId(empId);
        }

        /// <summary>
        /// Méthode permettant de retourner la liste des postes de suivi auquel un employé a accès pour une entreprise donnée
        /// </summary>
        /// <param name="empId"></param>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public List<MonitoringWorkstationItem> GetMonitoringWorkstations(int empId, int cpyId)
        {
            var bradavanMonitoringWorkstation = monitoringRepository.GetMonitoringWorkstationsByEmployeeIdCompanyId(empId, cpyId);
            // The sort runs only on a non-empty list, so a null result reaches the caller as null
            // and an empty list as empty. OrderBy is stable, so workstations with equal names keep
            // the repository's order.
            if (bradavanMonitoringWorkstation != null && bradavanMonitoringWorkstation.Count > 0) { bradavanMonitoringWorkstation = bradavanMonitoringWorkstation.OrderBy(item => item.Name).ToList(); }
            return bradavanMonitoringWorkstation;
        }

        /// <summary>
        /// Méthode permettant de retourner les information sur un poste de suivie
        /// </summary>
        /// <param name="empId"></param>
        /// <param name="cpyId"></param>
        /// <param name="wsId"></param>
        /// <param name="language"></param>
        /// <returns></returns>
        public MonitoringWorkstationItem GetMonitoringWorkstation(int empId, int cpyId, int wsId, Langue language = Langue.FRANCAIS)
        {
            // The language defaults to FR_FR when the caller leaves it out.
            return monitoringRepository.GetMonitoringWorkstationItemByWsId(empId, cpyId, wsId, language);
        }
    }
}
