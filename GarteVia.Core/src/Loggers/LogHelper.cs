using NLog;
using NLog.Config;
using NLog.Targets;
using NLog.Targets.Wrappers;

namespace GarteVia.Core.Loggers;

internal partial class LogHelper {
    

}
