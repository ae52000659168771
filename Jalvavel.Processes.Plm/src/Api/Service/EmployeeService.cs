using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using Jalvavel.Processes.Api.Model.Enums;
using Jalvavel.Processes.Plm.Employee;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Processes.Plm.Api.Service
{
    using Employee = Jalvavel.Processes.Api.Model.Employee;
    using MoodStatus = ValvoNia.Base.Enums.MoodStatus;
    using Data = NormeLin;

    /// <summary>
    /// Every lookup opens its own EmployeeReader and disposes it before returning; what gets loaded
    /// or tested is chosen only by which flags are set on EmployeeReaderArgs.
    /// </summary>
    public class EmployeeService
    {
        /// <summary>
        /// Load the <see cref="Company"/> of <see cref="Employee"/>.
        /// </summary>
        /// <param name="employee"><see cref="Employee"/>.</param>
        /// <param name="loadingLevel"><see cref="CompanyLoadingLevel"/>.</param>
        internal void LoadEmployeeCompanies(Employee employee, CompanyLoadingLevel loadingLevel)
        {
            if (employee == null)
            {
                throw new ArgumentNullException(nameof(employee));
            }

            // An employee that has no positive id cannot be loaded, so it is rejected before any
            // reader is opened.
            if (employee.Id <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(employee.Id));
            }

            using (var empReader = new EmployeeReader())
            {
                var empReaderArgs = new EmployeeReaderArgs
                {
                    Employee = employee,
                    LoadCompanies = true,
                    CompanyLoadingLevel = loadingLevel
                };
                // The result of Run is discarded: this call is made only for its effect on the
                // passed employee, which the reader fills in.
                empReader.Run(empReaderArgs);
            }
        }

        /// <summary>
        /// Get emp by badge number.
        /// </summary>
        /// <param name="badgeNumber">Badge number.</param>
        /// <returns><see cref="Employee"/>.</returns>
        public Employee GetEmployeeByBadge(string badgeNumber)
        {
            // Whitespace-only badges are rejected too, reported as a null argument.
            if (string.IsNullOrWhiteSpace(badgeNumber))
            {
                throw new ArgumentNullException(nameof(badgeNumber));
            }

            Employee emp = null;
            using (var empReader = new EmployeeReader())
            {
                var empReaderArgs = new EmployeeReaderArgs { EmployeeBadge = badgeNumber };
                    
                // Without BadgeMode set, only the first match is kept; GetFirst may give null when
                // no employee has this badge.
                emp = empReader.Run(empReaderArgs).GetFirst();
            }

            return emp;
        }

        public List<Employee> GetEmployeesByBadge(string badgeNumber)
        {
            if (string.IsNullOrWhiteSpace(badgeNumber))
            {
                throw new ArgumentNullException(nameof(badgeNumber));
            }

            List<Employee> emps = null;
            using (var empReader = new EmployeeReader())
            {
                var empReaderArgs = new EmployeeReaderArgs
                {
                    BadgeMode = EmployeeReaderBadgeMode.All,
                    EmployeeBadge = badgeNumber
                };

                // The reader's list is returned as is, with no copy and no null check.
                emps = empReader.Run(empReaderArgs).Employees;
            }

            return emps;
        }

        /// <summary>
        /// Get emp by id.
        /// </summary>
        /// <param name="empId">Emp id.</param>
        /// <returns><see cref="Employee"/>.</returns>
        public Employee GetEmployeeById(int empId)
        {
            // Ids must be positive; zero and negatives throw before any reader is opened.
            if (empId <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(empId));
            }

            Employee emp = null;
            using (var empReader = new EmployeeReader())
            {
                var empReaderArgs = new EmployeeReaderArgs
                {
                    EmployeeId = empId
                };
                // May be null when no employee has this id.
                emp = empReader.Run(empReaderArgs).GetFirst();
            }

            return emp;
        }

        /// <summary>
        /// Load <see cref="Workstation"/> list of <see cref="Employee"/>.
        /// </summary>
        /// <param name="employee"><see cref="Employee"/>.</param>
        /// <param name="cpyId">cpy id the load.</param>
        public void LoadEmployeeWorkstations(Employee employee, int cpyId = -1)
        {
            if (employee == null)
            {
                throw new ArgumentNullException(nameof(employee));
            }

            if (employee.Id <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(employee.Id));
            }

            using (var empReader = new EmployeeReader())
            {
                var empReaderArgs = new EmployeeReaderArgs
                {
                    Employee = employee,
                    LoadWorkstations = true,
                    CpyId = cpyId
                };
                empReader.Run(empReaderArgs);
            }
        }

        /// <summary>
        /// Has workstation.
        /// </summary>
        /// <param name="empId">Emp id.</param>
        /// <param name="cpyId">Cpy id.</param>
        /// <returns>True if the employee has workstations; otherwise false.</returns>
        public bool HasWorkstations(int empId, int cpyId = -1)
        {
            if (empId <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(empId));
            }
            var result = false;
            using (var empReader = new EmployeeReader())
            {
                var empReaderArgs = new EmployeeReaderArgs
                {
                    EmployeeId = empId,
                    CpyId = cpyId,
                    TestWorkstations = true
                };

                // TestWorkstations makes the reader fill TestWorkstationResult instead of loading
                // lists.
                result = empReader.Run(empReaderArgs).TestWorkstationResult;
            }

            return result;
        }

        /// <summary>
        /// Has workstation.
        /// </summary>
        /// <param name="empId">Emp id.</param>
        /// <param name="wsId">Ws id.</param>
        /// <returns>True if the employee has the workstation; otherwise false.</returns>
        public bool HasWorkstation(int empId, int wsId)
        {
            // Only empId is checked; wsId is passed through as given, including zero or negative
            // values.
            if (empId <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(empId));
            }
            var result = false;
            using (var empReader = new EmployeeReader())
            {
                var empReaderArgs = new EmployeeReaderArgs
                {
                    EmployeeId = empId,
                    TestWorkstations = true,
                    WsId = wsId
                };

                result = empReader.Run(empReaderArgs).TestWorkstationResult;
            }

            return result;
        }

        /// <summary>
        /// Load <see cref="Authorisation"/> list of <see cref="Employee"/>.
        /// </summary>
        /// <param name="employee"><see cref="Employee"/>.</param>
        /// <param name="cpyId">cpy id the load.</param>
        public void LoadEmployeeAuthorisations(Employee employee, int cpyId)
        {
            if (employee == null)
            {
                throw new ArgumentNullException(nameof(employee));
            }

            if (employee.Id <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(employee.Id));
            }

            using (var empReader = new EmployeeReader())
            {
                var empReaderArgs = new EmployeeReaderArgs
                {
                    Employee = employee,
                    LoadAuthorisations = true,
                    CpyId = cpyId
                };
                
                empReader.Run(empReaderArgs);
            }
        }

        /// <summary>
        /// Load the <see cref="Company"/>.
        /// </summary>
        /// <param name="employee"><see cref="Employee"/>.</param>
        public void LoadEmployeeCompanies(Employee employee)
        {
            // Public overload that always uses the Minimal company loading level; the level-taking
            // overload is internal.
            LoadEmployeeCompanies(employee, CompanyLoadingLevel.Minimal);
        }

        /// <summary>
        /// Determines if employee has phase and job enabled.
        /// </summary>
        /// <param name="empId">Id of the employee.</param>
        /// <param name="cnxObject">Connection</param>
        /// <returns><value>True</value> if  phase and job was done enabled; <value>false</value> otherwise.</returns>
        public bool HasPhaseAndJobEnabled(int empId, ConnectionFlavorBase cnxObject = null)
        {
            // No id check is done here; empId and a null connection are handed straight to the
            // factory.
            return Data.Base.EmpCpy.EmpCpy_Factory.HasPhaseAndJobEnabled(empId, cnxObject);
        }

        /// <summary>
        /// Determines if employee has checking production enabled.
        /// </summary>
        /// <param name="empId">Id of the employee.</param>
        /// <param name="cnxObject">Connection</param>
        /// <returns><value>True</value> if checking production is enabled; <value>false</value> otherwise.</returns>
        public bool HasCheckingProductionEnabled(int empId, ConnectionFlavorBase cnxObject = null)
        {
            return Data.Plm.EmpWs.EmpWs_Factory.HasCheckingProductionEnabled(empId, cnxObject);
        }

        /// <summary>
        /// Get employee mood of the day.
        /// </summary>
        /// <param name="empId">Id of the employee.</param>
        /// <param name="cnxObject">Connection</param>
        /// <returns>Current mood.</returns>
        internal Tuple<MoodStatus, EmployeeMood> GetTodayEmployeeMood(int empId, ConnectionFlavorBase cnxObject = null)
        {
            // Defaults returned when no row exists for today: Presence status with an Undefined
            // mood, so the result is never null.
            var moodStatus = MoodStatus.Presence;
            var mood = EmployeeMood.Undefined;

            var dt = Data.Base.EmployeeMood.EmployeeMood_Factory.GetTodayEmployeeMood(empId, cnxObject);
            
            // A null table and an empty table are treated alike, both yield the defaults above.
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first row is read; a missing or unconvertible column value falls back
                // to Undefined, so callers cannot tell "no mood saved" from "unreadable mood".
                mood = dt.Rows[0]["EmpotMood"].ToEnumType(EmployeeMood.Undefined);
                // Status falls back to Presence on its own, independently of the mood column, so a
                // row can give a read mood with a default status or the reverse.
                moodStatus = dt.Rows[0]["EmpotMoodStatus"].ToEnumType(MoodStatus.Presence);
            }

            return Tuple.Create(moodStatus, mood);
        }

        /// <summary>
        /// Set employee mood of the day.
        /// </summary>
        /// <param name="empId">Id of the employee.</param>
        /// <param name="mood">The mood to save.</param>
        /// <param name="cnxObject">Connection</param>
        /// <returns>True if save successfully; otherwise false.</returns>
        internal bool SetTodayEmployeeMood(int empId, int mood, ConnectionFlavorBase cnxObject = null)
        {
            // The mood is taken as a plain int and saved with no check that it is a defined
            // EmployeeMood value.
            return Data.Base.EmployeeMood.EmployeeMood_Factory.SaveTodayEmployeeMood(empId, mood, cnxObject);
        }
    }
}
