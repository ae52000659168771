/*
 * Serves as an overridable base for message commands: ProcessCommand returns null here unless a
 * derived class overrides it.
 */
using Jalvavel.RabbitMQ.Model;

namespace Jalvavel.InterfaceService.MessageServiceCommand
{
    public class ServiceCommand
    {
        #region Constructor

        public ServiceCommand()
        { }
        #endregion

        #region Template functions

        public virtual MessageCommandResult ProcessCommand(MessageCommandArgs serviceCommand)
        {
            return null;
        }
        #endregion
    }
}
