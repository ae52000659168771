/*
 * Reports the application version by converting Variables.VersionApplication to a string.
 */
using ValvoNia.Base;
using Jalvavel.Rest.FeedbackMobile.Model;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public class ConfigRepository
    {
        public string GetPlmVersion()
        {
            return Variables.VersionApplication.ToString();
        }
    }
}
