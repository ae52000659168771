/*
 * Base class for message command handlers. The default ProcessCommand returns null, so subclasses
 * override it.
 */
using Jalvavel.RabbitMQ.Model;

namespace Jalvavel.InterfaceService.MessageServiceRequest
{
    public class ServiceRequest
    {
        public ServiceRequest()
        {

        }
        public virtual MessageCommandResult ProcessCommand(MessageCommandArgs serviceCommand, int wsId) => null;
    }
}
