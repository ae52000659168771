// The back-end's web-data client (another version's Jalvavel.AzClient.Client.LinkWebApiApiClient, in no part), written from its caller (BackendApiCallerStockMgr.WebData) on 177's LinkWebApiController routes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ZalneBex.Base;
using ZalneBex.Enums.LinkWebData;

namespace Jalvavel.Processes.Base.BackendApi
{
    public partial class LinkWebApiApiClient : BackendApiClientBase
    {
        private HttpClient _httpClient;

        public LinkWebApiApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public int DeleteWebData(int id)
        {
            return Task.Run(() => SendAsync<int>(_httpClient, "DELETE", Query("api/sp/backend/linkwebapi/deletewebdata", Value("Id", id)), null, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public int SaveWebData(LinkWebDataDto dataDto)
        {
            return Task.Run(() => SendAsync<int>(_httpClient, "POST", "api/sp/backend/linkwebapi/savewebdata", dataDto, CancellationToken.None)).GetAwaiter().GetResult();
        }

        public IEnumerable<ILinkWebDataDto> GetWebDataList(DateTime startDate, DateTime endDate, LinkWDataAction linkWDataAction, LinkWDataFluxShow linkWDataFluxShow, string inTextFilter)
        {
            var url = Query("api/sp/backend/linkwebapi/getwebdatalist",
                Value("startDate", startDate.ToString("s", CultureInfo.InvariantCulture)), Value("endDate", endDate.ToString("s", CultureInfo.InvariantCulture)),
                Value("linkWDataAction", linkWDataAction), Value("linkWDataFluxShow", linkWDataFluxShow), Value("inTextFilter", inTextFilter));
            var result = Task.Run(() => SendAsync<List<LinkWebDataDto>>(_httpClient, "GET", url, null, CancellationToken.None)).GetAwaiter().GetResult();
            return result?.Cast<ILinkWebDataDto>();
        }
    }
}
