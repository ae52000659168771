/*
 * Reads operation types in one of two modes chosen by TestEnabledOperationType. In test mode it
 * only asks the factory whether active operation types exist and stores that flag in a new result.
 * Otherwise it loads a single type by OperationTypeId when that is positive, else all active types
 * when OnlyEnabled is set, else every type, mapping each row through GetOperationTypes. OnRun
 * reports the start and completion around the work and, on failure, logs, reports the abort and
 * rethrows.
 */
using System;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Base;
using System.Collections.Generic;
using NormeLin.Base.OperationType;
using System.Linq;
using Jalvavel.Processes.Plm.Ancillary;
using Core = ValvoNia;

namespace Jalvavel.Processes.Plm.Operation
{
    /// <summary>
    /// Fonction : Processus de récupération des types d'operations.
    /// </summary>
    class OperationTypeReader : ApplicationProcess<OperationTypeReaderArgs, OperationTypeReaderResult>
    {
        #region Properties

        /// <summary>
        /// Name
        /// </summary>
        public override string Name
        {
            get
            {
                return ValvoNia.Base.Traduction.TradWord("OperationTypeReader");
            }
        }

        /// <summary>
        /// Text
        /// </summary>
        public override string Text
        {
            get
            {
                return ValvoNia.Base.Traduction.TradWord("ProcessOperationTypeReader");
            }
        }

        /// <summary>
        /// Assigned by OnRun before anything reads it; in this class only OnRun reads it.
        /// </summary>
        private RunParam<OperationTypeReaderArgs, OperationTypeReaderResult> operationTypeReaderParams;

        #endregion Properties

        #region Public methodes

        /// <summary>
        /// Ctor
        /// </summary>
        public OperationTypeReader()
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
        /// Get one operation type from his Id
        /// </summary>
        /// <param name="operationTypeId"></param>
        /// <returns></returns>
        Jalvavel.Processes.Api.Model.OperationType GetById(int operationTypeId)
        {
            // Returns the first mapped type, or null when the factory gives a null or empty table
            // or only null rows; no exception is raised for an unknown id.
            List<Jalvavel.Processes.Api.Model.OperationType> operations = GetOperationTypes(OperationType_Factory.GetById(operationTypeId));
            if (operations != null && operations.Count > 0)
                return operations.First();
            return null;
        }

        /// <summary>
        /// Get operation types
        /// </summary>
        /// <param name="operationTypeOperation_Table"></param>
        /// <returns></returns>
        private List<Jalvavel.Processes.Api.Model.OperationType> GetOperationTypes(OperationType_Table operationTypeOperation_Table)
        {
            List<Jalvavel.Processes.Api.Model.OperationType> operations = null;

            // A null table yields null rather than an empty list. OnRun relies on this, because a
            // null list together with a null single type leaves Result unset.
            if (operationTypeOperation_Table != null)
            {
                operations = new List<Jalvavel.Processes.Api.Model.OperationType>();
                foreach (OperationType_Row operationRow in operationTypeOperation_Table)
                {

                    // Null rows are skipped, so a table holding only null rows yields an empty,
                    // non-null list.
                    if (operationRow == null)
                    {
                        continue;
                    }

                    // Mapping
                    Jalvavel.Processes.Api.Model.OperationType operation = Mappers.OperationTypeRowToOperationType(operationRow);

                    operations.Add(operation);

                }

            }
            return operations;
        }

        /// <summary>
        /// Execution of process.
        /// </summary>
        /// <param name="param">Parameters of process.</param>
        protected override void OnRun(RunParam<OperationTypeReaderArgs, OperationTypeReaderResult> param)
        {
            // Controle parametres
            if (param.Args == null)
            {
                throw new ArgumentNullException(@"param ne peut être null");
            }

            operationTypeReaderParams = param;

            OnLog(LogEventType.INFORMATION, Text + @" : OnRun", String.Empty);
            OnStarted(Core.Base.Traduction.TradWord(@"operationType"));

            try
            {
                // Initialisation des variables
                InitializeVariable();


                // Tester s'il ya un type operation enabled
                if (operationTypeReaderParams.Args.TestEnabledOperationType == true)
                {
                    // Test mode ignores OperationTypeId and OnlyEnabled.
                    var result = OperationType_Factory.GetHasOperationsActives();
                    // Résultat
                    operationTypeReaderParams.Result = new OperationTypeReaderResult();
                    // Test mode always replaces Result with a new one whose OperationTypes is left
                    // null. The loading mode instead keeps a Result the caller supplied.
                    operationTypeReaderParams.Result.TestEnabledResult = result;
                }
                else
                {
                    // Recupération des types operations
                    Jalvavel.Processes.Api.Model.OperationType operationType = null;
                    List<Jalvavel.Processes.Api.Model.OperationType> operations = null;
                    if (operationType == null)
                    {
                        // A positive id wins over OnlyEnabled; for example, id 4 with OnlyEnabled
                        // true loads only type 4.
                        if (operationTypeReaderParams.Args.OperationTypeId > 0)
                        {
                            operationType = GetById(operationTypeReaderParams.Args.OperationTypeId);
                        }
                        else if (operationTypeReaderParams.Args.OnlyEnabled == true)
                        {
                            // OnlyEnabled selects GetAllActive; when it is false and no id is
                            // positive, GetAll is used instead.
                            operations = GetOperationTypes(OperationType_Factory.GetAllActive());
                        }
                        else
                        {
                            operations = GetOperationTypes(OperationType_Factory.GetAll());
                        }
                    }

                    // An empty list from the factory still passes this test, so Result can end up
                    // with an empty OperationTypes list.
                    if (operationType != null || operations != null)
                    {
                        // Résultat
                        if (operationTypeReaderParams.Result == null)
                        {
                            operationTypeReaderParams.Result = new OperationTypeReaderResult();

                            // The list branch is checked first. A single loaded type is wrapped in
                            // a one-element list, so callers read both cases through
                            // OperationTypes or GetFirst.
                            if (operations != null)
                            {
                                operationTypeReaderParams.Result.OperationTypes = operations;
                            }
                            else
                            {
                                operationTypeReaderParams.Result.OperationTypes = new List<Jalvavel.Processes.Api.Model.OperationType> { operationType };
                            }
                        }
                    }
                }

                OnLog(Core.Base.Enums.LogEventType.INFORMATION, Text + @" : OnRun fin", String.Empty);
                base.OnCompleted(Core.Base.Traduction.TradWord("operationTypeTermination"));
            }
            catch (Exception ex)
            {
                OnLog(ex, "Exception " + Text + " : BatchOnRun");
                OnAborted(ex);
                // Rethrowing after OnAborted passes the failure to the caller once the process is
                // marked aborted.
                throw;
            }
        }

        #endregion
    }
}
