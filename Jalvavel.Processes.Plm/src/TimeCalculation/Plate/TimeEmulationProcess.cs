/*
 * Runs a machine-emulation time calculation for plates as an application process, driven entirely
 * by OnRun. The constructor only stores the Minosse folder, the processor folder, an optional
 * workstation IP address and an optional FNC file path. OnRun checks both folders and the run
 * argument, then picks one of two modes from the EmulatorMode argument. In snapshot extraction a
 * MinosseTTSTimeCalc built with the workstation address refreshes the snapshots, and its log
 * events are routed through the two private OnLog adapters. In emulation the same class computes
 * times for the FNC file, and the outcome is reported as completed, cancelled or aborted.
 */
using System;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using VelviLor;
using Jalvavel.Processes.Plm.Minosse;
using Jalvavel.Processes.Plm.Melbevan;

namespace Jalvavel.Processes.Plm.TimeCalculation.Plate
{
    /// <summary>
    /// Processo di calcolo dei tempi delle emulazioni delle macchine
    /// </summary>
    public class TimeEmulationProcess : ApplicationProcess, IDisposable
    {
        /// <summary>
        /// <see cref="IApplicationProcess.Name"/>
        /// </summary>
        public override string Name => "Time Calc Plate";

        /// <summary>
        /// <see cref="IApplicationProcess.Text"/>
        /// </summary>
        public override string Text => "Plate time calc system";

        /// <summary>
        /// Percorso Minosse.
        /// </summary>
        public string MinossePath { get; private set; }

        /// <summary>
        /// Percorso Processor.
        /// </summary>
        public string ProcessorPath { get; private set; }

        /// <summary>
        /// Indirizzo IP Work Station.
        /// </summary>
        public string WsIpAddress { get; private set; }

        /// <summary>
        /// Percorso file FNC.
        /// </summary>
        public string FncFilelPath { get; private set; }

        /// <summary>
        /// Costruttore per instanziare il processo di calcolo dei tempi delle emulazioni delle macchine.
        /// </summary>
        /// <param name="minossePathParam"></param>
        /// <param name="processorPathParam"></param>
        /// <param name="workstationAddress"><see cref="WsIpAddress"/></param>
        /// <param name="fncFilePathParam"><see cref="FncFilelPath"/></param>
        public TimeEmulationProcess(string minossePathParam, string processorPathParam, string workstationAddress = null, string fncFilePathParam = null)
        {
            // Nothing is validated here; empty or missing values are only detected when OnRun
            // runs, so a badly configured instance can be created without error.
            ProcessorPath = processorPathParam;
            FncFilelPath = fncFilePathParam;
            WsIpAddress = workstationAddress;
            MinossePath = minossePathParam;
        }

