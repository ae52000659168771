using Newtonsoft.Json.Linq;
using Xunit;

namespace GarteVia.API.Tests
{
    public partial class BackendApiTests
    {
        [Fact]
        public void TrackingIdValidationLooksForTheStockInformationLink()
        {
            // The validation reads the company's stock information link through NormeLin.Base's Link_Factory; with no
            // PLM database the link lookup is where it stops.
            var response = Host.Send("PATCH", "/api/sp/backend/stock/trackingid/validate?companyId=1&trackingId=T1", "[{}]", Bearer(), ("Content-Type", "application/json"));

            Assert.Equal(500, response.Status);
            Assert.Contains("Link_Factory.GetStockLinkManager", (string)JObject.Parse(response.Body)["StackTrace"]);
        }
    }
}
