/*
 * Runs the backup-to-steel process under the BackupDataBase program entry: the constructor hands
 * that entry to the base class, and GetNewProcess supplies the process instance.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.ProgramManager;

namespace Jalvavel.Run.Runner
{
    public class BackupToSteelProcessRunner : BaseProcess<BackupToSteelProcess>
    {
        /// <summary>
        /// Ties this runner to the BackupToSteelProcess program entry.
        /// </summary>
        public BackupToSteelProcessRunner()
            : base(RunProgramProcess.BackupDataBase)
        {

        }

        protected override BackupToSteelProcess GetNewProcess()
        {
            // Each call builds a fresh process with no constructor arguments.
            return new BackupToSteelProcess();
        }
    }
}
