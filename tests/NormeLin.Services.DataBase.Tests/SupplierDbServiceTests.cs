using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.Suppliers;
using NormeLin.Services.SqlData;
using NormeLin.Suppliers;
using Xunit;

namespace NormeLin.Services.DataBase.Tests
{
    /// <summary>
    /// The supplier database service as AddDataSqlInMemoryMocking registers it.
    /// </summary>
    public class SupplierDbServiceTests
    {
        [Fact]
        public async Task GetSupplierByName_TellsWhetherTheOneOfThatNameIsOfTheTypeAndCompanyAsked()
        {
            var services = ProfileDbServiceTests.Services();
            var company = new ZalneBex.Default.Entities.Common.Company.CompanyEntity { Name = "Quay works", Description = "", ColorCode = "" };
            using (var scope = services.CreateScope())
            {
                var db = scope.ServiceProvider.GetRequiredService<DataDbContext>();
                db.Add(company);
                await db.SaveChangesAsync();
            }
            IDbSupplierService Suppliers() => services.CreateScope().ServiceProvider.GetRequiredService<IDbSupplierService>();
            var subcontractor = new SupplierLink(new Supplier { Name = "ZINC NORD", SupplierType = SupplierType.Subcontractor, ExternalReference = "", Code = "Z1" })
            {
                CompanyIdList = [company.Id],
            };
            var added = await Suppliers().AddWithExpand(null, [subcontractor]);
            Assert.True(added.IsSuccess, added.Error?.Message);

            var asSubcontractorOfItsCompany = await Suppliers().GetSupplierByName("ZINC NORD", SupplierType.Subcontractor, company.Id, default);
            var asSupplierOfAnother = await Suppliers().GetSupplierByName("ZINC NORD", SupplierType.Supplier, company.Id + 1, default);

            Assert.Equal(new GetSupplierByNameResponse(added.Value![0].Id!.Value, true, true), asSubcontractorOfItsCompany.Value);
            Assert.Equal(new GetSupplierByNameResponse(added.Value[0].Id!.Value, false, false), asSupplierOfAnother.Value);
        }
    }
}
