namespace GarteVia.API
{
    /// <summary>
    /// The back end's texts (Swagger token model, work unit messages), by their names in the assembly's "GarteVia.API.L"
    /// resources, whose file did not come with the commit: each its own name in words (chosen); the token model's name is
    /// the one the token route's response refers to (#/definitions/TokenResponseModel).
    /// </summary>
    internal static class L
    {
        internal static string BackendTokenSwaggerModel => "TokenResponseModel";

        internal static string BackendTokenSwaggerTenantId => "The tenant's id";

        internal static string BackendTokenSwaggerGrantType => "The grant type (password)";

        internal static string BackendTokenSwaggerUsername => "The user's name";

        internal static string BackendTokenSwaggerPassword => "The user's password";

        internal static string BackendTokenSwaggerResponse => "The access token";

        internal static string BackendWorkUnitRunnerAnonymousContributor => "anonymous";

        internal static string BackendWorkUnitRunnerCanceling => "Canceling";

        internal static string BackendWorkUnitRunnerContributorCanceled => "Canceled";

        internal static string BackendWorkUnitRunnerContributorDone => "Done";

        // The exception's message follows
        internal static string BackendWorkUnitRunnerContributorFailed => "Failed: ";

        internal static string BackendWorkUnitRunnerContributorRun => "Running";
    }
}
