/*
 * Serves an employee's time-tracked operations by wrapping OperationReader, OperationWriter and
 * OperationInfoReader, each created in a using block and disposed within the call. Reads fetch the
 * employee's pending operations, and GetOperationListToInput builds one entry per active operation
 * type, filled from a matching pending operation when there is one. The checking calls form a
 * lifecycle: StartChecking saves a start time, StopChecking needs a checking in progress and saves
 * an end time and elapsed seconds, CancelChecking deletes by id, and ValidateChecking marks a
 * batch validated. Each of these four updates the object's CheckingState only after the save or
 * delete reports success.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NormeLin;
using Jalvavel.Processes.Api.Model;

using CheckingProdTable = NormeLin.Plm.Feedback.CheckingProduction_Table;
using CheckingProdRow = NormeLin.Plm.Feedback.CheckingProduction_Row;

using ValvoNia.Base;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;

using NormeLin.Plm.Feedback;
using Jalvavel.Processes.Plm.Operation;

using OperationApi = Jalvavel.Processes.Api.Model.Operation;
using OptType = Jalvavel.Processes.Api.Model.OperationType;

namespace Jalvavel.Processes.Plm.Api.Service
{
    /// <summary>
    /// Declares no fields, so nothing is shared between calls and each method opens its own reader
    /// or writer.
    /// </summary>
    public class OperationService
    {
        #region Public Methods
        /// <summary>
        /// Return the first Operation to validate for an employee
        /// </summary>
        /// <param name="empId"></param>
        /// <param name="wsId">facultative - to specify if Operation is on workstation specific</param>
        /// <param name="operations">facultative</param>
        /// <returns></returns>
        private OperationApi GetFirstByEmp(int empId, int wsId = -1, List<OperationApi> operations = null)
        {
            OperationApi retVal = null;

            if (operations == null)
            {
                operations = GetNotValidatedByEmployee(empId);
            }

            // Returns null when nothing was fetched or when every operation is both ended and
            // validated. This guard looks at all workstations, while the selection below filters
            // by wsId. For example, a list holding only one validated, ended operation gives null.
            if (operations == null || !operations.Any(ope => !ope.EndDateTimeHasValue() || !ope.Validated))
            {
                retVal = null;
            }
            else if (operations.Count > 0)
            {
                // A wsId of zero or less turns off the workstation filter. Among the matches the
                // latest start wins, and only unvalidated ones qualify, so an operation that is
                // unended but validated passes the guard above yet is never returned.
                retVal = operations
                    .Where(ope => wsId <= 0 || ope.WorkstationId == wsId)
                    .OrderByDescending(ope => ope.StartDateTime)
                    .FirstOrDefault(ope => !ope.Validated);
            }

            return retVal;
        }
        /// <summary>
        /// Throws for ids of zero or less. With withPendingChecking the reader is also asked for
        /// pending status only. Returns null when the reader gives no result.
        /// </summary>
        public OperationApi GetOperation(int opeId, bool withPendingChecking = false)
        {
            if (opeId <= 0)
            {
                throw new ArgumentOutOfRangeException("opeId");
            }

            OperationApi retVal = null;

            using (OperationReader reader = new OperationReader())
            {
                OperationReaderArgs args = new OperationReaderArgs();
                args.OperationId = opeId;

                if (withPendingChecking)
                {
                    args.OperationStatus = OperationStatus.Pending;
                }

                OperationReaderResult results = reader.Run(args);

                if (results != null)
                {
                    retVal = results.GetFirst();
                }
            }

            return retVal;
        }
        /// <summary>
        /// Returns null rather than an empty list when the reader gives no result, and callers here
        /// check for both cases.
        /// </summary>
        public List<OperationApi> GetNotValidatedByEmployee(int empId)
        {
            if (empId <= 0)
            {
                throw new ArgumentOutOfRangeException("empId");
            }

            List<OperationApi> retVal = null;

            using (OperationReader reader = new OperationReader())
            {
                OperationReaderArgs args = new OperationReaderArgs();
                args.EmployeeId = empId;
                args.OperationStatus = OperationStatus.Pending;
                OperationReaderResult results = reader.Run(args);

                if (results != null)
                {
                    retVal = results.Operations;
                }
            }

            return retVal;
        }
        /// <summary>
        /// A null or empty list makes this fetch the pending operations again, so an empty list
        /// cannot be used to mean "none". A positive opeId excludes that operation, which lets
        /// callers ask whether some other one is running. The first match in list order is
        /// returned.
        /// </summary>
        public OperationApi GetStartedOperation(int empId,
            List<OperationApi> operationsList = null,
            int? opeId = null)
        {

            OperationApi retVal = null;

            if (empId <= 0)
            {
                throw new ArgumentOutOfRangeException("empId");
            }

            if (operationsList == null || operationsList.Count <= 0)
            {
                operationsList = GetNotValidatedByEmployee(empId);
            }

            if (operationsList != null && operationsList.Count > 0)
            {
                // "Started" means a start time is set and no end time yet; validation is not
                // checked here.
                Func<OperationApi, bool> func = ope => ope.StartDateTimeHasValue() && !ope.EndDateTimeHasValue();

                if (opeId.HasValue && opeId > 0)
                {
                    func = ope => ope.StartDateTimeHasValue() && !ope.EndDateTimeHasValue() && ope.Id != opeId;
                }

                retVal = operationsList.FirstOrDefault(func);
            }

            return retVal;
        }
        /// <summary>
        /// Returns null when there are no active operation types. Otherwise it returns exactly one
        /// entry per active type, in the order GetAllActive gives them. empId is required only in
        /// checking mode.
        /// </summary>
        public List<OperationApi> GetOperationListToInput(int wsId = -1, string wsName = null,
            bool withPendingChecking = false, int empId = -1)
        {

            if (withPendingChecking && empId <= 0)
            {
                throw new ArgumentOutOfRangeException("empId");
            }

            List<OperationApi> retVal = null;

            OperationTypeService service = new OperationTypeService();
            List<OptType> optTypes = service.GetAllActive();

            if (optTypes != null && optTypes.Count > 0)
            {

                OperationApi firstOpe = null;
                List<OperationApi> operations = null;
                // Pending operations are fetched only in checking mode. Otherwise operations stays
                // null, no match is possible, and every entry is a bare template built from its
                // type.
                if (withPendingChecking && empId > 0)
                {
                    operations = GetNotValidatedByEmployee(empId);
                    if (operations != null && operations.Count > 0)
                    {
                        firstOpe = GetFirstByEmp(empId, wsId, operations);
                    }
                }

                retVal = new List<OperationApi>();

                foreach (OptType opType in optTypes)
                {
                    // The type's name, default duration and description are set through the
                    // OptType view of the new entry. Duration starts at the type's default and is
                    // replaced only when a pending operation is matched.
                    OperationApi operation = new OperationApi();

                    ((OptType)operation).Name = opType.Name;
                    ((OptType)operation).DefaultDuration = opType.DefaultDuration;
                    operation.Duration = opType.DefaultDuration;
                    ((OptType)operation).Description = opType.Description;

                    operation.OperationTypeId = opType.Id;
                    if (wsId > 0)
                    {
                        operation.WorkstationId = wsId;
                    }
                    if (!string.IsNullOrWhiteSpace(wsName))
                    {
                        operation.WorkstationName = wsName;
                    }

                    // The operation picked by GetFirstByEmp takes priority for its own type. Other
                    // types take the first pending operation of that type on the workstation, or
                    // on any workstation when wsId <= 0. Example: with pending A (type 1, ws 3)
                    // and B (type 2, ws 5) and wsId 3, type 2 gets no match.
                    OperationApi act = null;
                    if (firstOpe != null && operation.OperationTypeId == firstOpe.OperationTypeId)
                    {
                        act = firstOpe;
                    }
                    else if (operations != null && operations.Count > 0)
                    {
                        act = operations.Where(ope => wsId <= 0 || ope.WorkstationId == wsId).
                            FirstOrDefault(ope => ope.OperationTypeId == operation.OperationTypeId);
                    }

                    // A match can only come from the pending list, and that list is fetched only
                    // in checking mode. So Id and WorkstationId are copied for every matched
                    // entry, and the detailed copy below also applies to every match.
                    if (act != null)
                    {
                        operation.Id = act.Id;
                        operation.WorkstationId = act.WorkstationId;

                        if (withPendingChecking)
                        {
                            operation.JobName = act.JobName;
                            operation.JobId = act.JobId;
                            operation.EmployeeName = act.EmployeeName;
                            operation.EmployeeId = act.EmployeeId;
                            operation.ProjectName = act.ProjectName;
                            operation.ProjectId = act.ProjectId;
                            operation.PhaseName = act.PhaseName;
                            operation.PhaseId = act.PhaseId;
                            operation.DrawingName = act.DrawingName;
                            operation.DrawingId = act.DrawingId;
                            operation.Duration = act.Duration;
                            operation.WorkstationName = act.WorkstationName;
                            operation.StartDateTime = act.StartDateTime;
                            operation.CheckingState = act.CheckingState;
                            operation.EndDateTime = act.EndDateTime;
                        }

                        if(withPendingChecking && empId > 0)
                        {
                            if(operation.CheckingState == CheckingState.InProgress)
                            {
                                // While running, Duration is the elapsed seconds so far; e.g.
                                // started 90 seconds lorsaza gives 90.
                                operation.Duration = Convert.ToInt32((DateTime.Now - operation.StartDateTime).TotalSeconds);
                            }

                            // Is true when another of the employee's pending operations has a
                            // start and no end, excluding this entry by id. The already fetched
                            // list is passed on, and it is non-empty here because a match was
                            // found in it, so no second read happens.
                            operation.HasOtherTrackingInProgress = 
                                GetStartedOperation(empId, operations, operation.Id) != null;
                        }
                    }

                    retVal.Add(operation);
                }
            }

            return retVal;
        }
        /// <summary>
        /// A null list throws before any writer is created. The start and end times go in the
        /// writer args next to the list, not on the operations themselves. Success means only that
        /// the writer returned a result object.
        /// </summary>
        public bool SaveOperations(List<OperationApi> operations,
            DateTime? startDateTime = null, DateTime? endDateTime = null, bool timeAttendancemode = false)
        {
            if (operations == null)
            {
                throw new ArgumentNullException("operations");
            }

            bool retVal = false;

            using (OperationWriter writer = new OperationWriter())
            {
                OperationWriterArgs args = new OperationWriterArgs();

                args.TimeAttendanceMode = timeAttendancemode;
                args.StartDateTime = startDateTime;
                args.EndDateTime = endDateTime;

                args.OperationsToSave = operations;

                retVal = (writer.Run(args) != null);
            }

            return retVal;
        }
        public async System.Threading.Tasks.Task<bool> SaveOperationsAsync(List<OperationApi> operations,
            DateTime? startDateTime = null, DateTime? endDateTime = null, bool timeAttendancemode = false)
        {
            // Runs the synchronous save on a thread-pool thread, so any exception from
            // SaveOperations surfaces when the task is awaited.
            return await System.Threading.Tasks.Task.Run
                (() => { return SaveOperations(operations, startDateTime, endDateTime, timeAttendancemode); });
        }
        /// <summary>
        /// Returns true only when the writer reports at least one deleted row. A null result counts
        /// as false.
        /// </summary>
        public bool DeleteOperations(List<int> operationIds)
        {
            if (operationIds == null)
            {
                throw new ArgumentNullException("operationIds");
            }

            using (OperationWriter writer = new OperationWriter())
            {
                OperationWriterArgs args = new OperationWriterArgs();
                args.OperationsToDelete = operationIds;
                OperationWriterResult results1 = writer.Run(args);

                return (results1 != null ? results1.DeletedCount > 0 : false);
            }
        }

        /// <summary>
        /// Checks two sources. First it looks for a started pending operation other than opeId;
        /// only if there is none does it ask the production checking factory for a row for the
        /// employee. Either one makes the result true. GetStartedOperation throws when empId &lt;=
        /// 0.
        /// </summary>
        public bool HasOtherCheckingInProgress(int empId, int opeId)
        {
            OperationApi ope = GetStartedOperation(empId, null, opeId);

            CheckingProdRow row = null;
            if (ope == null)
            {
                row = CheckingProduction_Factory.GetOtherProdNotBreakByEmpForPcs(empId);
            }

            return ope != null || row != null;

        }
        public bool StartChecking(OperationApi operation)
        {
            if (operation == null)
            {
                throw new ArgumentNullException("operation");
            }
            // Validated is cleared before the save, and it stays cleared even if the save fails.
            // StartDateTime and CheckingState change only on success.
            operation.Validated = false;
            // The same timestamp goes to the writer and onto the object, so the stored start and
            // the in-memory start match exactly.
            DateTime now = DateTime.Now;

            List<OperationApi> operationsToSave = new List<OperationApi>();
            operationsToSave.Add(operation);

            bool result = SaveOperations(operationsToSave, now);

            if (result)
            {
                operation.StartDateTime = now;
                operation.CheckingState = CheckingState.InProgress;
            }

            return result;
        }
        public string StopChecking(OperationApi operation, bool validateOperation = false)
        {
            if (operation == null)
            {
                throw new ArgumentNullException("operation");
            }

            // Calling this before StartChecking, or on any operation not in checking progress,
            // throws BusinessException before anything is changed.
            if (!operation.IsInCheckingProgress())
            {
                throw new BusinessException(BusinessErrorMessage.StartCheckingHasNotBeenCalled);
            }

            operation.Validated = validateOperation;
            DateTime now = DateTime.Now;
            // Elapsed seconds are truncated. For example, a start at 10:00:00 and a stop at
            // 10:02:30.7 gives 150. Validated and Duration are set before the save, so they stay
            // changed even if the save fails.
            operation.Duration = (int)(now - operation.StartDateTime).TotalSeconds;

            List<OperationApi> operationsToSave = new List<OperationApi>();
            operationsToSave.Add(operation);

            bool result = SaveOperations(operationsToSave, null, now);

            if (result)
            {
                operation.EndDateTime = now;
                operation.CheckingState = CheckingState.Stopped;
            }

            // On success the duration is returned as text, such as "150". On failure an empty
            // string is returned, so callers must test for it rather than for null.
            if (result)
            {
                return Convert.ToString(operation.Duration);
            }
            else
            {
                return "";
            }


        }
        public bool CancelChecking(OperationApi operation)
        {
            if (operation == null)
            {
                throw new ArgumentNullException("operation");
            }

            // An operation with no positive Id cannot be deleted, so this throws instead of
            // calling the writer.
            if (operation.Id <= 0)
            {
                throw new ArgumentOutOfRangeException("operation");
            }

            List<int> ids = new List<int>();
            ids.Add(operation.Id);
            // Cancelling removes the record entirely rather than stopping it. The state returns to
            // NotStarted only when the writer reports a deletion.
            bool result = DeleteOperations(ids);

            if (result)
            {
                operation.CheckingState = CheckingState.NotStarted;
            }

            return result;
        }
        public bool ValidateChecking(List<OperationApi> operations)
        {
            if (operations == null)
            {
                throw new ArgumentNullException("operations");
            }

            // Every operation is marked validated before the save, and the flags are not reset if
            // the save fails.
            operations.ForEach(
            ope => {
                if (!ope.Validated)
                {
                    ope.Validated = true;
                }
            });

            bool result = SaveOperations(operations);

            if (result)
            {
                // After a successful save every operation is validated, so each one that is not
                // already NotStarted is set back to NotStarted.
                foreach (OperationApi operation in operations)
                {
                    if (operation.Validated)
                    {
                        if (operation.CheckingState != CheckingState.NotStarted)
                        {
                            operation.CheckingState = CheckingState.NotStarted;
                        }
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Returns the employee's day total as computed by the info reader, or 0 when there is no
        /// result. wsId is passed through unchanged; its default is -1.
        /// </summary>
        public int GetTodayDuration(int empId, int wsId = -1)
        {
            if (empId <= 0)
            {
                throw new ArgumentOutOfRangeException("empId");
            }

            int retVal = 0;

            using (OperationInfoReader reader = new OperationInfoReader())
            {
                OperationInfoReaderArgs args = new OperationInfoReaderArgs();
                args.EmployeeId = empId;
                args.WsId = wsId;
                args.InfoRequired = OperationInfoRequired.EmployeeDayDuration;

                OperationInfoReaderResult results = reader.Run(args);

                if (results != null)
                {
                    retVal = results.ResultAsInt;
                }
            }

            return retVal;
        }
        public List<OperationApi> GetTodayOperationDetails(int empId, int wsId = -1)
        {
            if (empId <= 0)
            {
                throw new ArgumentOutOfRangeException("empId");
            }

            List<OperationApi> retVal = null;

            using (OperationReader reader = new OperationReader())
            {
                DateTime startDateTime = default(DateTime);
                DateTime endDateTime = default(DateTime);
                // The default values are only placeholders, because both are overwritten through
                // the out parameters with today's period bounds.
                DateTimeFunctions.GetTodayPeriod(out startDateTime, out endDateTime);

                OperationReaderArgs args = new OperationReaderArgs();
                args.StartDateTime = startDateTime;
                args.EndDateTime = endDateTime;
                args.EmployeeId = empId;

                // Only operations with Done status inside today's period are requested, so running
                // or pending ones are left out. Returns null when the reader gives no result.
                args.OperationStatus = OperationStatus.Done;
                args.WsId = wsId;
                OperationReaderResult results = reader.Run(args);

                if (results !=null)
                {
                    retVal = results.Operations;
                }
            }

            return retVal;
        }
        #endregion
    }
}
