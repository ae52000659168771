// Stand-in for Microsoft.Owin.Logging.ILoggerFactory (Microsoft.Owin, not served).
namespace Microsoft.Owin.Logging
{
    public interface ILoggerFactory
    {
        ILogger Create(string name);
    }
}
