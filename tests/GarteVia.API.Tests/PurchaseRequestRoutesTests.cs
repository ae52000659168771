using Xunit;

namespace GarteVia.API.Tests
{
    public partial class BackendApiTests
    {
        [Fact]
        public void PurchaseRequestsAreReadUnderTheirFunctionsRight()
        {
            // A read-only right on the purchase request function (182): the list passes the filter and the service finds
            // none (no PLM database), which the controller answers 404; a deletion is refused.
            string readOnly = ZalneBex.Rights.XRights.ToBase64(new ZalneBex.Rights.XRights { CompanyId = 3, Rights = new System.Collections.Generic.Dictionary<int, (bool, bool, bool, bool)> { [182] = (true, false, false, false) } });

            var list = Host.Send("GET", "/api/sp/backend/stock/purchaserequests?companyId=3", null, Bearer(), ("x-landetia-rights", readOnly));
            Assert.Equal(404, list.Status);
            Assert.Equal("\"NotFound\"", list.Body);

            var delete = Host.Send("DELETE", "/api/sp/backend/stock/purchaserequests", "[1]", Bearer(), ("Content-Type", "application/json"), ("x-landetia-rights", readOnly));
            Assert.Equal(403, delete.Status);
        }
    }
}
