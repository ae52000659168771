using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Workstation;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using ValvoNia.Base.Enums;
using ValvoNia.Base.WorkstationType;
using Xunit;

namespace Jalvavel.Rest.FeedbackMobile.Tests
{
    // The monitoring (Sws) job: SwsController on the service's own web API configuration, and the reader it runs.
    public class SwsMonitoringTests
    {
        private static readonly Uri BaseAddress = new Uri("http://127.0.0.1:8001/");

        [Fact]
        public void MonitoringWorkstationsWithoutASessionIsRefused()
        {
            using (var server = new HttpServer(RestFeedbackMobileService.GetWebApiConfiguration(BaseAddress)))
            using (var client = new HttpClient(server))
            {
                HttpResponseMessage response = client.GetAsync(new Uri(BaseAddress, "Sws/MonitoringWorkstations?empId=1&cpyId=2")).Result;

                Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
                Assert.Equal(ERROR_CSTS.AUTHENTICATION_ERROR, response.Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void AWorkstationWithoutAnAddressIsListedUnpingedWithItsDefaultStatus()
        {
            using (var reader = new WorkstationMonitorReader())
            {
                // As MonitoringRepository does: the handler supplies the employee's workstations.
                reader.WMWorkstationsLoadRequired += (sender, e) => new List<Workstation> { new Workstation { Id = 7, Name = "SAW 1", WsType = WsType.Saw } };

                List<MonitoringWorkstationItem> items = reader.GetMonitoringWorkstationsByEmployeeIdCompanyId(1, 2);

                MonitoringWorkstationItem item = Assert.Single(items);
                Assert.Equal(7, item.WsId);
                Assert.Equal("SAW 1", item.Name);
                Assert.Equal("Saw", item.WorkstationTypeType);
                Assert.Equal(WsItemStatus.Unknow, item.WsItemStatus);
            }
        }
    }
}
