using System.Threading.Tasks;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using NormeLin.FunctionalFamilies;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.FunctionalFamilies;
using NormeLin.Services.SqlData;
using Xunit;
using ZalneBex.Default.Entities.Common.FunctionalFamily;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.Tests
{
    /// <summary>
    /// The functional-family database service as AddDataSqlInMemoryMocking registers it.
    /// </summary>
    public class FunctionalFamilyDbServiceTests
    {
        [Fact]
        public async Task GetByIds_MapsTheStoredRowsToTheirLinks()
        {
            var services = ProfileDbServiceTests.Services();
            int id;
            using (var scope = services.CreateScope())
            {
                var db = scope.ServiceProvider.GetRequiredService<DataDbContext>();
                var entity = new FunctionalFamilyEntity { Name = "Bolts", Description = "M12", FamilyType = FunctionalFamilyTypeEntity.Bolt, ShippingSurchargePercentage = 5 };
                db.FunctionalFamilies.Add(entity);
                await db.SaveChangesAsync();
                id = entity.Id;
            }

            var read = await services.CreateScope().ServiceProvider.GetRequiredService<IDbFunctionalFamilyService>().GetByIds(new[] { id });

            var family = Assert.Single(read.Value!);
            Assert.Equal(id, family.Id);
            Assert.Equal("Bolts", family.Data.Name);
            Assert.Equal(FunctionalFamilyType.Bolt, family.Data.FamilyType);
            Assert.Equal(5, family.Data.ShippingSurchargePercentage);
        }

        [Fact]
        public void Validator_RefusesANameLongerThanTheColumn()
        {
            var validator = ProfileDbServiceTests.Services().CreateScope().ServiceProvider.GetRequiredService<IValidator<FunctionalFamily>>();

            Assert.True(validator.Validate(new FunctionalFamily { Name = "BOLTS", Description = "" }).IsValid);
            Assert.False(validator.Validate(new FunctionalFamily { Name = new string('B', 32), Description = "" }).IsValid);
        }
    }
}
