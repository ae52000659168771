/*
 * Builds the time-tracking views of production work for the mobile feedback service, using the
 * repository's employee session and SQL connection. GetEmployeeJobsDetails merges the employee's
 * active production jobs with state-2 jobs of other employees on the same workstations. It loads
 * each job's detail, production and guid rows, then queries manual feedback views per company,
 * workstation and process id and turns the combined result into running jobs. Not-validated
 * operations with a start date are then appended as extra runs. GetPartialProductionJobs lists
 * unfinished, partially produced jobs for the company that owns a process id, with their employees
 * and summed durations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Employee;
using NormeLin.Base.Operation;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Production;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking;
using Jalvavel.Processes.Api.Model;
using ObjExt = ValvoNia.Base.Extensions.ObjectExtensions;
using AssemblyTrackingInfo = Jalvavel.Rest.FeedbackMobile.Model.Feedback.AssemblyTrackingInfo;

namespace Jalvavel.Rest.FeedbackMobile.Repository;

public partial class TimeTrackingRepository : BaseRepository
{
    /// <summary>
    /// Without a session or session employee this returns an empty TimeTrackingJobs whose
    /// RunningJobs is never set. Queries use empId, while operation runs attach the session
    /// employee.
    /// </summary>
    public TimeTrackingJobs GetEmployeeJobsDetails(int empId)
    {
        var timeTrackingJobs = new TimeTrackingJobs();
        if (empSession is not null)
        {
            if (empSession.Employee is not null)
            {
                var employee = empSession.Employee;
                timeTrackingJobs.RunningJobs = new List<TimeTrackingRunningJob>();
                // The other employees' jobs are appended to this same collection, so every later
                // loop treats them like the employee's own jobs.
                var jobs = CheckingProductionJob_Factory.GetActivesForEmpId(empId, sqlConnection);
                var workstations = GetWorkstations(empId, -1, true);
                if (workstations != null && workstations.Count > 0)
                {
                    var employeesIds = Employee_Factory.GetByWsIds(workstations.Select(wks => wks.Id).ToHashSet());
                    if (employeesIds != null && employeesIds.Count > 0)
                    {
                        var otherEmpJobs = CheckingProductionJob_Factory.GetActivesForEmpIds(employeesIds, sqlConnection);
                        if (otherEmpJobs != null)
                        {
                            foreach (var job in otherEmpJobs)
                            {
                                // Only other employees' jobs with CHJ_ACT equal to 2 are added.
                                // Excluding empId keeps the employee's own jobs, already loaded
                                // above, from being added twice.
                                if (empId != ObjExt.ToInt32(job.EMP_ID) &&
                                    ObjExt.ToInt32(job.CHJ_ACT) == 2)
                                {
                                    jobs.Add(job);
                                }
                            }
                        }
                    }
                }

                // pcsIdTuples holds each (company, workstation, process) combination once, so each
                // is queried once below. pcsIds gets one process id per job. assemblyTrackingInfos
                // gathers traceability pairs across all jobs.
                var pcsIdTuples = new HashSet<(int, int, int)>();
                var pcsIds = new HashSet<int>();
                var assemblyTrackingInfos = new HashSet<AssemblyTrackingInfo>();
                foreach (var job in jobs)
                {
                    var checkingProductionDetails = CheckingProductionDetail_Factory.GetByJobId(
                        ObjExt.ToInt32(job.CHJ_ID), sqlConnection);
                    var chp = CheckingProduction_Factory.GetByJobId(ObjExt.ToInt32(job.CHJ_ID), sqlConnection);
                    var chpg = CheckingProductionGuid_Factory.GetByJobId(ObjExt.ToInt32(job.CHJ_ID), sqlConnection);
                    // Attaching the loaded tables to the job lets GetTimeTrackingRunningJobs read
                    // them later through the jobs collection.
                    job.SetCheckingProductionDetailTable(checkingProductionDetails, false);
                    job.CheckingProductionGuidTable = chpg;
                    job.CheckingProductionTable = chp;

                    var chps = CheckingProduction_Factory.GetByJobId(ObjExt.ToInt32(job.CHJ_ID), sqlConnection);
                    // Each info row of every checking production becomes a (CPI_TRA, CPI_SUPPLIER)
                    // pair in the shared traceability set.
                    foreach (var checkingProduction in chps)
                    {
                        var checkingProInfos =
                            CheckingProductionInfos_Factory.GetByCheckingProductionId(
                                ObjExt.ToInt32(checkingProduction.CHP_ID), sqlConnection);
                        foreach (var checkingProdInfo in checkingProInfos)
                        {
                            assemblyTrackingInfos.Add(new AssemblyTrackingInfo(
                                checkingProdInfo.CPI_TRA.ToString(),
                                checkingProdInfo.CPI_SUPPLIER.ToString()
                            ));
                        }
                    }

                    foreach (var detail in checkingProductionDetails)
                    {
                        // The company id comes from the first workstation for every tuple, so all
                        // tuples share one company.
                        var cpyId = ObjExt.ToInt32(workstations.First().CompanyId);
                        var wsId = ObjExt.ToInt32(job.WS_ID);
                        var pcsId = ObjExt.ToInt32(detail.PCS_ID);
                        pcsIdTuples.Add((cpyId, wsId, pcsId));
                    }

                    // Only the first detail's PCS_ID goes into pcsIds. A job with details for
                    // processes 10 and 11 adds two tuples but only 10 to pcsIds.
                    var chd = checkingProductionDetails.FirstOrDefault();
                    pcsIds.Add(ObjExt.ToInt32(chd.PCS_ID));
                }

                if (pcsIdTuples.Any())
                {
                    // vf starts as an empty view table. Each per-tuple query result is appended to
                    // it, giving one combined table for all tuples.
                    var vf = View_Feedback_Man_Factory.GetForFeedbackManualEmpty(false, true, true, false,
                        default(PreparationDegree), default(ProdPriorityMode), false, false);
                    foreach (var pcsIdTuple in pcsIdTuples)
                    {
                        // Each query is limited to the single process id of its tuple.
                        var currentEmpPcs = new HashSet<int>
                        {
                            pcsIdTuple.Item3
                        };
                        var currentPcs = View_Feedback_Man_Factory.GetForFormFeedbackManual(
                            pcsIdTuple.Item1, pcsIdTuple.Item2, empId, ProductionEntityType.All, false, currentEmpPcs,
                            true, sqlConnection, -1, true, false, false, default(PreparationDegree),
                            default(ProdPriorityMode), false, true);
                        vf.AddRowFromTable(currentPcs);
                    }

                    var employees = Employee_Factory.GetAll(sqlConnection);
                    // Running jobs are built only when the combined view returned rows. The full
                    // employee table is passed for lookups.
                    if (vf.HasData())
                    {
                        var jobsDetails = GetTimeTrackingRunningJobs(empId, pcsIds, employees, jobs, vf, true, true);
                        timeTrackingJobs.RunningJobs.AddRange(jobsDetails);
                    }

                    // Every running job gets its own copy of the whole traceability set, not only
                    // the pairs from its own job.
                    foreach (var runningJob in timeTrackingJobs.RunningJobs)
                    {
                        runningJob.TraceabilityInfosList = new List<AssemblyTrackingInfo>(assemblyTrackingInfos);
                    }
                }

                // Not-validated operations become extra running jobs. Only those with a real start
                // date, neither DBNull nor DateTime.MinValue, are kept.
                var operations = Operation_Factory.GetNotValidatedForEmployee(empId, sqlConnection);
                var addRuns = new List<TimeTrackingRunningJob>();
                foreach (var add in operations)
                {
                    if (add.OPE_DAT_STA != DBNull.Value && add.OPE_DAT_STA.ToDateTime() != DateTime.MinValue)
                    {
                        // Each operation run has one detail whose three values match the three
                        // label keys by position. It is marked with Start status and PdeTyp 4.
                        var addRun = new TimeTrackingRunningJob
                        {
                            OpId = ObjExt.ToInt32(add.OPE_ID),
                            JobDetails =
                            {
                                new TimeTrackingJobDetail
                                {
                                    JobDetailValues =
                                    {
                                        add.OTY_NAM.ToString(),
                                        add.OTY_DES.ToString(),
                                        add.OPE_DAT_STA.ToString()
                                    },
                                    JobDetailLabels =
                                    {
                                        "TimeTracking.Details.JobTitle",
                                        "TimeTracking.Details.JobDescription",
                                        "TimeTracking.Details.StartDate"
                                    },
                                },
                            },
                            Workstation = GetWorkstation(empId, -1, ObjExt.ToInt32(add.WS_ID)),
                            Employees =
                            {
                                employee
                            },
                            TimeTrackingStatus = TimeTrackingProcessingInfo.TrackingStatus.Start.ToString(),
                            PdeTyp = 4
                        };
                        addRuns.Add(addRun);
                    }
                }

                // Operation runs are appended after the production runs. RunningJobs was created
                // earlier, so AddRange always has a list.
                timeTrackingJobs.RunningJobs.AddRange(addRuns);
            }
        }

        return timeTrackingJobs;
    }

    /// <summary>
    /// The process id only selects the company, and the company's GestionGuid selects the jobs.
    /// Jobs are kept when at least one checking production has a null or DBNull CHP_DAT_FIN, and
    /// they are not filtered further by pcsId.
    /// </summary>
    public PartialProductionJobs GetPartialProductionJobs(int pcsId)
    {
        var partialProductionJobs = new PartialProductionJobs();
        // Job numbers start at 1 and follow the enumeration order of the filtered jobs.
        var jobNumber = 1;
        var cpyId = Processing_Factory.GetCpyIdForPcsId(pcsId);
        partialProductionJobs.PcsId = pcsId;
        var partialProductionJobDetails = new List<PartialProductionJobDetail>();
        var employeesTbl = Employee_Factory.GetAll();
        var companyParams = GetCompanyParameters(cpyId);
        var checkingProductionJobs =
            CheckingProductionJob_Factory.GetPartiallyProducedNotTerminated(companyParams.GestionGuid)
                .Where(cpj => cpj.CheckingProductionTable.Any(cp => cp.CHP_DAT_FIN.IsNullOrDbNull()));
        foreach (var checkingProductionJob in checkingProductionJobs)
        {
            var partialDetail = new PartialProductionJobDetail
            {
                Quantity = 0,
                Duration = 0.0,
                Employees = new List<Employee>()
            };
            foreach (var checkingProduction in checkingProductionJob.CheckingProductionTable)
            {
                var employee = Mappers.EmployeeRowToEmployee(
                    employeesTbl.First(emp => emp.EMP_ID.ToInt32() == checkingProduction.EMP_ID.ToInt32()));
                // Employees are matched by Id, so an employee with several checking productions on
                // one job is listed once.
                if (!partialDetail.Employees.Any(emp => emp.Id == employee.Id))
                {
                    partialDetail.Employees.Add(employee);
                }

                // JobId, JobNumber and Quantity are overwritten on each pass with the same
                // job-level values. Quantity is the CHD_QTY of the job's first detail row.
                partialDetail.JobId = ObjExt.ToInt32(checkingProduction.CHJ_ID);
                partialDetail.JobNumber = jobNumber;
                partialDetail.Quantity = ObjExt.ToInt32(
                    CheckingProductionDetail_Factory.GetByJobId(ObjExt.ToInt32(checkingProductionJob.CHJ_ID))
                        .GetFirst()
                        .CHD_QTY);
                // Duration adds the seconds of each checking production. A run from 08:00 to 08:30
                // adds 1800.
                partialDetail.Duration +=
                    (ObjExt.ToDateTime(checkingProduction.CHP_DAT_FIN) -
                     ObjExt.ToDateTime(checkingProduction.CHP_DAT_DEB)).TotalSeconds;
            }

            // Guid ids come from the first guid row only. When the table is null or empty, they
            // keep their defaults.
            if (checkingProductionJob.CheckingProductionGuidTable != null)
            {
                if (checkingProductionJob.CheckingProductionGuidTable.Any())
                {
                    var checkingProdGuid = checkingProductionJob.CheckingProductionGuidTable.First();
                    partialDetail.KeyriId = ObjExt.ToInt32(checkingProdGuid.KEYRI_ID);
                    partialDetail.KeydiId = ObjExt.ToInt32(checkingProdGuid.KEYDI_ID);
                    partialDetail.PreAssiId = ObjExt.ToInt32(checkingProdGuid.PREASSI_ID);
                }
            }

            partialProductionJobDetails.Add(partialDetail);
            // The counter advances once per job, giving 1, 2, 3 and so on in output order.
            jobNumber++;
        }

        partialProductionJobs.JobDetails = partialProductionJobDetails;

        return partialProductionJobs;
    }
}
