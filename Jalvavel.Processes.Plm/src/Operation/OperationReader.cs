/*
 * Loads operations and maps them to the API model. OnRun stores the parameters in a field that
 * every helper reads, then chooses one retrieval path. It loads by operation id when OperationId
 * is positive, or the employee's not validated operations when only an employee is given with
 * status NotStarted, or otherwise runs the feedback query over the start and end window. All three
 * paths pass factory rows through the table overload of GetOperations, which maps each row and may
 * set its checking state.
 */
using System;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Base;
using NormeLin.Base.Operation;
using System.Linq;
using System.Collections.Generic;
using Jalvavel.Processes.Plm.Ancillary;
using Core = ValvoNia;

namespace Jalvavel.Processes.Plm.Operation
{
    using Operation = Jalvavel.Processes.Api.Model.Operation;

    /// <summary>
    /// Fonction : Processus de récupération des operations.
    /// </summary>
    class OperationReader : ApplicationProcess<OperationReaderArgs, OperationReaderResult>
    {
        #region Properties

        /// <summary>
        /// Name
        /// </summary>
        public override string Name
        {
            get
            {
                return ValvoNia.Base.Traduction.TradWord("OperationReader");
            }
        }

        /// <summary>
        /// Text
        /// </summary>
        public override string Text
        {
            get
            {
                return ValvoNia.Base.Traduction.TradWord("ProcessOperationReader");
            }
        }

        /// <summary>
        /// Assigned at the start of OnRun. The GetOperations overloads and GetOperationById read
        /// Args from it, so they must not run before OnRun.
        /// </summary>
        private RunParam<OperationReaderArgs, OperationReaderResult> operationReaderParams;

        #endregion Properties

        #region Public methodes

        /// <summary>
        /// Ctor
        /// </summary>
        public OperationReader()
        {
            TradStatus = false;
        }

        /// <summary>
        /// InitializeVariable
        /// </summary>
        void InitializeVariable()
        {
            NbProcessed = 0;
        }

        ///<summary>
        /// Get one operation from his Id
        /// </summary>
        /// <param name="operationId"></param>
        /// <returns></returns>
        Jalvavel.Processes.Api.Model.Operation GetOperationById(int operationId)
        {
            // The id is wrapped in a one-element array for the factory. This path only runs when
            // OperationId is above 0, so an unknown id makes the table overload throw
            // OperationIdUnknown instead of returning an empty list.
            List<Jalvavel.Processes.Api.Model.Operation> operations = GetOperations(Operation_Factory.GetByIds(new[] { operationId }, operationReaderParams.Args.CnxObject));
            if (operations != null && operations.Count > 0)
                return operations.First();
            return null;
        }

        /// <summary>
        /// Get operations for day
        /// </summary>
        /// <param name="wsId"></param>
        /// <param name="employeeId"></param>
        /// <param name="dayStart"></param>
        /// <param name="dayEnd"></param>
        /// <param name="operationStatus"></param>
        /// <param name="debug"></param>
        /// <returns></returns>
        private List<Operation> GetOperations(Int32 wsId, Int32 employeeId, DateTime dayStart, DateTime dayEnd, OperationStatus? operationStatus, bool debug = false)
        {
            // Forwards the workstation, employee, window and status to the feedback query together
            // with the fixed arguments -1 and false; OnRun passes true for debug.
            return GetOperations(Operation_Factory.GetOperationsFeedback(wsId, employeeId, dayStart, dayEnd, -1, false, operationStatus, debug));
        }


        /// <summary>
        /// Get not validated operations of employee
        /// </summary>
        /// <returns></returns>
        private List<Operation> GetOperations(Int32 employeeId)
        {
            // Only the employee identifier reaches this query; the window, workstation and status
            // in Args are not used.
            return GetOperations(Operation_Factory.GetNotValidatedForEmployee(employeeId));
        }

