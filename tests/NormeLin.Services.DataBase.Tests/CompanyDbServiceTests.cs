using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using NormeLin.Services.DataBase.Companies;
using NormeLin.Services.SqlData;
using Xunit;
using ZalneBex.Default.Entities.Common.Company;

namespace NormeLin.Services.DataBase.Tests
{
    /// <summary>
    /// The company database service as AddDataSqlInMemoryMocking registers it.
    /// </summary>
    public class CompanyDbServiceTests
    {
        [Fact]
        public async Task GetAllDescriptionData_GivesTheAskedCompanies_OrEveryOneWithoutIds()
        {
            var services = ProfileDbServiceTests.Services();
            int acme, bolt;
            using (var scope = services.CreateScope())
            {
                var db = scope.ServiceProvider.GetRequiredService<DataDbContext>();
                var a = new CompanyEntity { Name = "ACME", Description = "Works", ColorCode = "#FF0000" };
                var b = new CompanyEntity { Name = "BOLT", Description = null!, ColorCode = "" };
                db.Companies.AddRange(a, b);
                await db.SaveChangesAsync();
                (acme, bolt) = (a.Id, b.Id);
            }

            var asked = await services.CreateScope().ServiceProvider.GetRequiredService<IDbCompanyService>().GetAllDescriptionData(new[] { bolt });
            var all = await services.CreateScope().ServiceProvider.GetRequiredService<IDbCompanyService>().GetAllDescriptionData();

            Assert.Equal(new CompanyDescriptionData("BOLT", ""), Assert.Single(asked.Value!).Value);
            Assert.Equal(new CompanyDescriptionData("ACME", "Works"), all.Value![acme]);
            Assert.Equal(2, all.Value.Count);
        }
    }
}
