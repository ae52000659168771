/*
 * Derives from the base message-command result without adding any members or behaviour.
 */
namespace Jalvavel.Processes.Plm.CncMessageCommand
{
    public class CncBaseMessageCommandProcessResult : Jalvavel.Processes.Plm.BaseMessageCommand.BaseMessageCommandProcessResult
    {
        public CncBaseMessageCommandProcessResult() : base() { }
    }
}
