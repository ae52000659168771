/*
 * Result type for the message command process; it holds no data.
 */
namespace Jalvavel.Processes.Plm.BaseMessageCommand
{
    public class BaseMessageCommandProcessResult
    {
    }
}
