using Microsoft.Extensions.DependencyInjection;
using NormeLin.Locations;
using NormeLin.Services.DataBase.Locations;
using Xunit;
using ZalneBex.Default.Entities.Common.Location;

namespace NormeLin.Services.DataBase.Tests
{
    /// <summary>
    /// The location database service as AddDataSqlInMemoryMocking registers it.
    /// </summary>
    public class LocationDbServiceTests
    {
        [Fact]
        public void PrepareForUpdate_KeepsTheStoredStorage_AndAnInvalidNameFailsWithItsValidation()
        {
            var locations = ProfileDbServiceTests.Services().CreateScope().ServiceProvider.GetRequiredService<IDbLocationService>();
            var stored = new LocationEntity { Id = 5, Name = "RACK A", StorageId = 2 };

            var prepared = locations.PrepareLocationEntityForUpdate(new Location { Name = "RACK B", StorageId = 9 }, stored);
            var refused = locations.PrepareLocationEntityForAdd(new Location { Name = "" });

            Assert.Same(stored, prepared.Value!.Entity);
            Assert.Equal(("RACK B", 2), (stored.Name, stored.StorageId));
            Assert.True(refused.IsFailure);
        }
    }
}
