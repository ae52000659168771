/*
 * Runs the memory dump process under the WsMemoryDump program entry: the constructor hands that
 * entry to the base class, and GetNewProcess supplies the process instance.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.ProgramManager;

namespace Jalvavel.Run.Runner
{
    public class WsMemoryDumpRunner : BaseProcess<WsMemoryDumpProcess>
    {
        /// <summary>
        /// Ties this runner to the MemoryDumpProcess program entry.
        /// </summary>
        public WsMemoryDumpRunner()
            : base(RunProgramProcess.WsMemoryDump)
        {

        }

        protected override WsMemoryDumpProcess GetNewProcess()
        {
            // Each call builds a fresh process with no constructor arguments.
            return new WsMemoryDumpProcess();
        }
    }
}
