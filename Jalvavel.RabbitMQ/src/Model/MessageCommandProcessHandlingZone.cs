/*
 * Request for CommandProcessHandlingZone, naming a project, drawing, assembly and piece as
 * strings.
 */
using Jalvavel.RabbitMQ.Helper;

namespace Jalvavel.RabbitMQ.Model
{
    public class MessageCommandProcessHandlingZone : MessageCommandArgs
    {
        public string Project { get; set; }
        public string Drawing { get; set; }
        public string Assembly { get; set; }
        public string Piece { get; set; }

        public MessageCommandProcessHandlingZone()
        {
            MessageCommandType = MessageCommand.CommandProcessHandlingZone;
        }

    }
}
