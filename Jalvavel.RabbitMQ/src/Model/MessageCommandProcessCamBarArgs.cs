/*
 * Request for ProcessCamBar, carrying two process identifiers and a string that the handler
 * interprets.
 */
using Jalvavel.RabbitMQ.Helper;

namespace Jalvavel.RabbitMQ.Model
{
    public class MessageCommandProcessCamBarArgs : MessageCommandArgs
    {
        public int PcsId { get; set; }
        public int BarPcsId { get; set; }
        public string Fnc { get; set; }

        public MessageCommandProcessCamBarArgs()
        {
            MessageCommandType = MessageCommand.ProcessCamBar;
        }
    }
}
