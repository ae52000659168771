/*
 * Derives from the base message-command arguments without adding members or behaviour.
 */
namespace Jalvavel.Processes.Plm.CncMessageCommand
{
    public class CncBaseMessageCommandProcessArgs : Jalvavel.Processes.Plm.BaseMessageCommand.BaseMessageCommandProcessArgs
    {
        public CncBaseMessageCommandProcessArgs() : base() { }
    }
}
