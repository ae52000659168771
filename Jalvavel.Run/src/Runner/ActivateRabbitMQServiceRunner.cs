/*
 * Binds the RabbitMQ service activation process to its RunProgramProcess identifier and builds
 * each new process from the current SoftStyle value, cast to int for the constructor.
 */
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.ProgramManager;

namespace Jalvavel.Run.Runner
{
    internal class ActivateRabbitMQServiceRunner : BaseProcess<RabbitMQServiceActivationProcess>
    {
        public ActivateRabbitMQServiceRunner()
             : base(RunProgramProcess.RabbitMQServiceActivationProcess)
        {

        }

        protected override RabbitMQServiceActivationProcess GetNewProcess()
        {
            return new RabbitMQServiceActivationProcess((int)Variables.SoftStyle);
        }
    }
}
