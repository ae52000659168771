/*
 * Runs a process that activates the messaging service: SpRunProcess decides whether OnAfter runs
 * here, and OnAfter then passes the args' hosts and credentials to ServiceManager.Activate.
 */
using VelviLor;

namespace Jalvavel.Processes.Base
{
	[ApplicationProcessDescription("Service messagerie", "RabbitMQ", true, true)]
	public class RabbitMQServiceActivationProcess : SpRunProcess<Jalvavel.Processes.ProgramManager.Params.ActivateRabbitMQServiceArgs>
	{
		public override string Name {
			get { return "Service messagerie"; }
		}
		public RabbitMQServiceActivationProcess(int softStyle)
			: base(softStyle)
		{
            this.TradStatus = false;
		}

		protected override void OnAfter(Jalvavel.Processes.ProgramManager.Params.ActivateRabbitMQServiceArgs paramRabbit)
		{
			base.OnAfter(paramRabbit);
			// Completion is reported before Activate is called, so an exception from Activate
			// surfaces after the completed message.
			OnCompleted("Pathéo Service started");
			Jalvavel.RabbitMQ.Helper.ServiceManager.Activate(paramRabbit.AppVHosts, paramRabbit.ServerName, paramRabbit.UserName, paramRabbit.Password, OnProgressChanged, OnLog);
		}
	}
}
