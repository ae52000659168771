using System;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Processes.Plm.Api.Service
{
    /// <summary>
    /// The other version's selectable list with workstation-type filters, called with named arguments by
    /// WorkstationMonitorReader's LoadWorkstationsByCompanyIdEmpId (itself never called). Its parameter
    /// types are those of WorkstationService's own list, so it stands beside the class as an extension.
    /// Written (Missing): this tree's WorkstationReader takes no enabled/monitoring/conception/qualification
    /// filter and nothing shows which workstations each flag keeps, so it throws.
    /// </summary>
    public static class WorkstationServiceFilters
    {
        public static WorkstationList GetSelectableWorkstationList(this WorkstationService service, int empId, int cpyId, bool includesNoEnableWorkstations, bool onlyMonitoringWsType, bool onlyConceptionWsType, bool onlyQualificationWsType)
        {
            throw new NotSupportedException("GetSelectableWorkstationList: workstation-type filters are not available in this version");
        }
    }
}
