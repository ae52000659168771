using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using NormeLin.Lib.Enums;
using NormeLin.Products;
using NormeLin.Services.DataBase.Products;
using NormeLin.Services.DataBase.Units;
using NormeLin.Units;
using Xunit;

namespace NormeLin.Services.DataBase.Tests
{
    /// <summary>
    /// The product database service as AddDataSqlInMemoryMocking registers it.
    /// </summary>
    public class ProductDbServiceTests
    {
        [Fact]
        public async Task UpdateWithRules_TakesTheCategoryOfTheNewUnit_AndRefusesAProductNotStored()
        {
            var services = ProfileDbServiceTests.Services();
            T Service<T>() where T : notnull => services.CreateScope().ServiceProvider.GetRequiredService<T>();
            var units = (await Service<IDbUnitService>().Add(new[]
            {
                new UnitLink { Data = new Unit { Code = "PC", Name = "Piece", Symbol = "u", Category = UnitCategory.Unit } },
                new UnitLink { Data = new Unit { Code = "KG", Name = "Kilogram", Symbol = "kg", Category = UnitCategory.Weight } },
            })).Value!;
            var added = (await Service<IDbProductService>().AddWithRules(new[]
                { new ProductLink { Data = new Product { Name = "BOLT", Code = "B", UnitId = units[0].Id, FunctionalFamilyId = 1 }, Unit = units[0] } })).Value!;

            var updated = await Service<IDbProductService>().UpdateWithRules(new[]
                { new ProductLink { Id = added[0].Id, Data = new Product { Name = "BOLT", Code = "B", UnitId = units[1].Id, FunctionalFamilyId = 1 }, Unit = units[1] } });
            var unknown = await Service<IDbProductService>().UpdateWithRules(new[]
                { new ProductLink { Id = added[0].Id + 100, Data = new Product { Name = "NUT", Code = "N", FunctionalFamilyId = 1 } } });

            Assert.True(updated.IsSuccess, updated.Error?.Message);
            Assert.Equal((UnitCategory.Weight, units[1].Id), (Assert.Single(updated.Value!).Data.UnitCategory, updated.Value![0].Data.UnitId));
            Assert.True(unknown.IsFailure);
        }
    }
}
