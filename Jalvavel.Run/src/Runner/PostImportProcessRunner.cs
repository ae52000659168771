/*
 * Binds the post-import process to its RunProgramProcess identifier, and the GetNewProcess
 * override returns a new PostImportProcess built without arguments.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Plm.PostImport;
using Jalvavel.Processes.ProgramManager;

namespace Jalvavel.Run.Runner
{
    internal class PostImportProcessRunner : BaseProcess<PostImportProcess>
    {
        public PostImportProcessRunner()
            : base(RunProgramProcess.PostImportProcess)
        {

        }

        protected override PostImportProcess GetNewProcess()
        {
            return new PostImportProcess();
        }
    }
}
