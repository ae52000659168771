namespace Jalvavel.Processes.Plm.Api.Service
{
    /// <summary>
    /// How much company data to load; Minimal is the default zero value.
    /// </summary>
    public enum CompanyLoadingLevel
    {
        Minimal,
        FeedbackMobileService,
        // The name the mobile feedback service (145, another version) gives its own level: the companies with their parameters.
        Parameters = FeedbackMobileService
    }
}
