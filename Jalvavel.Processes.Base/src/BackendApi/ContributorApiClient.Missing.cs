using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Jalvavel.Logic.Objects.Rights;
using ValvoNia.Base;
using ZalneBex.Rights;

namespace Jalvavel.Processes.Base.BackendApi
{
    // An NSwag-generated client of the back-end whose body did not come with the commit (the contributor rights, which
    // the stock caller's GetContributorRights asks for): written on 177's RightsController route (PATCH
    // api/sp/backend/rights/contributor, the rights arguments in the body), as the stock caller's other version (its
    // piece .ImportPriceResponseFile) makes the call.
    public partial class ContributorApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public ContributorApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        /// <summary>
        /// The rights of the user in the company for one module category; null when the back-end finds none or the call
        /// fails (the error is logged), which the stock screens read as "no rights known".
        /// </summary>
        public IContributorRightsDto GetContributorRights(int companyId, int userId, int moduleCategoryId)
        {
            IContributorRightsDto retVal = null;
            try
            {
                RightsArgs args = new RightsArgs();
                args.CompanyId = companyId;
                args.UserId = userId;
                args.ModuleCategoryId = moduleCategoryId;

                retVal = Task.Run(() => SendAsync<ContributorRightsDto>(_httpClient, "PATCH", "api/sp/backend/rights/contributor", args, CancellationToken.None)).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return retVal;
        }
    }
}
