namespace Jalvavel.Processes.Plm.Api.Service
{
    /// <summary>
    /// How much company data to load; Minimal is the default zero value.
    /// </summary>
    public enum CompanyLoadingLevel
    {
        Minimal,
        FeedbackMobileService
    }
}
