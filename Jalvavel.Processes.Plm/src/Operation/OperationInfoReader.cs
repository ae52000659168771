/*
 * Reads one piece of operation information per run. OnRun checks and stores the parameters,
 * reports the start, calls RecoverValues and reports completion; on any exception it logs, reports
 * the abort and rethrows. RecoverValues reads every input from the stored parameters field, so it
 * depends on OnRun assigning that field first. The only request handled is the day duration for an
 * employee, a workstation and a day, and the resulting integer is placed in a new result.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Base;
using NormeLin.Base.Operation;
using System;
using Core = ValvoNia;

namespace Jalvavel.Processes.Plm.Operation
{
    /// <summary>
    /// Fonction : Processus de récupération des durees d'operations par jour.
    /// </summary>
    class OperationInfoReader : ApplicationProcess<OperationInfoReaderArgs, OperationInfoReaderResult>
    {
        #region Properties

        /// <summary>
        /// Name
        /// </summary>
        public override string Name
        {
            get
            {
                return ValvoNia.Base.Traduction.TradWord("OperationInfoReader");
            }
        }

        /// <summary>
        /// Text
        /// </summary>
        public override string Text
        {
            get
            {
                return ValvoNia.Base.Traduction.TradWord("ProcessOperationInfoReader");
            }
        }

        /// <summary>
        /// Set by OnRun on each run and read by RecoverValues; it keeps the last run's parameters
        /// between runs.
        /// </summary>
        private RunParam<OperationInfoReaderArgs, OperationInfoReaderResult> operationInfoReaderParams;

        #endregion Properties

        #region Public methodes

        /// <summary>
        /// Ctor
        /// </summary>
        public OperationInfoReader()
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

        /// <summary>
        /// Execution of process.
        /// </summary>
        /// <param name="param">Parameters of process.</param>
        protected override void OnRun(RunParam<OperationInfoReaderArgs, OperationInfoReaderResult> param)
        {
            // Controle parametres
            if (param.Args == null)
            {
                // This check runs before the try block, so a missing Args throws without OnStarted
                // or OnAborted being called.
                throw new ArgumentNullException(@"param ne peut être null");
            }

            operationInfoReaderParams = param;

            OnLog(LogEventType.INFORMATION, Text + @" : OnRun", String.Empty);
            OnStarted(Core.Base.Traduction.TradWord(@"operation"));

            try
            {
                // Initialisation des variables
                InitializeVariable();

                RecoverValues();

                OnLog(Core.Base.Enums.LogEventType.INFORMATION, Text + @" : OnRun Duration", String.Empty);
                base.OnCompleted(Core.Base.Traduction.TradWord("operationTermination"));
            }
            catch (Exception ex)
            {
                OnLog(ex, "Exception " + Text + " : BatchOnRun");
                OnAborted(ex);
                // Rethrowing after OnAborted lets the caller receive the original exception as
                // well as the aborted state.
                throw;
            }
        }

        /// <summary>
        /// Execution of process.
        /// </summary>
        void RecoverValues()
        {
            // For any other InfoRequired value nothing is queried and Result keeps whatever the
            // caller passed in.
            if (operationInfoReaderParams.Args.InfoRequired == OperationInfoRequired.OperationSpecificTime)
            {
                Int32 nbResult;
                nbResult = Operation_Factory.GetOperationDayDuration(operationInfoReaderParams.Args.EmployeeId, operationInfoReaderParams.Args.WsId,operationInfoReaderParams.Args.Day, operationInfoReaderParams.Args.CnxObject);
                // A new result replaces any existing one, and ResultAsInt holds the raw integer
                // returned by the factory.
                operationInfoReaderParams.Result = new OperationInfoReaderResult() { ResultAsInt = nbResult };
            }
        }
        #endregion
    }
}
