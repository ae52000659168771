/*
 * Downloads the machine configuration and the handling configuration from the HMI at the given Ip
 * and stores them in param.Result, marked as coming from the machine. If anything in that step
 * fails, it falls back to deserializing a caller-supplied JSON copy of an earlier machine
 * configuration. The fallback result has no handling configuration, has FromMachine false, and
 * carries the original error message. With no copy, or one that cannot be parsed, it throws
 * NoMachineConfigAvailableException with the matching reason.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using Jalvavel.Hmi.Gateway.Model;
using Jalvavel.Processes;
using System;

namespace Jalvavel.Hmi.Processes
{
    public class GetMachineConfigProcess : ApplicationProcess
    {
        #region Override

        public override string Name => Const.GetMachineConfigProcessName;

        public override string Text => Const.GetMachineConfigProcessDescription;

        #endregion Override

        #region Ctor

        public GetMachineConfigProcess() : base()
        {
            TradStatus = false;
        }

        #endregion Ctor

        #region Protected Methods

        protected override void OnRun(RunParam<object, object> param)
        {
            CloseOnEnd = true;
            //Check params
            var args = param.Args as GetMachineConfigProcessParams;
            // Aborts without setting a result when Args is missing or of another type.
            if (args == null)
            {
                OnAborted(new ArgumentException(Const.GetMachineConfigExceptionParams));
                return;
            }

            MachineConfiguration machineConfiguration = null;
            PlantHandlingConfiguration plantHandlingConfiguration = null;
            try
            {
                using var hmiHelper = new HmiHelper(args.Ip);

                ////Get configs
                OnInitializing(ValvoNia.Base.Traduction.TradWord(Const.GetMachineConfigProcessDownload));

                // Both downloads must succeed: a failure in the second discards the first and goes
                // to the fallback.
                machineConfiguration = hmiHelper.GetMachineConfiguration();

                plantHandlingConfiguration = hmiHelper.GetHandlingConfiguration();

                ////Result
                param.Result = new GetMachineConfigProcessResult(machineConfiguration, plantHandlingConfiguration, true);
            }
            catch (Exception ex)
            {
                // Load first previous
                if (!string.IsNullOrWhiteSpace(args.PreviousConfig))
                {
                    // Only the machine configuration can be restored from PreviousConfig, so the
                    // handling configuration is null and the first error's message travels in
                    // Error.
                    try
                    {
                        // The JSON literal null deserializes to null without throwing, which
                        // yields a result with a null configuration.
                        machineConfiguration = JsonConvert.DeserializeObject<MachineConfiguration>(args.PreviousConfig);
                        param.Result = new GetMachineConfigProcessResult(machineConfiguration, null, false, ex.Message);
                        return;
                    }
                    catch
                    {
                        // Any parse error is replaced by PreviousCorrupted, and neither the parse
                        // error nor the machine error is kept as InnerException.
                        throw new NoMachineConfigAvailableException(NoMachineConfigAvailableException.ReasonEnum.PreviousCorrupted);
                    }
                }

                // Reached when PreviousConfig is null, empty or whitespace.
                throw new NoMachineConfigAvailableException(NoMachineConfigAvailableException.ReasonEnum.MachineFailedAndNoPreviousProvided);
            }
        }

        #endregion Protected Methods
    }

    public class GetMachineConfigProcessParams
    {
        public string Ip { get; set; }

        public string PreviousConfig { get; set; }
    }

    public class GetMachineConfigProcessResult
    {
        #region Public Properties

        public MachineConfiguration MachineConfiguration { get; set; }

        public PlantHandlingConfiguration HandlingConfiguration { get; set; }

        public bool FromMachine { get; private set; }

        public string Error { get; private set; } = string.Empty;

        #endregion Public Properties

        #region Ctor

        public GetMachineConfigProcessResult(MachineConfiguration machineConfiguration, PlantHandlingConfiguration handlingConfiguration, bool fromMachine, string error = null)
        {
            MachineConfiguration = machineConfiguration;

            HandlingConfiguration = handlingConfiguration;

            FromMachine = fromMachine;

            // This overwrites the string.Empty initializer, so Error is null on a successful
            // machine download.
            Error = error;
        }

        #endregion Ctor
    }

    public class NoMachineConfigAvailableException : Exception
    {
        public enum ReasonEnum
        {
            Undefined = 0,
            MachineFailedAndNoPreviousProvided = 1,
            PreviousCorrupted = 2
        }

        #region Public Properties

        public ReasonEnum Reason { get; private set; }

        #endregion Public Properties

        #region Ctor

        /// <summary>
        /// The base constructor gets no message, so only Reason distinguishes the two failure
        /// cases.
        /// </summary>
        public NoMachineConfigAvailableException(ReasonEnum reason)
        {
            Reason = reason;
        }

        #endregion Ctor
    }
}
