/*
 * Lists the available process runners and finds one by process type, while an instance runs as an
 * application process taking a ProcessListArgs. GetProcess scans a fresh array from GetAllProcess
 * and returns the first runner whose Process matches, or null. Cancelling first cancels any held
 * runner, then runs the base cancellation.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using Jalvavel.Forms;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.ProgramManager;
using Jalvavel.Run.Runner;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Run
{
    public partial class ProcessList : ApplicationProcess<ProcessListArgs, object>
    {
        private BaseProcessRunner _process = null;

        /// <summary>
        /// The parameterless constructor passes false for closeOnEnd.
        /// </summary>
        public ProcessList(bool closeOnEnd)
        {
            this.TradStatus = false;
            CloseOnEnd = closeOnEnd;
        }

        public ProcessList() : this(false) { }

        /// <summary>
        /// Donne le nom du programme
        /// </summary>
        public override string Name { get { return "Jalvavel.Run.ProcessList"; } }

        public override string Text => base.Text;

        protected override void OnCancel()
        {
            // Skips runner cancellation when no runner is held.
            if (_process != null)
            {
                _process.CancelProcess();
            }
            base.OnCancel();
        }

        /// <summary>
        /// With duplicate process types, the runner listed first wins.
        /// </summary>
        public static BaseProcessRunner GetProcess(RunProgramProcess processType)
        {
            foreach (var item in ProcessList.GetAllProcess())
            {
                if (item.Process == processType)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Builds new runner instances on every call, so callers never share them.
        /// </summary>
        public static BaseProcessRunner[] GetAllProcess()
        {
            return new List<BaseProcessRunner> {
                new PlateNestingTechnosCheckerRunner(),
                new BackupToSteelProcessRunner(),
                new WsMemoryDumpRunner(),
                new ActivateRabbitMQServiceRunner(),
                new ResetRabbitMQServiceRunner(),
                new PostImportProcessRunner(),
                new PowerShellScriptRunnerProcessRunner()
            }.ToArray();
        }
    }

    public class ProcessListArgs
    {
        private ProcessArgs[] _Processlist;
        public ProcessArgs[] Process
        {
            get { return _Processlist; }
        }

        /// <summary>
        /// Keeps the caller's array itself, not a copy, so later changes to it show through
        /// Process.
        /// </summary>
        public ProcessListArgs(ProcessArgs[] process)
        {
            _Processlist = process;
        }
    }
}