        /// <summary>
        /// <see cref="IApplicationProcess.Run"/>
        /// </summary>
        protected override void OnRun(RunParam<object, object> param)
        {
            // The log call and the started notification come before the try block, so an exception
            // raised by either would not reach the abort handler below.
            OnLog(LogEventType.Debug, Text + " avviato.");
            OnStarted("Processo avviato.");
            // Failed checks end the run early as a cancellation, while any exception thrown in
            // this block, including the ArgumentNullExceptions below for a missing IP address, FNC
            // path or unknown mode, falls to the outer catch and ends as an abort.
            try
            {
                OnInitializing("Avvio procedura.");
                if (string.IsNullOrWhiteSpace(ProcessorPath))
                {
                    OnLog(LogEventType.Error, "Percorso processor non valido.");
                    OnCancelled("Operazione annullata!");
                    return;
                }
                if (!new DirectoryInfo(ProcessorPath).Exists)
                {
                    OnLog(LogEventType.Error, "Percorso processor non valido: " + ProcessorPath);
                    OnCancelled("Operazione annullata!");
                    return;
                }
                // Besides the folder itself existing, it must contain ProcessorPC.exe; only the
                // file's existence is checked here.
                var directoryProcessor = new FileInfo(Path.Combine(ProcessorPath, "ProcessorPC.exe"));
                if (!directoryProcessor.Exists)
                {
                    OnLog(LogEventType.Error, "Percorso non valido: " + ProcessorPath);
                    OnCancelled("Operazione annullata!");
                    return;
                }
                // The Minosse folder gets the same blank and existence checks as the processor
                // folder, but no particular file inside it is required.
                if (string.IsNullOrWhiteSpace(MinossePath))
                {
                    OnLog(LogEventType.Error, "Percorso Minosse non valido.");
                    OnCancelled("Operazione annullata!");
                    return;
                }
                if (!new DirectoryInfo(MinossePath).Exists)
                {
                    OnLog(LogEventType.Error, "Percorso Minosse non valido: " + MinossePath);
                    OnCancelled("Operazione annullata!");
                    return;
                }
                // Only a non-null argument whose runtime type is EmulatorMode passes; anything
                // else is a cancellation.
                if (param.Args == null || !(param.Args is EmulatorMode))
                {
                    OnLog(LogEventType.Error, "Parametro inserito non valido.");
                    OnCancelled("Operazione annullata!");
                    return;
                }
                // Undefined, or any value other than the two modes handled below, falls through to
                // the throw at the end of the try block.
                var mode = param.Args.ToEnumType(EmulatorMode.Undefined);
                if (mode == EmulatorMode.ExtractSnapshots)
                {
                    OnLog(LogEventType.Info, "Modalità di emulazione: ESTRAZIONE DEGLI SNAPSHOTS.");
                    // The address is required only in this mode; the exception is thrown before
                    // the inner try, so the outer catch reports it as an abort rather than a
                    // cancellation.
                    if (string.IsNullOrWhiteSpace(WsIpAddress))
                    {
                        throw new ArgumentNullException(nameof(WsIpAddress), "Indirizzo IP Work Station non valido.");
                    }
                    OnLog(LogEventType.Info, "Percorso Minosse: " + MinossePath);
                    OnLog(LogEventType.Info, "Percorso Processor: " + ProcessorPath);
                    OnLog(LogEventType.Info, "Indirizzo ip work station: " + WsIpAddress);
                    try
                    {
                        // The null fourth argument and the process itself are passed the same way
                        // in the emulation branch.
                        using (var time = new MinosseTTSTimeCalc(
                            MinossePath,
                            ProcessorPath,
                            WsIpAddress,
                            null,
                            this))
                        {
                            // Both events are handled by the private OnLog overloads at the end of
                            // the class, which adapt the event signatures to the base logging
                            // methods.
                            time.LogEvent += OnLog;
                            time.LogException += OnLog;
                            OnLog(LogEventType.Info, "Avvio aggiornamento snapshots");
                            OnProgressChanged(-1, "Aggiornamento snapshot");
                            // Any non-zero result counts as failure and ends the run as cancelled
                            // with no extra log line; only zero leads to completion.
                            if (time.RefreshSnapshots() != 0)
                            {
                                OnCancelled("Operazione annullata!");
                                return;
                            }
                            //
                            // Ok! Operazione completata.
                            //
                            OnLog(LogEventType.Info, "Procedura completata con successo");
                            OnCompleted("Operazione completata.");
                        }
                    }
                    catch (Exception e)
                    {
                        // Exceptions from creating, refreshing or disposing the calculator are
                        // classified below and always end as a cancellation, not an abort.
                        OnLog(LogEventType.Warning, "ESTRAZIONE DEGLI SNAPSHOTS FALLITA");
                        // Missing files and unlicensed features get a short warning with the
                        // exception message or the feature name; any other exception is logged in
                        // full with the process text.
                        if (e is FileNotFoundException)
                        {
                            OnLog(LogEventType.Warning, "File non trovato: '" + e.Message + "'.");
                        }
                        else if (e is ProtectException)
                        {
                            var exception = e as ProtectException;
                            OnLog(LogEventType.Warning, "Feature non licenziata: '" + exception.Feature.Name + "'.");
                        }
                        else
                        {
                            OnLog(e, "Errore nell'estrazione degli snapshots nel processo '" + Text + "'.");
                        }
                        OnCancelled("Operazione annullata!");
                    }
                    // Reached after completion or after the catch, so the emulation checks below
                    // never run in snapshot mode.
                    return;
                }
                if (mode == EmulatorMode.Emulator)
                {
                    OnLog(LogEventType.Info, "Modalità di emulazione: EMULAZIONE.");
                    // The FNC path is required only in this mode, while the workstation address
                    // may still be null here and is passed on unchanged.
                    if (string.IsNullOrWhiteSpace(FncFilelPath))
                    {
                        throw new ArgumentNullException(nameof(FncFilelPath), "Percorso file FNC non valido.");
                    }
                    string resultString = string.Empty;
                    OnLog(LogEventType.Info, "Percorso Minosse: " + MinossePath);
                    OnLog(LogEventType.Info, "Percorso Processor: " + ProcessorPath);
                    OnLog(LogEventType.Info, "Percorso file fnc: " + FncFilelPath);
                    // Like the snapshot branch this instance is wrapped in using, so it is
                    // disposed here.
                    using (var minosse = new MinosseTTSTimeCalc(MinossePath, ProcessorPath, WsIpAddress, null, this))
                    {
                        OnLog(LogEventType.Info, "Avvio Emulazione.");
                        // There is no local catch in this branch, so an exception from GetTimes or
                        // from disposal reaches the outer handler and ends as an abort.
                        minosse.GetTimes(FncFilelPath, out resultString);
                        OnLog(LogEventType.Info, "Procedura completata con successo");
                        // The completion text is translated through Traduction.TradWord before
                        // being reported.
                        OnCompleted(Traduction.TradWord("fine emulazione"));
                        return;
                    }
                }
                // Only reached when the mode is neither ExtractSnapshots nor Emulator; the outer
                // catch turns this into an abort.
                throw new ArgumentNullException(nameof(param), "Modalità non valida.");
            }
            catch (Exception e)
            {
                // The exception is logged with the process text first and then passed to the abort
                // notification.
                OnLog(e, "Errore imprevisto nel processo '" + Text + "'.");
                OnAborted(e);
            }
        }

        /// <summary>
        /// Adapter for the calculator's LogEvent: forwards level and message, packing the origin
        /// and the message type, in that order, into the base method's extra-argument array.
        /// </summary>
        private void OnLog(LogEventType logEventType, string message, string from, string messageType)
        {
            base.OnLog(logEventType, message, new object[] { from, messageType });
        }

        /// <summary>
        /// Adapter for LogException: only the exception and the origin text are passed to the base
        /// method, so message and ignoreIfAlreadyLogged do not reach it.
        /// </summary>
        private void OnLog(Exception exception, string from, string message, bool ignoreIfAlreadyLogged)
        {
            base.OnLog(exception, from);
        }
    }
}
