/*
 * Carries the workstation id for a message command; it defaults to -1.
 */
namespace Jalvavel.Processes.Plm.BaseMessageCommand
{
    public class BaseMessageCommandProcessArgs
    {
        private int wsId = -1;
        public int WsId { get => wsId; set => wsId = value; }
    }
}
