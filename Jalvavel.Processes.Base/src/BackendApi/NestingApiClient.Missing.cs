using System;
using System.Collections.Generic;
using System.Net.Http;
using ZalneBex.Nesting;

namespace Jalvavel.Processes.Base.BackendApi
{
    // An NSwag-generated client of the back-end whose body did not come with the commit: its constructor keeps
    // the HttpClient as the other generated clients do, and the calls its callers make are written on the back-end's route (177's NestingController: GET api/sp/backend/nesting/plateoffcuts).
    public partial class NestingApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public NestingApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public IEnumerable<PlateOffcutDto> GetPlateOffcuts(int companyId, int profileId, int materialId, double length, double width, int treatmentId, bool? searchInStockLevel, int? storageId, int? locationId, string trackingNumber, DateTimeOffset? dateTime)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<IEnumerable<PlateOffcutDto>>(_httpClient, "GET", Query("api/sp/backend/nesting/plateoffcuts", Value("companyId", companyId), Value("profileId", profileId), Value("materialId", materialId), Value("length", length), Value("width", width), Value("treatmentId", treatmentId), Value("searchInStockLevel", searchInStockLevel), Value("storageId", storageId), Value("locationId", locationId), Value("trackingNumber", trackingNumber), Value("dateTime", dateTime)), null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }
    }
}
