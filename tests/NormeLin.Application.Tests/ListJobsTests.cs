using System.Linq;
using System.Threading.Tasks;
using GarteVia.Core;
using GarteVia.Core.SqlData;
using MediatR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.HttpServices.MaterialTypes.Dto;
using NormeLin.HttpServices.MaterialTypes.Endpoints.Add;
using NormeLin.HttpServices.MaterialTypes.Endpoints.GetAll;
using NormeLin.Services;
using Xunit;

namespace NormeLin.Application.Tests
{
    /// <summary>
    /// A list job through MediatR as GarteVia.Data.API's Main joins it with --useDb (its
    /// route stays unmapped: the list endpoint reads its names through hidden strings at start).
    /// </summary>
    public class ListJobsTests
    {
        private sealed class DataBackend : SqlBackendBase
        {
            public DataBackend() : base(new BackendRunArgs(new[] { "--useDb" })) { }

            public override ObvaTec.Enums.BackendApplication BackendType => ObvaTec.Enums.BackendApplication.Data;
        }

        private sealed class SignedInStore : ZalneBex.Core.SqlData.IDbInfo
        {
            public string DatabaseServer => string.Empty;
            public string DatabaseName => "Data";
            public string DatabaseUser => string.Empty;
            public string DatabasePassword => string.Empty;
            public int? UserId => 3;
            public bool IsDatabaseConfigured() => false;
            public string GetConnectionString() => string.Empty;
        }

        [Fact]
        public async Task ListMaterialTypes_GivesTheStoredTypesAsDtos()
        {
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddScoped<ZalneBex.Core.SqlData.IDbInfo, SignedInStore>();
            services.AddSingleton<IConfiguration>(new ConfigurationBuilder().Build());
            services.AddSingleton(new GarteVia.Core.Settings.ApplicationsSettings());
            services.AddDataSqlInMemoryMocking().AddDataApplicationLayer(new DataBackend());
            using var program = services.BuildServiceProvider();
            ISender Sender() => program.CreateScope().ServiceProvider.GetRequiredService<ISender>();

            await Sender().Send(new AddMaterialTypeCommandDto(new DataMaterialTypeDto("S 235", "mild", MaterialCodeValueDto.MidSteel)));
            await Sender().Send(new AddMaterialTypeCommandDto(new DataMaterialTypeDto("ALU 7075", "", MaterialCodeValueDto.Aluminum)));
            var result = await Sender().Send(new GetAllMaterialTypeQueryDto());

            Assert.True(result.IsSuccess);
            var listed = result.Value.Items.Where(t => t.Name is "S 235" or "ALU 7075").ToList();
            Assert.Equal(2, listed.Count);
            Assert.Equal(MaterialCodeValueDto.Aluminum, listed.Single(t => t.Name == "ALU 7075").Code);
            Assert.All(listed, t => Assert.True(t.Id > 0));
        }
    }
}
