/*
 * Carries position, prefix, address, database number and workstation type values; the constructor
 * tags the message as CommandSetPPCParam, and nothing here checks the values.
 */
using Jalvavel.RabbitMQ.Helper;

namespace Jalvavel.RabbitMQ.Model
{
    public class MessageCommandSetPPCParamsArgs : MessageCommandArgs
    {
        public MessageCommandSetPPCParamsArgs()
        {
            this.MessageCommandType = MessageCommand.CommandSetPPCParam;
        }

        public int SecPos { get; set; }
        public string PrefixPack { get; set; }
        public string IpAddress { get; set; }
        public int NumDB { get; set; }
        public int WsType { get; set; }
    }
}
