using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FluentValidation;
using GarteVia.Core.Settings;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using NormeLin.Lib.Enums;
using NormeLin.Profiles;
using NormeLin.Services.DataBase.Profiles;
using NormeLin.Services.SqlData;
using Xunit;
using Profile = NormeLin.Profiles.Profile;

namespace NormeLin.Services.DataBase.Tests
{
    /// <summary>
    /// The profile database service as AddDataSqlInMemoryMocking (the Data API's run without SQL Server) registers
    /// it; each test has its own store.
    /// </summary>
    public class ProfileDbServiceTests
    {
        internal static IServiceProvider Services()
        {
            var store = Guid.NewGuid().ToString();
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddSingleton<IConfiguration>(new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string?> { ["Parameters:DefaultStockUnitSystem"] = "0" }).Build());
            services.AddSingleton(new ApplicationsSettings());
            services.AddDataSqlInMemoryMocking();
            // The signed-in user that the context stamps on what it saves, in place of the request's DbInfo.
            services.Replace(ServiceDescriptor.Scoped<ZalneBex.Core.SqlData.IDbInfo, SignedInUser>());
            services.AddDbContext<DataDbContext>(o =>
                Microsoft.EntityFrameworkCore.InMemoryDbContextOptionsExtensions.UseInMemoryDatabase(o, store)
                    .ReplaceService<Microsoft.EntityFrameworkCore.Infrastructure.IModelCustomizer, DataInMemoryModelCustomizer>());
            // Every registration must resolve, as the program checks on its start in Development.
            return services.BuildServiceProvider(new ServiceProviderOptions { ValidateOnBuild = true, ValidateScopes = true });
        }

        // Each call is a scope of its own, as each request of the program is.
        private static IDbProfileService Profiles(IServiceProvider services)
            => services.CreateScope().ServiceProvider.GetRequiredService<IDbProfileService>();

        private sealed class SignedInUser : ZalneBex.Core.SqlData.IDbInfo
        {
            public string DatabaseServer => "";
            public string DatabaseName => "";
            public string DatabaseUser => "";
            public string DatabasePassword => "";
            public int? UserId => 1;
            public bool IsDatabaseConfigured() => false;
            public string GetConnectionString() => "";
        }

        private static ProfileLink Link(string name, UnitSystem unit = UnitSystem.Metric, int? id = null, DomainAction action = DomainAction.Add)
        {
            var profile = new Profile(ProfileCategory.StandardIBeam, unit) { Name = name, Description = "", LinearWeight = 8.1 };
            profile.ProfileDescription[ProfileDim.H] = new DoubleProfileDimValue(new DoubleProfileDimDescription(ProfileDim.H)) { Value = 100 };
            return new ProfileLink { Id = id, Action = action, Data = profile };
        }

        [Fact]
        public async Task Add_StoresTheProfileAndGetById_GivesItBackWithItsDims()
        {
            var profiles = Profiles(Services());

            var added = await profiles.Add(Link("IPE100"));
            var read = await profiles.GetById(added.Value!.Id!.Value);

            Assert.True(read.IsSuccess);
            Assert.Equal("IPE100", read.Value!.Data.Name);
            Assert.Equal(ProfileCategory.StandardIBeam, read.Value.Data.ProfileDescription.Category);
            Assert.Equal(100, read.Value.Data.ProfileDescription.PropertyDimDictionary[ProfileDim.H].Value);
        }

        [Fact]
        public async Task GetAll_ListsTheStoredProfiles()
        {
            var profiles = Profiles(Services());
            await profiles.Add(new[] { Link("IPE100"), Link("IPE120") });

            var all = await profiles.GetAll();

            Assert.Equal(new[] { "IPE100", "IPE120" }, all.Value!.Select(l => l.Data.Name).OrderBy(n => n));
        }

        [Fact]
        public async Task Update_ChangesTheStoredProfile()
        {
            var profiles = Profiles(Services());
            var id = (await profiles.Add(Link("IPE100"))).Value!.Id!.Value;

            var updated = await profiles.Update(Link("IPE100 S", id: id, action: DomainAction.Update));

            Assert.True(updated.IsSuccess);
            Assert.Equal("IPE100 S", (await profiles.GetById(id)).Value!.Data.Name);
        }

        [Fact]
        public async Task Update_RefusesAnItemMarkedForAdding()
        {
            var profiles = Profiles(Services());
            var id = (await profiles.Add(Link("IPE100"))).Value!.Id!.Value;

            var updated = await profiles.UpdateItems(new[] { Link("IPE100 S", id: id, action: DomainAction.Add) });

            Assert.True(updated.IsFailure);
            Assert.Equal("IPE100", (await profiles.GetById(id)).Value!.Data.Name);
        }

        [Fact]
        public async Task DeleteByIds_RemovesTheProfile_AndAnUnknownIdIsNotFound()
        {
            var services = Services();
            var id = (await Profiles(services).Add(Link("IPE100"))).Value!.Id!.Value;

            var deleted = await Profiles(services).DeleteByIds(new[] { id });
            var again = await Profiles(services).DeleteByIds(new[] { id });

            Assert.Equal(1, deleted.Value);
            Assert.True(again.IsFailure);
            Assert.True((await Profiles(services).GetById(id)).IsFailure);
        }

        [Fact]
        public async Task GetById_WithUsedState_MarksAProfileThatNothingUsesAsUnused()
        {
            var profiles = Profiles(Services());
            var id = (await profiles.Add(Link("IPE100"))).Value!.Id!.Value;

            var read = await profiles.GetById(id, ProfileLink.AdditionalProperties.UsedState);

            Assert.True(read.IsSuccess);
            Assert.Equal(false, read.Value!.GetAllAdditionalProperties()?[ProfileLink.AdditionalProperties.UsedState]);
        }

        [Fact]
        public async Task GetProfileIdForStock_KeepsAProfileOfTheStockUnitSystem_AndGivesNullForOneOfTheOther()
        {
            var profiles = Profiles(Services());
            var metric = (await profiles.Add(Link("IPE100"))).Value!.Id!.Value;
            var imperial = (await profiles.Add(Link("W4X13", UnitSystem.Imperial))).Value!.Id!.Value;

            var forStock = await profiles.GetProfileIdForStock(new[] { metric, imperial });

            Assert.Equal(metric, forStock.Value![metric]);
            Assert.Null(forStock.Value[imperial]);
        }

        [Fact]
        public void Validator_RefusesANameInLowerCaseOrLongerThanTheColumn()
        {
            var validator = Services().CreateScope().ServiceProvider.GetRequiredService<IValidator<Profile>>();

            Assert.True(validator.Validate(Link("IPE100").Data).IsValid);
            Assert.False(validator.Validate(Link("ipe100").Data).IsValid);
            Assert.False(validator.Validate(Link(new string('I', 32)).Data).IsValid);
        }
    }
}
