/*
 * Base class for the feedback repositories, holding the employee session and SQL connection
 * resolved from a token. It caches workstations and companies on the session's Employee object, so
 * later calls on any repository built from the same token reuse what was loaded. Workstations are
 * built by FillWorkstation, which copies a Ws row and then pulls per-workstation feedback settings
 * through WsParamGetter. Company parameters are loaded on demand into the cached company list.
 * Document helpers check the document storage configuration before reading linked files. Most
 * members read empSession directly, so the constructor must have resolved a session for them to
 * work.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using static ValvoNia.Base.ConfigurationParams;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Document;
using NormeLin.Base.DocLink;
using NormeLin.Base.Employee;
using NormeLin.Base.Param;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.Ws;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Api.Service;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Service;
using Jalvavel.Rest.FeedbackMobile.Session;
using System.Diagnostics;
using NormeLin.Plm.EmpWs;
using AssemblyTrackingInfo = NormeLin.Plm.Feedback.AssemblyTrackingInfo;
using Usinage = ValvoNia.Base.Enums.Usinage;
using Directory = System.IO.Directory;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public class BaseRepository
    {
        /// <summary>
        /// Set only when the constructor resolves a session for the token. It stays null otherwise,
        /// and every query that passes it then runs with a null connection.
        /// </summary>
        protected ConnectionMsSql sqlConnection;
        /// <summary>
        /// Null when no token was given or the token matched no session. Members that read
        /// empSession.Employee then throw NullReferenceException.
        /// </summary>
        protected EmployeeSession empSession;
        private WsParamGetter wsParamGetter;
        /// <summary>
        /// Created on first access and reused for the life of this repository instance.
        /// FillWsFeedbackParams reads it many times per workstation.
        /// </summary>
        public WsParamGetter WsParamGetter 
        {
            get
            {
                if (this.wsParamGetter == null)
                {
                    this.wsParamGetter = new WsParamGetter();
                }
                return this.wsParamGetter;
            }
        }



        /// <summary>
        /// A null token is allowed so the repository can be built before a session exists. Both
        /// fields then stay null, and only a trace entry is logged. A token with no matching
        /// session logs an error and also leaves both fields null.
        /// </summary>
        public BaseRepository(string token = null)
        {
            //To avoid null connection in sessions where some properties are initialized before empSession (e.g ValvoNia.Base.Param.CastingCodeLenMax)
            if (token != null)
            {
                this.empSession = GlobalAppContext.GetSession(token);
                if (this.empSession != null)
                {
                    // The connection is read from the session found for the same token, so it
                    // matches empSession.
                    this.sqlConnection = GlobalAppContext.GetSession(token).DBConnection;	
                }
                else
                {
                    Log.WriteLog(LogEventType.Error, "Attention, la session est nulle.");
                }
            }
            else
            {
                Log.WriteLog(LogEventType.Trace, "La variable 'tokken' est nulle. Constructeur: BaseRepository");
            }
        }


        /// <summary>
        /// Completes an operation before it is used: employee id, then employee name, then
        /// workstation name, each filled only when missing. An existing positive EmployeeId always
        /// wins over empId. For a missing id, a negative empId is rejected with a business
        /// exception, a positive one is copied in, and zero leaves the id unchanged. Example:
        /// EmployeeId null and empId 12 gives EmployeeId 12, and the name is then looked up for 12.
        /// </summary>
        protected void CheckOperationProperties(int empId, Operation operation)
        {
            if (operation == null)
            {
                throw new ArgumentNullException("operation");
            }
            
            if (operation.EmployeeId == null || operation.EmployeeId <= 0)
            {
                if (empId < 0)
                {
                    throw new SpFeedbackMobileBusinessException(ERROR_CSTS.NO_EMPLOYEE);
                }
                else if (empId > 0)
                {
                    operation.EmployeeId = empId;
                }
            }
            if (String.IsNullOrWhiteSpace(operation.EmployeeName) && operation.EmployeeId.HasValue)
            {
                // 1. Try with cached service without override of language code
                // to eval the value in the fbk configuration context.
                // We did not wanted to override only access DB every time...
                var empService = new EmployeeServiceCached();
                // The lookup is skipped if EmployeeId is still null at this point, which happens
                // when both it and empId were 0 or null.
                Employee connectedEmployee = empService.GetEmployeeById(operation.EmployeeId.Value);
                if (connectedEmployee != null)
                {
                    operation.EmployeeName = connectedEmployee.GetFullName();
                }
            }
            // Fallback that runs only when the cached service found no employee or returned a
            // blank name. It reads the employee row directly through this repository's connection.
            if (string.IsNullOrWhiteSpace(operation.EmployeeName) && operation.EmployeeId.HasValue)
            {
                Employee_Row row = Employee_Factory.GetById(operation.EmployeeId.Value, this.sqlConnection).GetFirst();
                if (row != null)
                {
                    operation.EmployeeName = row.FULL_NAME;
                }
            }
           
            if (String.IsNullOrWhiteSpace(operation.WorkstationName))
            {
                // WorkstationId is nullable, and a null id fails this comparison, so no lookup
                // happens. A missing Ws row leaves the name blank without error.
                if (operation.WorkstationId > 0)
                {
                    Ws_Row row = Ws_Factory.GetById(operation.WorkstationId.Value,this.sqlConnection).GetFirst();
                    if (row != null)
                    {
                        operation.WorkstationName = row.WS_NAM.ToTrim();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the workstation with the given id from the session's list, loading that list
        /// once if it is absent. Returns null when the list is empty or holds no matching id. With
        /// parameters true, the feedback settings of the found workstation are reloaded on every
        /// call.
        /// </summary>
        protected Workstation GetWorkstation(int empId, int cpyId, int wsId, bool parameters = false)
        {
            Workstation result = null;
            if (empSession.Employee.Workstations == null)
            {
                // Loaded with the default flags, so a list cached here has neither last activity
                // nor last feedback ids.
                empSession.Employee.Workstations = LoadWorkstations(empId, cpyId);
            }
            var ws = empSession.Employee.Workstations;
            if (ws != null && ws.Count > 0)
            {
                result = empSession.Employee.Workstations.FirstOrDefault(w => w.Id == wsId);
                if (result != null && parameters)
                {
                    LoadParametersWs(result);
                }
            }
            return result;
        }

        /// <summary>
        /// With lazy true, any list already cached on the session is returned as is, even if it was
        /// loaded with other flags. withLastActivity is ignored in that case. With lazy false, the
        /// list is always reloaded and replaces the session cache for every later caller.
        /// </summary>
        protected List<Workstation> GetWorkstations(int empId, int cpyId, bool lazy, bool withLastActivity = false)
        {
            if (lazy)
            {
                if (empSession.Employee.Workstations == null)
                {
                    // LoadWorkstations never returns null, so an empty result is cached too. Later
                    // lazy calls then return that empty list without querying again.
                    empSession.Employee.Workstations = LoadWorkstations(empId, cpyId,false ,false);
                }
                return empSession.Employee.Workstations;
            }
            else
            {
                empSession.Employee.Workstations = LoadWorkstations(empId, cpyId, withLastActivity);
                return empSession.Employee.Workstations;
            }

        }

        /// <summary>
        /// Same caching rules as GetWorkstations, but any load asks for the last feedback ids. A
        /// lazy call still returns whatever list is already cached, whichever method loaded it.
        /// </summary>
        protected List<Workstation> GetWorkshopMonitoringWorkstations(int empId, int cpyId, bool lazy)
        {
            if (lazy)
            {
                if (empSession.Employee.Workstations == null)
                {
                    empSession.Employee.Workstations = LoadWorkstations(empId, cpyId , false, true);
                }
                return empSession.Employee.Workstations;
            }
            else
            {
                empSession.Employee.Workstations = LoadWorkstations(empId, cpyId , false , true);
                return empSession.Employee.Workstations;
            }
        }

        /// <summary>
        /// Save last Awt(assembly tracking) information associated to a given ws .
        ///  </summary>
        protected void SaveLastTrackingId(int wsId, Part part, SP_Database transacDb)
        {
            // A part without traceability data saves nothing.
            if(part.ListAssemblyTraceability != null)
            {
                List<AssemblyTrackingInfo> dataList = Mappers.AssemblyTrackingInfoDtoListToAssemblyTrackingInfoList(part.ListAssemblyTraceability);
                if (dataList.Count > 0){
                    // Only the last entry of the mapped list is kept as the workstation's latest
                    // tracking.
                    AssemblyTrackingInfo info = dataList.Last();
                    if (string.IsNullOrWhiteSpace(info.TrackingNumber) == false)
                    {
                        WSPARAM_Table wsParamTable = WSPARAM_Factory.GetByWsIdAndWplNam(wsId, $@"{ConfigurationFbk.LAST_ASSY_TRACK_ID}");
                        // The value is written only when exactly one parameter row exists for this
                        // workstation and name. No row is created when none exists, and nothing is
                        // written when there are several.
                        if (wsParamTable != null && wsParamTable.Count == 1)
                        {
                            // The table is registered with transacDb before its row is changed, so
                            // the change is handled with the caller's transaction object and not
                            // written here.
                            transacDb.Add(wsParamTable);
                            wsParamTable[0].WPM_X = AssemblyTrackingInfo.Serialize(info);
                            wsParamTable[0].WPM_C = DBNull.Value; //En cas d'erreur d'ecriture/lecture dans la table
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the workstation so callers can tell its feedback settings have been filled.
        /// </summary>
        protected void LoadParametersWs(Workstation workstation)
        {
            FillWsFeedbackParams(workstation);
            workstation.LoadParameters = true;
        }

        /// <summary>
        /// Get distinct workstations form a View_Feedback_Man_Table (List of workstations)
        /// </summary>
        protected List<Workstation> GetWorkstationFromFeedbackTable(int empId, View_Feedback_Man_Table feedbackTable)
        {
            if (feedbackTable == null)
            {
                throw new ArgumentNullException("feedbackTable");
            }

            // Both table helpers read only WS_ID from each row. The HashSet keeps each workstation
            // id once, so rows with WS_ID 5, 5 and 7 produce the set {5, 7}.
            feedbackTable.CheckTableDatas();
            HashSet<int> wsIdSet = new HashSet<int>();
            foreach (View_Feedback_Man_Row fbkMan in feedbackTable)
            {
                // An empty WS_ID becomes 0. GetWorkstationsList drops it unless a workstation 0
                // exists.
                wsIdSet.Add(fbkMan.WS_ID.ToInt32(0));
            }
            return GetWorkstationsList(empId, wsIdSet);
        }

        /// <summary>
        /// Get distinct workstations form a NestBar_Table (List of workstations)
        /// </summary>
        protected List<Workstation> GetWorkstationFromNestbarTable(int empId, NestBar_Table nestBarTable)
        {
            if (nestBarTable == null)
            {
                throw new ArgumentNullException("nestBarTable");
            }

            // Same distinct-id collection as GetWorkstationFromFeedbackTable, applied to nest bar
            // rows.
            nestBarTable.CheckTableDatas();
            HashSet<int> wsIdSet = new HashSet<int>();
            foreach (NestBar_Row nestBarRow in nestBarTable)
            {
                wsIdSet.Add(nestBarRow.WS_ID.ToInt32(0));
            }
            return GetWorkstationsList(empId, wsIdSet);
        }

        /// <summary>
        /// Sets the company id first, because both tooling lookups read CurrentCompany.ID. The
        /// outline and cutting tooling values are replaced on each call.
        /// </summary>
        protected void SetCurrentCompany(int cpyId)
        {
            CurrentCompany.ID = cpyId;
            CurrentCompany.UsiOutline = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Outline, this.sqlConnection);
            CurrentCompany.UsiCutting = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Cutting, this.sqlConnection);
        }



        /// <summary>
        /// Copies identity and flag columns from the Ws row and then loads the feedback settings.
        /// Missing ids become 0 and missing flags become false. The description is set only when
        /// the column holds a value, so an existing description is kept otherwise.
        /// </summary>
        protected void FillWorkstation(int empId, Workstation ws, Ws_Row wsRow)
        {
            if (ws == null)
            {
                throw new ArgumentNullException("ws");
            }
            if (wsRow == null)
            {
                throw new ArgumentNullException("wsRow");
            }
            int wsId = wsRow.WS_ID.ToInt32(0);
            ws.Id = wsId;
            ws.Name = wsRow.WS_NAM.ToTrim();
            ws.CompanyId = wsRow.CPY_ID.ToInt32(0);
            ws.EmpId = empId;
            if (wsRow.WS_DES.IsNullOrDbNull() == false)
            {
                ws.Description = wsRow.WS_DES.ToTrim();
            }

            ws.IsScheduleWorkstation = wsRow.WS_SCH.ToBoolean(false);
            ws.IsSubContractingWs = wsRow.WS_CON.ToBoolean(false);
            this.FillWsFeedbackParams(ws);

        }

        /// <summary>
        /// Efficient way to fill feedback parameters for given ws
        /// Using this will require '''GlobalAppContextInfo.ReloadFeedbackParamCache''' to be called after each modification for the feedback params changes to be effective :
        /// => Use '''SetFeedbackConfigParameters''' Rest API method for this purpose
        /// </summary>
        protected void FillWsFeedbackParams(Workstation ws)
        {
            // Each setting is read separately through WsParamGetter, so the cost grows with the
            // number of workstations being filled. The summary above says when changed parameters
            // take effect.
            int wsId = ws.Id;

            // IsGuidDetail
            ws.IsGuidDetail = this.WsParamGetter.IsFeedbackGuidDetail(wsId);
            // IsCreateManualBarWorkstation
            ws.IsCreateManualBarWorkstation = this.WsParamGetter.IsFeedbackCreateManualBar(wsId);
            // IsAssemblyWorkstation / IsSubAssemblyWorkstation
            Ws_Row wsRow = Ws_Factory.GetById(wsId, (ConnectionFlavorBase)null).GetFirst();
            ws.IsAssemblyWorkstation = wsRow.IsAssemblyWorkstation();
            ws.IsSubAssemblyWorkstation = wsRow.IsSubAssemblyWorkstation();
            // FbkAutoControlMessage
            ws.FbkAutoControlMessage = this.WsParamGetter.GetFeedbackAutoControlMessage(wsId);
            // FbkMaxEntity
            ws.FbkMaxEntity = this.WsParamGetter.GetFeedbackMaxEntity(wsId);
            // FbkKeepCastInput
            ws.FbkKeepCastInput = this.WsParamGetter.GetFeedbackKeepCastInput(wsId);
            // FbkProCastInput
            ws.FbkProCastInput = this.WsParamGetter.GetFeedbackProCastInput(wsId);
            // FbkProTimeInput
            ws.FbkProTimeInput = this.WsParamGetter.GetFeedbackProTimeInput(wsId);
            // FbkCheckingProduction
            ws.FbkCheckingProduction = this.WsParamGetter.GetFeedbackCheckingProduction(wsId); 
            // BenchEntry
            ws.BenchEntry = this.WsParamGetter.IsBenchEntryEnabled(wsId);
            //BenchEntryLenMax
            ws.BenchEntryLenMax = this.WsParamGetter.GetBenchEntryLenMax(wsId);
            // FbkAutoControl
            ws.FbkAutoControl = this.WsParamGetter.GetFeedbackAutoControl(wsId);
            // FbkWaScan
            ws.FbkWaScan = this.WsParamGetter.IsWaScanModeEnabled(wsId);
            // FbkProAffPreviousNext
            ws.FbkProAffPreviousNext = this.WsParamGetter.GetFeedbackProAffPreviousNext(wsId);
            // FbkMaxTime
            ws.FbkMaxTime = this.WsParamGetter.GetFeedbackMaxTime(wsId);
            // FbkPreviousWsFilter
            ws.FbkPreviousWsFilter =    this.WsParamGetter.GetFeedbackPreviousWsFilter(wsId);
            // FbkOnlyOrderOutline
            ws.FbkOnlyOrderOutline = new BoolWsParamGetter(WsParamHelper.ONLY_OUTLINE_ORDER, true).IsModeEnabled(wsId);
            
            // Last tracking
            AssemblyTrackingInfo tmp = WsParamGetter.GetLastCastInput(wsId);
            // The tracking number and supplier come from the same stored record, so they always
            // describe the same last input.
            ws.LastTrackingId = tmp != null ? tmp.TrackingNumber : null;
            ws.LastSupplier = tmp != null ? tmp.Supplier : null;
            // No last traking in params sub table. Calling view 'VIEW_FEEDBACK_MAN' to get last tracking id
            if (string.IsNullOrWhiteSpace(ws.LastTrackingId))
            {
                // Used only when the stored parameter gives no tracking number. Both values are
                // overwritten, so a supplier found in the parameter is replaced by the view's
                // result, or by null when the view returns nothing.
                tmp = View_Feedback_Man_Factory.GetLastWsTrackingId(wsId, -1, -1);
                ws.LastTrackingId = tmp != null ? tmp.TrackingNumber : null;
                ws.LastSupplier  = tmp != null ? tmp.Supplier : null;
            }
        }

        /// <summary>
        /// Check if the documents are stored in the database column
        /// Check if the EDMFOLDER parameter is set and the folder exist
        /// </summary>
        /// <exception cref="SpFeedbackMobileBusinessException"></exception>
        protected void CheckEdmConfig()
        {            
            // Fails first when the documents table has no DOC_DOC column, before any folder check.
            if (!Document_Factory.TestColumn("DOC_DOC", sqlConnection))
            {
                throw new SpFeedbackMobileBusinessException(ERROR_CSTS.FILESTREAM_NOT_MIGRATED);
            }
            Param_Table edmTable = Param_Factory.GetByParameterName("EDMFOLDER");
            // The folder is validated only when an EDMFOLDER parameter row exists. With no such
            // row, the check passes.
            if (edmTable != null && edmTable.Count > 0)
            {
                // The path checked is Param.ElectronicDocumentManagementFolder, not the row
                // fetched above. The row only decides whether the check runs.
                if (edmTable[0] == null || string.IsNullOrEmpty(Param.ElectronicDocumentManagementFolder) || Directory.Exists(Param.ElectronicDocumentManagementFolder) == false)
                {
                    throw new SpFeedbackMobileBusinessException(ERROR_CSTS.EDMFOLDER_NOT_CONFIGURED);
                }
            }
        }

        /// <summary>
        /// Looks only in the session's cached workstation list and never loads it. It returns -1
        /// when the list is null or empty, or when the id is not in it.
        /// </summary>
        protected int GetWsCompanyId(int wsId)
        {
            if (this.empSession.Employee?.Workstations?.Any() == true)
            {
                Workstation ws = empSession.Employee.Workstations.FirstOrDefault(w => w.Id == wsId);
                if (ws != null)
                {
                    return ws.CompanyId;
                }
            }    
            return -1;
        }

        public List<Company> GetCompaniesByEmployeeId(int employeeId)
        {
            // Companies are loaded once per session employee, and later calls return the cached
            // list.
            if (this.empSession.Employee.Companies == null)
            {
                this.empSession.Employee.Companies = LoadCompanies();
            }
            return this.empSession.Employee.Companies;
        }

        /// <summary>
        /// Loads the parameters of one company into the cached list, and only if that company has
        /// none yet. An id not present in the list does nothing.
        /// </summary>
        public void LoadCompanyParameters(int cpyId)
        {
            List<Company> companies = this.empSession.Employee.Companies;
            if (companies == null)
            {
                companies = GetCompaniesByEmployeeId(empSession.Employee.Id);
            }
            if (companies != null)
            {
                foreach (Company cpy in companies)
                {
                    if (cpy.Id == cpyId)
                    {
                        if(cpy.Parameters == null)
                        {
                            cpy.Parameters = this.LoadParameters(cpyId);
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Parameters are loaded here only when the company list itself was missing at entry. If
        /// companies were already cached without parameters for cpyId, this returns null. Callers
        /// needing them should call LoadCompanyParameters first. It also returns null when cpyId is
        /// not in the list.
        /// </summary>
        public CompanyParam GetCompanyParameters(int cpyId)
        {
            CompanyParam result = null;
            if (this.empSession.Employee.Companies == null)
            {
                this.empSession.Employee.Companies = LoadCompanies();
                LoadCompanyParameters(cpyId);
            }

            var cpies = this.empSession.Employee.Companies;
            if (cpies != null)
            {
                foreach (Company cpy in cpies)
                {
                    if (cpy.Id == cpyId)
                    {
                        result = cpy.Parameters;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Web service parameters, from Controle table
        /// </summary>
        /// <remarks>T183</remarks>
        public CompanyParam LoadParameters(int cpyId)
        {
            // A new service is created per call, and nothing is cached here. The caching happens
            // in LoadCompanyParameters, which stores the result on the company.
            return (new ConfigParamsService()).GetCompanyParameters(cpyId);
        }

        public Jalvavel.Rest.FeedbackMobile.Model.Shipping.Document GetDocument(int cpyId, int docNum, int revision, string[] docTypes = null)
        {
            Jalvavel.Rest.FeedbackMobile.Model.Shipping.Document result = null;
            // Queries the requested revision.
            Document_Table table = Document_Factory.GetByCpyIdDocNum(cpyId, docNum, revision, this.sqlConnection);
            if (table != null && table.Count > 0)
            {
                var tableRow = table.First();
                if (tableRow != null)
                {
                    // The content is loaded into memory before DOC_DOC is read below as a byte
                    // array.
                    tableRow.LoadContentToMemory(true, true);
                }

                // With no type filter, the first matching document is returned. With a filter, a
                // document whose DOC_TYP is not listed gives null, the same result as a missing
                // document.
                if (docTypes == null)
                {
                    result = new Jalvavel.Rest.FeedbackMobile.Model.Shipping.Document();
                    result.DocumentId = (int)tableRow.DOC_ID;
                    result.DocumentBytes = (byte[])tableRow.DOC_DOC;
                    result.DocumentName = (string)tableRow.DOC_NAM_ORIG;
                }
                else
                {
                   
                    if (docTypes.Contains((string)tableRow.DOC_TYP))
                    {
                        result = new Jalvavel.Rest.FeedbackMobile.Model.Shipping.Document();
                        result.DocumentId = (int)tableRow.DOC_ID;
                        result.DocumentBytes = (byte[])tableRow.DOC_DOC;
                        result.DocumentName = (string)tableRow.DOC_NAM_ORIG;
                    }
                }
                tableRow = null;
            }
            return result;
        }

        public List<Jalvavel.Rest.FeedbackMobile.Model.Shipping.Document> GetDocuments(int cpyId, string tableName, int entityKey, string[] docTypes = null)
        {
            // si il n'y a pas de fichier joint => renvoit liste vide
            List<Jalvavel.Rest.FeedbackMobile.Model.Shipping.Document> docllist = new List<Jalvavel.Rest.FeedbackMobile.Model.Shipping.Document>();

            // Throws before any query when document storage is not configured, so a bad setup is
            // reported instead of returning an empty list.
            CheckEdmConfig();
            DocLink_Table docLv = DocLink_Factory.GetForEntity(tableName, sqlConnection, entityKey);
            if (docLv != null && docLv.Count > 0)
            {
                foreach (var doc in docLv)
                {
                    // Each linked document is fetched at revision 0, one query per link. Links
                    // whose document is missing or filtered out by docTypes are skipped.
                    Jalvavel.Rest.FeedbackMobile.Model.Shipping.Document aDoc = this.GetDocument(cpyId, (int)doc.DOC_NUM, 0, docTypes);
                    if (aDoc != null)
                    {
                        docllist.Add(aDoc);
                    }
                }
            }
            return docllist;
        }

        /// <summary>
        /// Builds a workstation for each id that has a Ws row, and keeps it only if the employee
        /// has feedback rights on it. Ids with no Ws row are skipped. When no employee-workstation
        /// rows are loaded at all, every found workstation is kept and FbkRight is left unset.
        /// </summary>
        private List<Workstation> GetWorkstationsList(int empId, HashSet<int> wsIdSet)
        {
            if (wsIdSet == null)
            {
                throw new ArgumentNullException("wsIdSet");
            }
            List<Workstation> fbkWorkstations = new List<Workstation>();

            //Get data
            Ws_Table wsTable = Ws_Factory.GetByIds(wsIdSet, this.sqlConnection);
            EmpWs_Table empWsTable = EmpWs_Factory.GetByEmpId(empId, this.sqlConnection);
            foreach (var wsId in wsIdSet)
            {
                if (wsTable != null)
                {
                    // FirstOrDefault, so an id in the set that has no matching Ws row
                    // is skipped here. An id of 0, produced by ToInt32(0) on an empty WS_ID, ends up
                    // the same way unless a workstation 0 exists.
                    var wsRow = wsTable.FirstOrDefault(wr => wr.WS_ID.ToInt32(0) == wsId);
                    if (wsRow == null)
                    {
                        continue;
                    }
                    Workstation ws = new Workstation();

                    // Filling happens before the rights check, so feedback settings are read even
                    // for workstations that are then dropped.
                    FillWorkstation(empId, ws, wsRow);
                    if (empWsTable != null)
                    {
                        var ewRow = empWsTable.FirstOrDefault(ew => ew.WS_ID.ToInt32(0).Equals(wsRow.WS_ID.ToInt32(0)));
                        // Rights are inherited: when the employee has no row for this workstation,
                        // the loop walks up WS_PID parents until a parent has a row or the top is
                        // reached. Example: workstation 8 has parent 3, and the employee has a row
                        // for 3 with EMW_FBK true. Workstation 8 is then kept with FbkRight true.
                        while (ewRow == null && !wsRow.WS_PID.IsNullOrDbNull())
                        {
                            ewRow = EmpWs_Factory.GetByEmpIdWsId(empId, wsRow.WS_PID.ToInt32(0), this.sqlConnection).FirstOrDefault();
                            // wsRow is replaced by the parent row, so the loop condition next
                            // reads the parent's own WS_PID.
                            wsRow = Ws_Factory.GetById(wsRow.WS_PID.ToInt32(0), this.sqlConnection).FirstOrDefault();
                        }
                        // Rows whose feedback flag is false or empty exclude the workstation just
                        // like a missing row.
                        if (ewRow != null && ewRow.EMW_FBK.ToBoolean(false))
                        {
                            ws.FbkRight = ewRow.EMW_FBK.ToBoolean(false);
                            fbkWorkstations.Add(ws);
                        }
                    }
                    else
                    {
                        fbkWorkstations.Add(ws);
                    }
                }
            }
            return fbkWorkstations;
        }

        private List<Company> LoadCompanies()
        {
            // The service fills the session employee's Companies, with parameters loaded, and that
            // same list is returned. It is null if the service sets none.
            List<Company> result = new List<Company>();

            EmployeeService employeeService = new EmployeeService();
            Employee employee = this.empSession.Employee;
            employeeService.LoadEmployeeCompanies(employee, CompanyLoadingLevel.Parameters);
            return employee.Companies;
        }

        /// <summary>
        /// Copies the service's selectable workstations into a new list. It returns an empty list,
        /// never null, when the service gives null or no entries.
        /// </summary>
        private List<Workstation> LoadWorkstations(int empId, int cpyId, bool withLastActivity = false,bool withLastFbkIds= false)
        {
            List<Workstation> wsEmpFbks = new List<Workstation>();

            WorkstationList wsList =
                new WorkstationService().GetSelectableWorkstationList(empId, cpyId, false, true, withLastActivity, withLastFbkIds);
            if (wsList != null && wsList.Count > 0)
            {
                using (var dbWsIdEnm = wsList.GetEnumerator())
                {
                    while (dbWsIdEnm.MoveNext())
                    {
                        wsEmpFbks.Add(dbWsIdEnm.Current);
                    }
                }
            }

            return wsEmpFbks;
        }

        /// <summary>
        /// Returns the user id linked to the employee, or null when the employee is not found or
        /// its user id is zero or negative. It is static and uses only the cached employee service,
        /// so it needs no session.
        /// </summary>
        internal static int? GetEmployeeUsedId(int empId)
        {
            int? usedId = null;

            EmployeeServiceCached empService = new EmployeeServiceCached();
            Employee employee = empService.GetEmployeeById(empId);
            if (employee != null)
            {
                if (employee.UserId > 0)
                {
                    usedId = employee.UserId;
                }
            }
            return usedId;
        }
    }
}
