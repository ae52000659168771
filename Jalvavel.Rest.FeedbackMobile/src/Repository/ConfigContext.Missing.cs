using System.Configuration;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    /// <summary>
    /// The service's switches that TimeTrackingRepository reads; no part holds this class, so each switch is the
    /// application setting of its name (off when the setting is missing).
    /// </summary>
    internal static class ConfigContext
    {
        public static bool PlmServicePostPPCommentWithSupplier =>
            bool.TryParse(ConfigurationManager.AppSettings[nameof(PlmServicePostPPCommentWithSupplier)], out bool value) && value;
    }
}