        /// <summary>
        /// Get Operations
        /// </summary>
        /// <param name="operationsOperation_Rows"></param>
        /// <returns></returns>
        private List<Operation> GetOperations(Operation_Table operationsOperation_Rows)
        {

            // The unknown-id error is raised only when an id was requested and no rows came back.
            // On the other paths an empty table yields an empty list.
            if (operationReaderParams.Args.OperationId > 0 && (operationsOperation_Rows == null || operationsOperation_Rows.Count <= 0))
            {
                throw new Core.Base.Exceptions.BusinessException(BusinessErrorMessage.OperationIdUnknown);
            }

            List<Operation> operations = new List<Operation>();
            foreach (Operation_Row operationRow in operationsOperation_Rows)
            {
                // Null rows are skipped, so the returned list can be shorter than the table.
                if (operationRow == null)
                {
                    continue;
                }

                // Mapping
                Operation operation = Mappers.OperationRowToOperation(operationRow);

                // Contrôle CSS
                if (operationReaderParams.Args.OperationStatus == OperationStatus.NotStarted)
                {
                    // The checking state is set only when the requested status is NotStarted and
                    // the operation is not validated; otherwise it stays as the mapper left it.
                    if (operation.Validated == false)
                    {
                        // An end date later than DateTime.MinValue selects
                        // AllHerbBetweenStartDateTimeAndEndDateTimeInParameter, and an operation
                        // without one gets CheckingProgress.
                        if (operation.EndDateTime.ToDateTime(true) > DateTime.MinValue)
                        {
                            operation.CheckingState = CheckingState.AllHerbBetweenStartDateTimeAndEndDateTimeInParameter;
                        }
                        else
                        {
                            operation.CheckingState = CheckingState.CheckingProgress;
                        }
                    }
                }

                operations.Add(operation);
            }
            return operations;
        }

        /// <summary>
        /// Execution of process.
        /// </summary>
        /// <param name="param">Parameters of process.</param>
        protected override void OnRun(RunParam<OperationReaderArgs, OperationReaderResult> param)
        {
            // Controle parametres
            if (param.Args == null)
            {
                throw new ArgumentNullException(@"param ne peut être null");
            }

            operationReaderParams = param;

            OnLog(LogEventType.INFORMATION, Text + @" : OnRun", String.Empty);
            OnStarted(Core.Base.Traduction.TradWord(@"operation"));

            try
            {
                // Initialisation des variables
                InitializeVariable();

                List<Operation> operations = null;

                // A positive operation id takes precedence, and EmployeeId, WsId and the window
                // are then ignored.
                if (operationReaderParams.Args.OperationId > 0)
                {
                    operations = new List<Operation>();
                    operations.Add(GetOperationById(operationReaderParams.Args.OperationId));

                }

                else if (operationReaderParams.Args.EmployeeId > 0 || operationReaderParams.Args.WsId > 0)
                {
                    // For example, EmployeeId 5 with WsId 0 and status NotStarted takes the not
                    // validated query. The same request with WsId 3, or with any other status,
                    // takes the feedback query.
                    if (operationReaderParams.Args.WsId <= 0 && operationReaderParams.Args.OperationStatus == OperationStatus.NotStarted)
                    {
                        operations = GetOperations(operationReaderParams.Args.EmployeeId);
                    }
                    else
                    {
                        operations = GetOperations(operationReaderParams.Args.WsId,
                    operationReaderParams.Args.EmployeeId,
                    operationReaderParams.Args.StartDateTime,
                    operationReaderParams.Args.EndDateTime,
                    operationReaderParams.Args.OperationStatus, true);
                    }
                }

                // When no identifier is positive, operations stays null; a null or empty list
                // leaves Result untouched.
                if (operations != null && operations.Count > 0)
                {
                    // Résultat
                    if (operationReaderParams.Result == null)
                    {
                        // A Result supplied by the caller is kept as it is, and its Operations are
                        // not replaced.
                        operationReaderParams.Result = new OperationReaderResult();
                        operationReaderParams.Result.Operations = operations;
                    }
                }

                OnLog(Core.Base.Enums.LogEventType.INFORMATION, Text + @" : OnRun fin", String.Empty);
                base.OnCompleted(Core.Base.Traduction.TradWord("operationTermination"));
            }
            catch (Exception ex)
            {
                OnLog(ex, "Exception " + Text + " : BatchOnRun");
                OnAborted(ex);
                // Rethrowing keeps the original stack after the process is marked aborted.
                throw;
            }
        }

        #endregion
    }
}
