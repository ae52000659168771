/*
 * A single logging call whose arguments all have defaults, so Log() is valid with type None and
 * empty strings.
 */
using ValvoNia.Base.Enums;

namespace ValvoNia.Base
{
    public interface ILogger
    {
        void Log(LogEventType type = LogEventType.None, string message = "", string moduleName = "", string value = "");
    }
}
