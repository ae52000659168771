namespace Jalvavel.Processes
{
    using RabbitMQ.Helper;

	using Base;
	using ProgramManager.Params;
	
    /// <summary>
    /// Represents third party RabbitMQ service reset with environement applied.
    /// </summary>
    [ApplicationProcessDescription("Service messagerie", "RabbitMQ")]
    public class RabbitMQServiceResetProcess : SpRunProcess<ResetRabbitMQServiceArgs>
    {
        /// <summary>
        /// Retourne le libellé de l'opération en cours.
        /// </summary>
        public override string Name
        {
            get { return Strings.RabbitMQServiceReset; }
        }

        /// <summary>
        /// Initialise une instance de la classe <see cref="RabbitMQServiceResetProcess"/>
        /// </summary>
        /// <param name="softStyle">Thème applicatif.</param>
        public RabbitMQServiceResetProcess(int softStyle)
            : base(softStyle)
        {
			// Turns off status translation for this process.
			this.TradStatus = false;
        }
        
        /// <summary>
        /// Réalise le post traitement.
        /// </summary>
        protected override void OnAfter(ResetRabbitMQServiceArgs paramRabbit)
        {
            // Base post-processing runs first so the reset only starts after the inherited steps.
            base.OnAfter(paramRabbit);
            // Completion is signalled before the reset, so listeners see it while progress and log
            // messages from the reset still follow.
            OnCompleted(string.Empty);
            // Reset service
            ServiceManager.Reset(paramRabbit.AppVHosts, paramRabbit.ServerName, paramRabbit.UserName, paramRabbit.Password, OnProgressChanged, OnLog);
        }

    }
}
