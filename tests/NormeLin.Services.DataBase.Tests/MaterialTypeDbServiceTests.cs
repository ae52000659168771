using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using NormeLin.Lib.Enums;
using NormeLin.MaterialTypes;
using NormeLin.Services.DataBase.MaterialTypes;
using Xunit;

namespace NormeLin.Services.DataBase.Tests
{
    /// <summary>
    /// The material-type database service as AddDataSqlInMemoryMocking registers it.
    /// </summary>
    public class MaterialTypeDbServiceTests
    {
        [Fact]
        public async Task Update_ChangesTheStoredMaterialType_InsteadOfAddingAnother()
        {
            var services = ProfileDbServiceTests.Services();
            IDbMaterialTypeService MaterialTypes() => services.CreateScope().ServiceProvider.GetRequiredService<IDbMaterialTypeService>();
            await MaterialTypes().Add(new[] { new MaterialTypeLink { Data = new MaterialType("S235", "Structural", MaterialCodeValue.MidSteel) } });
            var stored = Assert.Single((await MaterialTypes().GetAll()).Value!);

            var updated = await MaterialTypes().Update(new[] { new MaterialTypeLink { Id = stored.Id, Action = DomainAction.Update, Data = new MaterialType("S355", "Structural", MaterialCodeValue.MidSteel) } });

            Assert.True(updated.IsSuccess, updated.Error?.Message);
            var all = (await MaterialTypes().GetAll()).Value!;
            Assert.Equal(("S355", stored.Id), (Assert.Single(all).Data.Name, all[0].Id));
        }
    }
}
