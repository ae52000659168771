using System;
using System.Collections.Generic;
using System.Net.Http;
using ZalneBex.Nesting;

namespace Jalvavel.Processes.Base.BackendApi
{
    // An NSwag-generated client of the back-end whose body did not come with the commit: its constructor keeps
    // the HttpClient as the other generated clients do, and the calls its callers make throw.
    public partial class NestingApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public NestingApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public IEnumerable<PlateOffcutDto> GetPlateOffcuts(int companyId, int profileId, int materialId, double length, double width, int treatmentId, bool? searchInStockLevel, int? storageId, int? locationId, string trackingNumber, DateTimeOffset? dateTime)
        {
            throw new NotSupportedException("NestingApiClient.GetPlateOffcuts: its body did not come with the commit");
        }
    }
}
