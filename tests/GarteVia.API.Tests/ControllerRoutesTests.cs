using System;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalneBex.Enums;

namespace GarteVia.API.Tests
{
    /// <summary>
    /// The controllers that BackendApiController carries and their neighbours, each through a branch that is decided
    /// before the PLM database is asked (on the same host as the other back-end tests: Startup configures one process).
    /// </summary>
    public partial class BackendApiTests
    {
        private static (string, string) Bearer()
        {
            var credentials = new SigningCredentials(new SymmetricSecurityKey(Encoding.ASCII.GetBytes(GarteVia.API.Helper.Security.SharedCustomJwtKey)), SecurityAlgorithms.HmacSha256);
            var token = new JwtSecurityToken("SharePro", "SharePro/Base", new[] { new Claim(ClaimTypes.Name, "admin") }, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(5), credentials);
            return ("Authorization", "Bearer " + new JwtSecurityTokenHandler().WriteToken(token));
        }

        [Fact]
        public void RefusedRequestIsAnsweredWithTheMappedError()
        {
            // The workstation analysis refuses a multipart request inside its try; BackendApiController's ExceptionContent
            // answers through Jalvavel.Logic's ExceptionMapper with an ErrorResponse.
            var response = Host.Send("GET", "/api/sp/backend/analysis/workstation/alarms/summary/byperiod", "--x--", Bearer(), ("Content-Type", "multipart/form-data; boundary=x"));

            Assert.Equal(500, response.Status);
            var error = JObject.Parse(response.Body);
            Assert.Equal(500, (int)error["StatusCode"]);
            Assert.Equal((int)ErrorCode.Undefined, (int)error["ErrorCode"]);
            Assert.Contains("WorkstationAnalysisController.GetAlarmsAndMessagesSummary", (string)error["StackTrace"]);
            Assert.DoesNotContain("null", (string)error["Message"]);
        }

        [Fact]
        public void StockDeliveriesConfigurationNeedsACompany()
        {
            var response = Host.Send("GET", "/api/sp/backend/conf/stock/deliveries?companyId=0", null, Bearer());

            Assert.Equal(400, response.Status);
            Assert.Contains("companyId", response.Body);
        }

        [Fact]
        public void StockMovementsNeedTheReadRightOfTheirFunction()
        {
            // The stock movement list asks for the read right of the stock movements function (180).
            string Rights(bool read) => ZalneBex.Rights.XRights.ToBase64(new ZalneBex.Rights.XRights { CompanyId = 3, Rights = new System.Collections.Generic.Dictionary<int, (bool, bool, bool, bool)> { [180] = (read, true, true, true) } });

            var refused = Host.Send("PATCH", "/api/sp/backend/stock/stockmovements", "{}", Bearer(), ("Content-Type", "application/json"), ("x-landetia-rights", Rights(false)));
            Assert.Equal(403, refused.Status);

            var passed = Host.Send("PATCH", "/api/sp/backend/stock/stockmovements", "{}", Bearer(), ("Content-Type", "application/json"), ("x-landetia-rights", Rights(true)));
            Assert.NotEqual(403, passed.Status);
            Assert.NotEqual(400, passed.Status);
        }

        [Fact]
        public void InventoriesAskForTheRightOfEachAction()
        {
            // A read-only right on the inventory function (179): the list passes the filter, a creation is refused.
            string readOnly = ZalneBex.Rights.XRights.ToBase64(new ZalneBex.Rights.XRights { CompanyId = 3, Rights = new System.Collections.Generic.Dictionary<int, (bool, bool, bool, bool)> { [179] = (true, false, false, false) } });

            var list = Host.Send("GET", "/api/sp/backend/stock/inventories?companyId=3", null, Bearer(), ("x-landetia-rights", readOnly));
            Assert.NotEqual(403, list.Status);
            Assert.NotEqual(400, list.Status);

            var create = Host.Send("POST", "/api/sp/backend/stock/inventories/create?companyId=3", "[]", Bearer(), ("Content-Type", "application/json"), ("x-landetia-rights", readOnly));
            Assert.Equal(403, create.Status);
        }
    }
}
