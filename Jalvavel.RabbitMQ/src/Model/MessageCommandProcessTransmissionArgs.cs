/*
 * Carries a command line, its arguments and a code page for a transmission command, and the
 * constructor tags the message as ProcessTransmission.
 */
using Jalvavel.RabbitMQ.Helper;

namespace Jalvavel.RabbitMQ.Model
{
    public class MessageCommandProcessTransmissionArgs : MessageCommandArgs
    {
        public MessageCommandProcessTransmissionArgs()
        {
            this.MessageCommandType = MessageCommand.ProcessTransmission;
        }

        public string CmdLine { get; set; }

        public string CmdArgs { get; set; }

        public ValvoNia.Base.Enums.CodePage CodePage { get; set; }
    }
}
