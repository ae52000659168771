/*
 * Drives a ProcessDomain held by Isolated for process type T. The constructor stores the init
 * options and creates the holder, and Run forwards the caller's static Variables, log writers,
 * module source and ini buffers before running T with the given arguments.
 */
using System;
using ValvoNia.Base;
using static ValvoNia.Base.Log;
using ValvoNia.Base.Module;
using ValvoNia.Base.Remoting;
using ValvoNia.Base.Tools;
using NormeLin.Base.Param;

namespace Jalvavel.Processes.Base
{
    /// <summary>
    /// T reaches the domain only as a Type passed to Init; the new() constraint matches
    /// ProcessDomain creating it with Activator.CreateInstance.
    /// </summary>
    public class ProcessDomainRunner<T> : IDisposable
        where T : IApplicationProcess, new()
    {
        #region Fields

        private Isolated<ProcessDomain> processDomainFactory = null;
        private bool writeInitFiles = true;
        private Win32ApplicationContextMode applicationContextMode = Win32ApplicationContextMode.Process;

        #endregion Fields

        #region Methods

        public ProcessDomainRunner(bool writeInitFiles = true, Win32ApplicationContextMode applicationContextMode = Win32ApplicationContextMode.Process)
        {
            this.writeInitFiles = writeInitFiles;
            this.applicationContextMode = applicationContextMode;
            processDomainFactory = new Isolated<ProcessDomain>("");
        }

        public object Run(object args)
        {
            object o = null;
            // Any exception from the four calls is logged and swallowed, so a null result can mean
            // either a failure or a null returned by the process.
            try
            {
                processDomainFactory.Object.Init(
                            typeof(T), Variables.ModuleName, Variables.LogArgs, Variables.GetEntryAssembly(), Variables.ServerKey, ModuleManager.Manager.GetSource(), writeInitFiles, applicationContextMode);
                processDomainFactory.Object.SetListener(
                    Log.GetTraceWriter(), Log.GetErrorWriter(), Log.GetWarningWriter(), Log.GetInformationWriter(), Log.GetDebugWriter(), Log.GetFatalWriter());
                processDomainFactory.Object.InitTelsazoMacros(Variables.RobotIniFileBuffer, Variables.MillIniFileBuffer, Variables.StozzaIniFileBuffer);
                o = processDomainFactory.Object.Run(args);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "", "", false);
            }
            return o;
        }

        public void Dispose()
        {
            // Clearing the field after disposing makes a second Dispose do nothing.
            if (processDomainFactory != null)
            {
                processDomainFactory.Dispose();
                processDomainFactory = null;
            }
        }

        #endregion Methods
    }
}
