using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using NormeLin.Lib.Enums;
using NormeLin.MaterialCodes;
using NormeLin.Services.DataBase.MaterialCodes;
using Xunit;

namespace NormeLin.Services.DataBase.Tests
{
    /// <summary>
    /// The material-code database service as AddDataSqlInMemoryMocking registers it.
    /// </summary>
    public class MaterialCodeDbServiceTests
    {
        [Fact]
        public async Task Update_WithAnIdThatIsNotStored_RefusesTheWholeBatch()
        {
            var services = ProfileDbServiceTests.Services();
            IDbMaterialCodeService MaterialCodes() => services.CreateScope().ServiceProvider.GetRequiredService<IDbMaterialCodeService>();
            var added = await MaterialCodes().Add(new[] { new MaterialCodeLink { Data = new MaterialCode(1, "S235", "Structural", MaterialCodeValue.MidSteel) } }, default);
            var id = Assert.Single(added.Value!).Id!.Value;

            var updated = await MaterialCodes().Update(new[]
            {
                new MaterialCodeLink { Id = id, Action = DomainAction.Update, Data = new MaterialCode(1, "S355", "Structural", MaterialCodeValue.MidSteel) },
                new MaterialCodeLink { Id = id + 1000, Action = DomainAction.Update, Data = new MaterialCode(1, "S460", "Structural", MaterialCodeValue.MidSteel) },
            }, default);

            Assert.True(updated.IsFailure);
            Assert.Equal("S235", Assert.Single((await MaterialCodes().GetAll()).Value!).Data.Name);
        }
    }
}
