namespace Jalvavel.Processes.Base.BackendApi
{
    // The HttpClient accessor that PurchaseRequestApiClient.GetApiAsync sends through; it did not come with the commit.
    public partial class PurchaseRequestApiClient
    {
        public System.Net.Http.HttpClient HttpClientPublic
        {
            get { return _httpClient; }
        }
    }
}
