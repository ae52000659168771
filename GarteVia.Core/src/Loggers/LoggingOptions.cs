/*
 * Settable logging options: trace and debug switches, a maximum file size and an application name.
 */
using Microsoft.Extensions.Logging;


namespace GarteVia.Core.Loggers;

public class LoggingOptions
{
    public bool Trace { get; set; }
    public bool Debug { get; set; }
    public int MaxFileSize { get; set; }
    public string ApplicationName { get; set; }
}
