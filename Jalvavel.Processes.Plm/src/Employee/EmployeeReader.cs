/*
 * Looks up employees from the supplied object, an id or a badge, and can enrich a single result
 * with companies, workstations and authorisations. It can instead only test whether an employee is
 * linked to a workstation. OnRun stores its parameter in _param before any helper runs, because
 * every helper reads the connection and options from it. A mapped list feeds OnRun, which decides
 * whether to keep one employee or the whole list. The enrichment queries run only on that single
 * employee. The result object is built only when the caller has not already set one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using NormeLin.Base.EmpCpy;
using NormeLin.Base.Employee;
using NormeLin.Plm.EmpWs;
using NormeLin.Plm.Ws;
using Jalvavel.Processes.Plm.Api.Service;
using Jalvavel.Processes.Plm.Ancillary;

namespace Jalvavel.Processes.Plm.Employee
{
    internal class EmployeeReader : ApplicationProcess<EmployeeReaderArgs, EmployeeReaderResult>
    {
        public override string Name
        {
            get { return "Employees reader"; }
        }

        public override string Text
        {
            get { return "Employees reader process"; }
        }

        /// <summary>
        /// Set by OnRun on each run and read by all helpers, so they must not be called before
        /// OnRun assigns it.
        /// </summary>
        private RunParam<EmployeeReaderArgs, EmployeeReaderResult> _param;


        public EmployeeReader()
        {
            TradStatus = false;
        }


        private void Initialisation()
        {
            NbProcessed = 0;
        }

        private List<Jalvavel.Processes.Api.Model.Employee> GetByBadge(string badge)
        {
            // One badge can match several rows; what comes back depends on Mappers and BadgeMode.
            return Mappers(Employee_Factory.GetByBadgeNumWithMood(badge, _param.Args.CnxObject));
        }

        private Jalvavel.Processes.Api.Model.Employee GetById(int id)
        {
            var employees = Mappers(Employee_Factory.GetById(id, _param.Args.CnxObject));
            // Because Mappers checks BadgeMode, an unknown id throws when BadgeMode is First and
            // otherwise yields null here.
            return employees != null && employees.Count > 0 ? employees.First() : null;
        }

        private List<Jalvavel.Processes.Api.Model.Employee> Mappers(Employee_Table rows)
        {
            // With BadgeMode First, no rows means a BusinessException; in other modes the caller
            // gets an empty list instead.
            if (rows == null || rows.Count == 0)
            {
                if (_param.Args.BadgeMode == EmployeeReaderBadgeMode.First)
                    throw new BusinessException(BusinessErrorMessage.Employee_is_Unknow);
            }

            var employees = new List<Jalvavel.Processes.Api.Model.Employee>();

            if (rows == null) return employees;

            foreach (Employee_Row row in rows)
            {
                if (row != null)
                {
                    var employee = Ancillary.Mappers.EmployeeRowToEmployee(row);
                    // Each mapped employee is stamped with the running application's version as
                    // text.
                    employee.PlmVersion = ValvoNia.Base.Variables.VersionApplication.ToString();

                    employees.Add(employee);

                    // Stops after the first non-null row only when a badge is set and the mode is
                    // First; for example, three rows for one badge give a one-item list.
                    if (!string.IsNullOrWhiteSpace(_param.Args.EmployeeBadge) && _param.Args.BadgeMode == EmployeeReaderBadgeMode.First)
                        break;
                }
            }

            return employees;
        }

        private List<Jalvavel.Processes.Api.Model.Company> GetCompany(int empId)
        {
            DbDataReader dr;

            List<Jalvavel.Processes.Api.Model.Company> results = null;

            // Only the FeedbackMobileService level uses the reader that also supplies CPY_OPE,
            // CPY_MARK1 and CPY_MARK2; other levels read only id and name.
            if (_param.Args.CompanyLoadingLevel == CompanyLoadingLevel.FeedbackMobileService)
                dr = EmpCpy_Factory.drCpyExtraInfosForEmployee(empId, _param.Args.CnxObject);
            else
                dr = EmpCpy_Factory.drIdNameCpyForEmployee(empId, _param.Args.CnxObject);

            try
            {
                while (dr.Read())
                {
                    // The list is created lazily, so an employee with no company rows gets null
                    // rather than an empty list.
                    if (results == null) results = new List<Jalvavel.Processes.Api.Model.Company>();

                    var employeeCompany = new Jalvavel.Processes.Api.Model.Company
                    {
                        Name = dr["CPY_NAM"].ToTrim(),
                        Id = dr["CPY_ID"].ToInt32(),
                        EmployeeId = empId
                    };

                    if (_param.Args.CompanyLoadingLevel == CompanyLoadingLevel.FeedbackMobileService)
                    {
                        employeeCompany.HasOperation = dr["CPY_OPE"].ToBoolean();
                        employeeCompany.Contract = dr["CPY_MARK2"].ToBoolean();
                        // The stored number is cast to ProdPriorityMode and stored as its name; a
                        // value with no defined member comes out as its digits.
                        employeeCompany.PriorityMode = ((ProdPriorityMode)dr["CPY_MARK1"].ToInt32()).ToString();
                    }

                    results.Add(employeeCompany);
                }
            }
            finally
            {
                // Closing in finally releases the reader even if a column conversion throws
                // mid-loop.
                if (dr != null) dr.Close();
            }

            return results;
        }

        private List<Jalvavel.Processes.Api.Model.Workstation> GetWorkstation(int empId)
        {
            List<Jalvavel.Processes.Api.Model.Workstation> result = null;

            // Results are limited to the company given in the arguments.
            EmpWs_Table table = EmpWs_Factory.GetByEmpIDWithWsInfo(empId, _param.Args.CpyId, _param.Args.CnxObject);

            // No rows leaves result null, so Workstations is set to null rather than an empty
            // list.
            if (table != null && table.Count > 0)
            {
                if (result == null) result = new List<Jalvavel.Processes.Api.Model.Workstation>();

                foreach (var row in table)
                    result.Add(new Jalvavel.Processes.Api.Model.Workstation { Name = row.WS_NAM.ToTrim(), Id = row.WS_ID.ToInt32() });
            }

            return result;
        }

        private bool TestEmpWsOk(int empId)
        {
            // True when the lookup for this employee, company and workstation returns a count
            // above zero.
            return Ws_Factory.GetByEmpIdAndCpyId(empId, _param.Args.CpyId, _param.Args.WsId, _param.Args.CnxObject) > 0;
        }

        /// <summary>
        /// Builds the workstation ids on which the employee may create feedback or operations. A
        /// link whose WS_ID equals a site id expands to every workstation of that site. Otherwise,
        /// if it equals a department id, it expands to that department's workstations. Failing
        /// both, the id itself is used. Alias ids are then added. Returns null for a null employee,
        /// for no site rows, or for no employee links.
        /// </summary>
        private Jalvavel.Processes.Api.Model.EmployeeAuthorisations LoadEmployeeAuthorisations(Jalvavel.Processes.Api.Model.Employee employee)
        {
            Jalvavel.Processes.Api.Model.EmployeeAuthorisations authorisations = null;


            if (employee != null)
            {
                //Créer la liste des postes associés aux sites et départements
                var dt = Ws_Factory.GetSiteDeptInfo(_param.Args.CpyId, true);
                var sites = new List<SiteDepWs>();
                // Without any site/department rows nothing is built, even if the employee has
                // workstation links.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow rows in dt.Rows)
                    {
                        sites.Add(new SiteDepWs
                        {
                            CpyId = rows["WS_CPY"].ToInt32(-1),
                            SiteId = rows["WS_FPR"].ToInt32(-1),
                            DeptId = rows["WS_DPT"].ToInt32(-1),
                            WsId = rows["WS_ID"].ToInt32(-1),
                        });
                    }

                    var emplosWsTable = EmpWs_Factory.GetByEmpId(employee.Id, _param.Args.CnxObject);

                    if (emplosWsTable != null && emplosWsTable.Count > 0)
                    {
                        authorisations = new Jalvavel.Processes.Api.Model.EmployeeAuthorisations();
                        foreach (EmpWs_Row empWsRow in emplosWsTable)
                        {
                            var wsId = empWsRow.WS_ID.ToInt32(-1);
                            // A flag counts only when its value is exactly 1.
                            var validOpe = empWsRow.EMW_OPE.ToInt32() == 1;
                            var validFbk = empWsRow.EMW_FBK.ToInt32() == 1;

                            //Le poste est en liens avec un ou des sites
                            if (sites.Any(l => l.SiteId == wsId))
                            {
                                foreach (var siteId in sites.Where(siteDept => siteDept.SiteId == wsId))
                                {
                                    if (validFbk) authorisations.CreateFeedbackOnWs.Add(siteId.WsId);
                                    if (validOpe) authorisations.CreateOperationOnWs.Add(siteId.WsId);
                                }

                                // Skipping here keeps a site match from also being tested as a
                                // department or added as a raw id.
                                continue;
                            }

                            //Le poste est en lien avec un ou des départements
                            if (sites.Any(l => l.DeptId == empWsRow.WS_ID.ToInt32(-1)))
                            {
                                foreach (var dept in sites.Where(siteDept => siteDept.DeptId == wsId))
                                {
                                    if (validFbk) authorisations.CreateFeedbackOnWs.Add(dept.WsId);
                                    if (validOpe) authorisations.CreateOperationOnWs.Add(dept.WsId);
                                }

                                continue;
                            }

                            //Le poste n'a pas de relation avec un site ou un département
                            if (validFbk) authorisations.CreateFeedbackOnWs.Add(wsId);
                            if (validOpe) authorisations.CreateOperationOnWs.Add(wsId);
                        }
                    }

                    if (authorisations != null)
                    {
                        // The company's workstation table is loaded only when there is at least
                        // one id to resolve aliases for.
                        if ((authorisations.CreateFeedbackOnWs.Count > 0) || (authorisations.CreateOperationOnWs.Count > 0))
                        {
                            var all_WsInCpy = Ws_Factory.GetByCpyId(_param.Args.CpyId, false, false);

                            // Iterates a copy so alias ids added inside the loop are not
                            // revisited, and the collection is not changed during its own
                            // enumeration. For example, workstation 30 with WS_ALIAS 5 adds 5. An
                            // alias of zero or less is ignored.
                            foreach (var wsId in authorisations.CreateFeedbackOnWs.ToList())
                            {
                                var ws = all_WsInCpy.FindById(wsId);
                                if (ws != null && ws.WS_ALIAS.ToInt32() > 0)
                                    authorisations.CreateFeedbackOnWs.Add(ws.WS_ALIAS.ToInt32());
                            }

                            // Same alias expansion as above, applied to operation rights.
                            foreach (var wsId in authorisations.CreateOperationOnWs.ToList())
                            {
                                var ws = all_WsInCpy.FindById(wsId);
                                if (ws != null && ws.WS_ALIAS.ToInt32() > 0)
                                    authorisations.CreateOperationOnWs.Add(ws.WS_ALIAS.ToInt32());
                            }
                        }
                    }
                }
            }

            return authorisations;
        }

        protected override void OnRun(RunParam<EmployeeReaderArgs, EmployeeReaderResult> param)
        {
            Jalvavel.Processes.Api.Model.Employee employee = null;
            List<Jalvavel.Processes.Api.Model.Employee> employees = null;

            // A null Args fails before _param is replaced or any start event is raised.
            if (param.Args == null) throw new ArgumentNullException(@"args");

            _param = param;

            OnLog(LogEventType.DevDebugMessage, Text + @" Start.", "");
            OnStarted(Traduction.TradWord("Started"));

            try
            {
                Initialisation();

                employee = param.Args.Employee;

                // The test path sets only TestWorkstationResult and loads no employee, so
                // Employees stays unset.
                if (param.Args.TestWorkstations)
                {
                    param.Result = new EmployeeReaderResult {TestWorkstationResult = TestEmpWsOk(param.Args.EmployeeId)};
                }
                else
                {
                    // A supplied employee skips the lookup but still gets the optional enrichment
                    // below.
                    if (employee == null)
                    {
                        // A positive id takes precedence over the badge.
                        if (param.Args.EmployeeId > 0)
                        {
                            employee = GetById(param.Args.EmployeeId);
                        }
                        else if (!string.IsNullOrWhiteSpace(param.Args.EmployeeBadge))
                        {
                            employees = GetByBadge(param.Args.EmployeeBadge);

                            // In First mode the list collapses to one employee so it can be
                            // enriched; other modes return the whole list unenriched.
                            if (param.Args.BadgeMode == EmployeeReaderBadgeMode.First)
                            {
                                if (employees != null && employees.Count > 0)
                                {
                                    // ReSharper disable once PossibleNullReferenceException
                                    employee = employees.First();
                                    // Clearing the list makes the result below be built from the
                                    // single employee.
                                    employees = null;
                                }
                            }
                        }
                    }

                    if (employee != null)
                    {
                        if (param.Args.LoadCompanies) employee.Companies = GetCompany(employee.Id);
                        if (param.Args.LoadWorkstations) employee.Workstations = GetWorkstation(employee.Id);
                        if (param.Args.LoadAuthorisations) employee.Authorisations = LoadEmployeeAuthorisations(employee);
                    }

                    if (employee != null || employees != null)
                    {
                        // A result already set by the caller is left untouched, and Employees is
                        // not filled into it.
                        if (param.Result == null)
                        {
                            param.Result = new EmployeeReaderResult();

                            // For example, a badge in a non-First mode matching two rows returns
                            // both; an id lookup returns a one-item list.
                            if (employees != null)
                                param.Result.Employees = employees;
                            else
                                param.Result.Employees = new List<Jalvavel.Processes.Api.Model.Employee> { employee };
                        }
                    }
                }

                OnLog(LogEventType.DevDebugMessage, Text + @" Ended.", "");
                // Completion is signalled on the test path as well as the lookup path.
                OnCompleted(Traduction.TradWord("Completed"));
            }
            catch (Exception e)
            {
                // The error is logged and the abort signalled, then rethrown with its original
                // stack.
                OnLog(e, @"PLM Provider " + Text + "Error raised.");
                OnAborted(e);
                throw;
            }
        }
    }
}
