/*
 * Serves a feedback mobile client with a company's configuration, lists of operation types and
 * operations, reference tables (projects, phases, jobs, storages, locations, companies,
 * workstations) and manual feedback data for workstations and GUID parts. Most read methods follow
 * one path: a factory call on the shared sqlConnection, a pass through a checking helper, then a
 * mapper that turns the rows into model lists. The repository's empSession is shared state.
 * GetCompanyConfiguration reads the session employee's companies, and
 * GetWorkstationsByEmployeeIdCompanyId replaces the employee's workstation list.
 */
using ValvoNia.Base.Collections;
using static ValvoNia.Base.ConfigurationParams;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Company;
using NormeLin.Base.Employee;
using NormeLin.Base.Location;
using NormeLin.Base.OperationType;
using NormeLin.Base.Param;
using NormeLin.Base.Project;
using NormeLin.Base.Storage;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Job;
using NormeLin.Plm.Phase;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Api.Service;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Resources;
using System.Security.Policy;
using System.Web.Http;
using OperationType = Jalvavel.Processes.Api.Model.OperationType;
using Project = Jalvavel.Rest.FeedbackMobile.Model.Project;
using Param = ValvoNia.Base.Param;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Part = Jalvavel.Rest.FeedbackMobile.Model.Feedback.Part;
using GuidPart = Jalvavel.Rest.FeedbackMobile.Model.Feedback.GuidPart;
using System.Data.Common;
using System.IO.Ports;
using System.Runtime.Remoting.Messaging;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class FeedbackMobileRepository : BaseRepository
    {
        /// <summary>
        /// Builds the configuration from one of two sources. If cpyId is positive and belongs to
        /// one of the session employee's companies, the values come from that company's Parameters
        /// object. Otherwise the company is looked up with GetCompany and the values come from the
        /// static Param. For example, cpyId 0 takes the second branch, and if no company row exists
        /// only Contract and DocumentManagement get set.
        /// </summary>
        public ConfigurationFbk GetCompanyConfiguration(int cpyId)
        {

            ConfigurationFbk configuration = null;

            // Company selection and parameter loading run before Param is refreshed and read, so
            // the Param values copied below come after these calls.
            SetCurrentCompany(cpyId);
            LoadCompanyParameters(cpyId);

            // on rafraichit les paramètres
            Param_Factory.InitParamCompany(sqlConnection);

            configuration = new ConfigurationFbk();

            // Any guarantees that the First call below finds a match. If the company has no
            // parameters, the branch leaves the company fields unset.
            if (cpyId > 0 && empSession.Employee.Companies.Any(c => c.Id == cpyId))
            {
                var company = empSession.Employee.Companies.First(x => x.Id == cpyId);
                if (company != null && company.HasParameters())
                {
                    configuration.CompanyId = cpyId;
                    configuration.EmployeeAttendanceAnalysis = company.Parameters.EmployeeAttendanceAnalysis;
                    // The company's priority mode is converted to a string here, while the other
                    // branch copies the PriorityMode of the Company returned by GetCompany.
                    configuration.PriorityMode = company.Parameters.ProdPriorityMode.ToString();
                    configuration.PreparationDegreeManagement = company.Parameters.PreparationDegreeManagement;
                    configuration.OperationsBasedOnAttendance = company.Parameters.OperationsAccordingPresence;
                    configuration.PhaseAndJobManagement = company.Parameters.bPhase;
                }
            }
            else
            {
                // Reached both for non-positive ids and for positive ids that are not among the
                // employee's companies.
                var leCompany = GetCompany(cpyId);
                if (leCompany != null)
                {
                    configuration.CompanyId = leCompany.Id;
                    configuration.PriorityMode = leCompany.PriorityMode;
                    configuration.PhaseAndJobManagement = Param.bPhase;
                    configuration.EmployeeAttendanceAnalysis = Param.EmployeeAttendanceAnalysis;
                    configuration.OperationsBasedOnAttendance = Param.OperationsAccordingPresence;
                    configuration.PreparationDegreeManagement = Param.PreparationDegreeManagement;
                }
            }

            // These two values are taken from Param in every case, even when no company was found.
            configuration.Contract = Param.Contract;
            configuration.DocumentManagement = Param.ElectronicDocumentManagement;

            // Fetching the configuration has a side effect: when attendance analysis is on, the
            // session employee is checked in through a repository built from the session token.
            if (configuration.EmployeeAttendanceAnalysis)
            {
                var repo = new CheckinRepository(empSession.EmployeeToken);
                repo.CheckInEmployee(empSession.Employee.Id);
            }

            // The finished configuration is stored under the employee id. This runs even when both
            // branches left the company fields unset.
            EmployeeServiceCached servcied = new EmployeeServiceCached();
            servcied.SetConfigurationFbk(empSession.Employee.Id, configuration);

            return configuration;
        }

        #region OPERATIONS

        public List<Jalvavel.Processes.Api.Model.OperationType> GetAllOperationTypes()
        {
            var operationTypes = new OperationTypeService().GetAllActive();
            // The list goes through CheckData before it is returned, as in the other operation
            // getters.
            operationTypes.CheckData();
            return operationTypes;
        }

        public List<Operation> GetAllOperationsWithTracking(int empId, int wsId)
        {
            var operations = new OperationService().GetOperationListToInput(wsId, empId: empId);
            operations.CheckData();
            return operations;
        }

        public List<Operation> GetTodayOperationDetails(int empId, int wsId)
        {
            var operations = new OperationService().GetTodayOperationDetails(empId, wsId);
            operations.CheckData();
            return operations;
        }

        /// <summary>
        /// The properties are checked before anything is saved. The single operation is wrapped in
        /// a list and saved with its own start and end times as the period.
        /// </summary>
        public bool SaveOperation(int empId, Operation operation)
        {
            // controles
            CheckOperationProperties(empId, operation);

            var operationService = new OperationService();
            return operationService.SaveOperations(new List<Operation> { operation }, operation.StartDateTime, operation.EndDateTime);
        }

        #endregion OPERATIONS

        #region COMMON TABLES

        /// <summary>
        /// Each project row is mapped with the company name trimmed. A null table gives an empty
        /// list, and the result is sorted by project name in ascending order.
        /// </summary>
        public List<Project> GetProjects(int empId, int cpyId)
        {
            var projectTable = Project_Factory.GetProjectForOperations(empId, cpyId, sqlConnection);

            SP_TableExtension.CheckTableDatas(projectTable);

            var projects = new List<Project>();
            if (projectTable != null)
            {
                foreach (var row in projectTable)
                {
                    var project = new Project();

                    project.CompanyName = row.CPY_NAM.ToTrim();
                    project.ProjectId = row.COM_ID.ToInt32();
                    project.ProjectName = row.COM_NAM.ToStringValue();
                    project.CpyId = row.CPY_ID.ToInt32();

                    projects.Add(project);
                }
            }

            return projects.OrderBy(pro => pro.ProjectName).ToList();
        }

        public List<Phase> GetProjectPhases(int empId, int cpyId)
        {
            var table = Phase_Factory.GetPhaseForOperations(empId, cpyId, sqlConnection);

            SP_TableExtension.CheckTableDatas(table);

            return Mappers.PhaseTableToPhases(table);
        }

        public List<Phase> GetPhases(int comId, int jobId)
        {
            var table = Phase_Factory.GetByProjectIdAndJobId(comId, jobId, sqlConnection);

            SP_TableExtension.CheckTableDatas(table);

            return Mappers.PhaseTableToPhases(table);
        }

        public List<Job> GetProjectJobs(int empId, int cpyId)
        {
            var table = Job_Factory.GetJobForOperations(empId, cpyId, sqlConnection);

            SP_TableExtension.CheckTableDatas(table);

            return Mappers.JobTableToJobs(table);
        }

        public List<Job> GetJobs(int comId, int fasId)
        {
            var table = Job_Factory.GetByProjectIdAndPhaseId(comId, fasId, sqlConnection);

            SP_TableExtension.CheckTableDatas(table);

            return Mappers.JobTableToJobs(table);
        }

        public List<Storage> GetStorages(int cpyId)
        {
            var table = Storage_Factory.GetByCompanyId(cpyId, sqlConnection);

            SP_TableExtension.CheckTableDatas(table);

            return Mappers.StorageTableToStorages(table);
        }

        /// <summary>
        /// When strId is zero or negative, null is passed instead of a one-element set, so no
        /// storage id is given to the query.
        /// </summary>
        public List<Location> GetLocations(int cpyId, int strId)
        {
            HashSet<int> storageIds = null;

            if (strId > 0)
                storageIds = new HashSet<int> { strId };

            var table = Location_Factory.GetByCpyIdAndStrId(cpyId, storageIds, -1, sqlConnection);
            SP_TableExtension.CheckTableDatas(table);

            return Mappers.LocationTableToLocations(table);
        }

        /// <summary>
        /// The active-operations flag is queried before the row is checked, so that query runs even
        /// for an unknown company. When no row exists, the method returns null.
        /// </summary>
        public Company GetCompany(int cpyId)
        {
            var row = Company_Factory.GetById(cpyId, sqlConnection).FirstOrDefault();

            var hasOperation = OperationType_Factory.GetHasOperationsActives(sqlConnection);

            if (row == null)
                return null;

            return new Company { Id = row.CPY_ID.ToInt32(), Name = row.CPY_NAM.ToString(), HasOperation = hasOperation };

        }

        /// <summary>
        /// Passes false for the third argument of GetWorkstations. The loaded list replaces the
        /// session employee's workstations, and the session's list is what gets returned.
        /// </summary>
        public List<Workstation> GetWorkstationsByEmployeeIdCompanyId(int employeeId, int cpyId, bool withLastActivity = false)
        {
            var workstations = GetWorkstations(employeeId, cpyId, false, withLastActivity);

            empSession.Employee.Workstations = workstations;

            return empSession.Employee.Workstations;
        }

        #endregion COMMON TABLES

        #region FEEDBACK MANUAL

        /// <summary>
        /// Throws a business exception with NO_ENTRIES when the workstation cannot be loaded. The
        /// three processing flags are only computed when the workstation has feedback rights;
        /// otherwise they are left as loaded.
        /// </summary>
        public Workstation GetProcessingForWorkstation(int employeeId, int cpyId, int wsId)
        {
            var workstation = GetWorkstation(employeeId, cpyId, wsId, true);
            if (workstation != null)
            {
                if (workstation.FbkRight)
                {
                    var operations = View_Feedback_Man_Factory.GetDistinctTypeWaiting(cpyId, wsId, employeeId,
                    workstation.WsAlias, sqlConnection);

                    // The waiting types are filtered with a DataTable filter expression on
                    // FBK_TYP. If the waiting rows only carry the PCS type, for example, only
                    // HasPartProcessing becomes true.
                    workstation.HasPartProcessing = operations.Select("FBK_TYP=" + (int)Enum_Feedback.PCS).Count() > 0;
                    workstation.HasBarProcessing = operations.Select("FBK_TYP=" + (int)Enum_Feedback.BAR).Count() > 0;
                    workstation.HasBundleProcessing = operations.Select("FBK_TYP=" + (int)Enum_Feedback.BUNDLE).Count() > 0;
                }
            }
            else
            {
                throw new SpFeedbackMobileBusinessException(ERROR_CSTS.NO_ENTRIES);
            }

            return workstation;
        }

        public List<GuidPart> GetGuidPartsForAssembly(int pcsId, int jobId)
        {
            // First throws if no assembly is loaded for this piece and job. The selected tracking
            // GUIDs are applied to the assembly before it is mapped.
            var guidAssembly = GuidAssemblyList.LoadAssemblies(pcsId, jobId).First();
            CheckingProductionGuid_Factory.SetTrackingJobSelectedGuidsForAssembly(jobId, guidAssembly);

            return Mappers.GuidAssemblyToGuidParts(guidAssembly);
        }

        public List<GuidPart> GetGuidPartsForSubAssembly(int pcsId, int jobId)
        {
            // Mirrors the assembly version with sub-assembly loading and sub-assembly GUID
            // selection.
            var guidAssembly = GuidAssemblyList.LoadSubAssemblies(pcsId, jobId).First();
            CheckingProductionGuid_Factory.SetTrackingJobSelectedGuidsForSubAssembly(jobId, guidAssembly);

            return Mappers.GuidAssemblyToGuidParts(guidAssembly);
        }

        /// <summary>
        /// A null or empty GUID list only clears the job's stored GUIDs. A non-empty list rebuilds
        /// the part's manual-feedback row and stores its GUIDs in place of the old ones.
        /// </summary>
        public void SaveGuidsForChecking(int empId, int jobId, Part part)
        {
            // on supprime les guids déjà enregistrés
            if (part.GuidParts == null || !part.GuidParts.Any())
                CheckingProductionGuid_Factory.DeleteByJobId(jobId);

            if (part.GuidParts != null)
            {
                if (part.GuidParts.Any())
                {
                    var pcsIds = new HashSet<int> { };
                    pcsIds.Add(part.PcsId);

                    // Uses the workstation alias and the company parameters as inputs to the
                    // manual-feedback row query below.
                    var wsAlias = GetWorkstation(part.EmpId, part.CpyId, part.WsId).WsAlias;
                    CompanyParam confCpy = GetCompanyParameters(part.CpyId);

                    // Loads the part's manual-feedback row with the company's GUID, pre-assembly,
                    // preparation-degree and priority settings. The rows are filtered to this
                    // piece id, and First throws if none matches.
                    var row = View_Feedback_Man_Factory.GetForFormFeedbackManual(part.CpyId, part.WsId, part.EmpId, ProductionEntityType.Part, false, pcsIds, false, sqlConnection, wsAlias, confCpy.GestionGuid, confCpy.bPreAssemblage, confCpy.PreparationDegreeManagement, confCpy.DefaultPreparationDegree, confCpy.ProdPriorityMode)
                                                .Where(r => r.PCS_ID.ToInt32() == part.PcsId).First();

                    // Merges the part's values into the loaded row before its GUIDs are extracted.
                    row = Mappers.PartToRow(part, row);
                    // on supprime les guids déjà enregistrés
                    CheckingProductionGuid_Factory.DeleteByJobId(jobId);
                    // The GUID table is built from the merged row only after the old entries are
                    // deleted, so saving replaces the job's GUIDs rather than adding to them.
                    var table = CheckingProductionGuid_Factory.SetAssemblyGuids(jobId, row);
                    CheckingProductionGuid_Factory.Save(table);
                }
            }
        }

        #endregion FEEDBACK MANUAL
    }
}
