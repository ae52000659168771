using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using NormeLin.Services.DataBase.AddressTypes;
using NormeLin.Services.SqlData;
using Xunit;
using ZalneBex.Default.Entities.Common.AddressType;

namespace NormeLin.Services.DataBase.Tests
{
    /// <summary>
    /// The address-type database service as AddDataSqlInMemoryMocking registers it, over 035's repository.
    /// </summary>
    public class AddressTypeDbServiceTests
    {
        [Fact]
        public async Task GetById_MapsTheStoredRowToItsLink_AndDeleteByIdsRemovesIt()
        {
            var services = ProfileDbServiceTests.Services();
            int id;
            using (var scope = services.CreateScope())
            {
                var db = scope.ServiceProvider.GetRequiredService<DataDbContext>();
                var entity = new AddressTypeEntity { Name = "Delivery" };
                db.AdressTypes.Add(entity);
                await db.SaveChangesAsync();
                id = entity.Id;
            }

            var read = await services.CreateScope().ServiceProvider.GetRequiredService<IDbAddressTypeService>().GetById(id);
            var deleted = await services.CreateScope().ServiceProvider.GetRequiredService<IDbAddressTypeService>().DeleteByIds(new[] { id });
            var all = await services.CreateScope().ServiceProvider.GetRequiredService<IDbAddressTypeService>().GetAll();

            Assert.Equal("Delivery", read.Value!.Data.Name);
            Assert.Equal(id, read.Value.Id);
            Assert.Equal(DomainAction.None, read.Value.Action);
            Assert.Equal(1, read.Value.CreationUserId);
            Assert.Equal(1, deleted.Value);
            Assert.Empty(all.Value!);
        }
    }
}
