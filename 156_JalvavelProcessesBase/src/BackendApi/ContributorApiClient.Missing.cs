using System;
using System.Net.Http;
using ZalneBex.Rights;

namespace Jalvavel.Processes.Base.BackendApi
{
    // An NSwag-generated client of the back-end whose body did not come with the commit (the contributor rights, which
    // the stock caller's GetContributorRights asks for): its constructor keeps the HttpClient as the other generated
    // clients do, and the call its caller makes throws.
    public partial class ContributorApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public ContributorApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public IContributorRightsDto GetContributorRights(int companyId, int userId, int moduleCategoryId)
        {
            throw new NotSupportedException("ContributorApiClient.GetContributorRights: its body did not come with the commit");
        }
    }
}
