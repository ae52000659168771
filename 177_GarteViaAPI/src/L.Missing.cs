using System.Globalization;
using System.Resources;

namespace GarteVia.API
{
    /// <summary>
    /// The back end's texts (Swagger token model, work unit messages), read by name from the assembly's "GarteVia.API.L"
    /// resources as a designer class does. The resource file did not come with the commit, so a lookup fails at run time.
    /// </summary>
    internal static class L
    {
        private static readonly ResourceManager Resources = new ResourceManager("GarteVia.API.L", typeof(L).Assembly);

        private static string Get(string name) => Resources.GetString(name, CultureInfo.CurrentUICulture);

        internal static string BackendTokenSwaggerModel => Get(nameof(BackendTokenSwaggerModel));

        internal static string BackendTokenSwaggerTenantId => Get(nameof(BackendTokenSwaggerTenantId));

        internal static string BackendTokenSwaggerGrantType => Get(nameof(BackendTokenSwaggerGrantType));

        internal static string BackendTokenSwaggerUsername => Get(nameof(BackendTokenSwaggerUsername));

        internal static string BackendTokenSwaggerPassword => Get(nameof(BackendTokenSwaggerPassword));

        internal static string BackendTokenSwaggerResponse => Get(nameof(BackendTokenSwaggerResponse));

        internal static string BackendWorkUnitRunnerAnonymousContributor => Get(nameof(BackendWorkUnitRunnerAnonymousContributor));

        internal static string BackendWorkUnitRunnerCanceling => Get(nameof(BackendWorkUnitRunnerCanceling));

        internal static string BackendWorkUnitRunnerContributorCanceled => Get(nameof(BackendWorkUnitRunnerContributorCanceled));

        internal static string BackendWorkUnitRunnerContributorDone => Get(nameof(BackendWorkUnitRunnerContributorDone));

        internal static string BackendWorkUnitRunnerContributorFailed => Get(nameof(BackendWorkUnitRunnerContributorFailed));

        internal static string BackendWorkUnitRunnerContributorRun => Get(nameof(BackendWorkUnitRunnerContributorRun));
    }
}
