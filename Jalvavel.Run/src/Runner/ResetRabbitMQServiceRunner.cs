/*
 * Binds the RabbitMQ service reset process to its RunProgramProcess identifier and builds each new
 * process from the current SoftStyle value, cast to int.
 */
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using Jalvavel.Processes.ProgramManager;

namespace Jalvavel.Run.Runner
{
    internal class ResetRabbitMQServiceRunner : BaseProcess<Processes.RabbitMQServiceResetProcess>
    {
        public ResetRabbitMQServiceRunner()
            : base(RunProgramProcess.RabbitMQServiceResetProcess)
        {

        }
        protected override Processes.RabbitMQServiceResetProcess GetNewProcess()
        {
            return new Processes.RabbitMQServiceResetProcess((int)Variables.SoftStyle);
        }
    }
}
