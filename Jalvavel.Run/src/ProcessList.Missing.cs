using System;
using ValvoNia.Base.Enums;
using Jalvavel.Processes;
using Jalvavel.Processes.ProgramManager;

namespace Jalvavel.Run
{
    public partial class ProcessList
    {
        /// <summary>
        /// In no part; written from Program.Run and ApplicationProcessList (172): runs each process of the file in turn
        /// through the runner of its type, handing on its progress and log. A type that no runner holds is refused
        /// with an error line and the list goes on.
        /// </summary>
        protected override void OnRun(RunParam<ProcessListArgs, object> param)
        {
            foreach (ProcessArgs args in param.Args.Process)
            {
                _process = GetProcess(args.ProcessType);
                if (_process == null)
                {
                    OnLog(LogEventType.Error, "Unknown process", args.ProcessType.ToString());
                    continue;
                }

                _process.ProgressChanged += OnProgressChanged;
                _process.Log += OnLog;
                try
                {
                    _process.Run(args);
                }
                finally
                {
                    _process.ProgressChanged -= OnProgressChanged;
                    _process.Log -= OnLog;
                    _process = null;
                }
            }
        }
    }
}
