// The part's resource texts that its code reads and that did not come with the commit; written from their callers.
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation.Properties
{
    internal static class Resources
    {
        // The "waiting for the engine's process" log format (message text empty).
        internal static string SolrozoCAMWaitingProcessFinishedMessage => string.Empty;
    }
}
