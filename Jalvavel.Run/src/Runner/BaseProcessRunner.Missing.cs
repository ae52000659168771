using System;
using ValvoNia.Base.Enums;
using Jalvavel.Processes;
using Jalvavel.Processes.ProgramManager;

namespace Jalvavel.Run.Runner
{
    /// <summary>
    /// In no part; written from its callers (ProcessList and the runners): one runner a process type, which runs the
    /// process that its ProcessArgs name and hands on the process's progress and log.
    /// </summary>
    public abstract class BaseProcessRunner
    {
        protected BaseProcessRunner(RunProgramProcess process)
        {
            Process = process;
        }

        public RunProgramProcess Process { get; }

        public ProcessArgs Args { get; private set; }

        public event ProgressChangedEventHandler ProgressChanged;

        public event LogEventHandler Log;

        public void Run(ProcessArgs args)
        {
            Args = args;
            OnRun();
        }

        protected abstract void OnRun();

        public abstract void CancelProcess();

        protected void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressChanged?.Invoke(sender, e);
        }

        protected void OnLog(object sender, LogEventArgs e)
        {
            Log?.Invoke(sender, e);
        }
    }

    /// <summary>
    /// A runner whose process is a new T a run, run on the runner's Args.
    /// </summary>
    public abstract class BaseProcess<T> : BaseProcessRunner where T : IApplicationProcess
    {
        private T _process;

        protected BaseProcess(RunProgramProcess process)
            : base(process)
        {
        }

        protected abstract T GetNewProcess();

        protected override void OnRun()
        {
            _process = GetNewProcess();
            try
            {
                _process.ProgressChanged += OnProgressChanged;
                _process.Log += OnLog;
                _process.Run(Args);
            }
            finally
            {
                _process.ProgressChanged -= OnProgressChanged;
                _process.Log -= OnLog;
                _process.Dispose();
            }
        }

        public override void CancelProcess()
        {
            if (_process != null)
                _process.CancelProcess();
        }
    }
}
