/*
 * Holds the data passed around a workstation monitor read. WorkstationMonitorReaderArgs carries
 * the company, workstation and employee ids plus the output language, and
 * WorkstationMonitorReaderResult wraps the list of MonitoringWorkstationItem produced. The two
 * event argument classes carry ids that are set once through their constructors and are read-only
 * afterwards.
 */
using System.Collections.Generic;
using Jalvavel.Processes.Base;
using NormeLin;
using Jalvavel.Logic;
using Jalvavel.Logic.Objects;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn;
using Jalvavel.Processes.Api.Model;

// Monitoring "Lignes" list & Functions.
namespace Jalvavel.Processes.Plm.Workstation
{
    #region BOUNDARIES
    #region args
    public class WorkstationMonitorReaderArgs
    {
        int _cpyId;
        public int CpyId { get => _cpyId; set => _cpyId = value; }

        int _wsId;
        public int WsId { get => _wsId; set => _wsId = value; }

        int _empId;
        public int EmpId { get => _empId; set => _empId = value; }

        /// <summary>
        /// Defaults to Langue.FRANCAIS, so a caller that never sets Language gets French output.
        /// </summary>
        Langue language = Langue.FRANCAIS;
        public Langue Language
        {
            get
            {
                return language;
            }
            set
            {
                language = value;
            }
        }
    }
    #endregion
    #region results
    /// <summary>
    /// MonitoringResults stays null until something assigns it, because no list is created here, so
    /// readers should check for null before iterating.
    /// </summary>
    public class WorkstationMonitorReaderResult
    {
        List<MonitoringWorkstationItem> monitoring;
        public List<MonitoringWorkstationItem> MonitoringResults { get => monitoring; set => monitoring = value; }
    }
    #endregion

    #region events
    /// <summary>
    /// CpyId has a private setter, so the company id is fixed at construction.
    /// </summary>
    public class CompanyLoadEventArgs
    {
        private int companyId;
        public int CpyId { get => companyId; private set => companyId = value; }
        public CompanyLoadEventArgs(int cpyId)
        {
            CpyId = cpyId;
        }
    }
    /// <summary>
    /// The constructor takes the employee id before the company id, and because both are int,
    /// swapped arguments still compile.
    /// </summary>
    public class WMWorkstationsLoadEventArgs
    {
        private int _empId;
        public int EmpId { get => _empId; private set => _empId = value; }
        private int _cpyId;
        public int CpyId { get => _cpyId; private set => _cpyId = value; }
        public WMWorkstationsLoadEventArgs(int empId, int cpyId)
        {
            EmpId = empId;
            CpyId = cpyId;
        }
    }
    #endregion
    #endregion
}
