using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Add;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetById;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Update;
using Jalvavel.Stock.Services;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using GarteVia.Core.SqlData.Dto;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetByStockArticleIds;
using NormeLin.HttpServices.Companies;
using NormeLin.HttpServices.Companies.Dto;
using NormeLin.HttpServices.Materials;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Profiles;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Profiles.Endpoints.GetProfileIdForStock;
using Xunit;

namespace Jalvavel.Stock.Application.Tests
{
    /// <summary>
    /// Adding and updating articles through MediatR as GarteVia.Stock.API's Main joins them with --useDb: the request
    /// validators, the handlers, the DTO mappers and AddWithRules/UpdateWithRules over the in-memory store. The
    /// NormeLin profile and material clients are the test's own doubles where a test needs them.
    /// </summary>
    public class StockSaveTests
    {
        private sealed class StockBackend : SqlBackendBase
        {
            public StockBackend() : base(new BackendRunArgs(new[] { "--useDb" })) { }

            public override ObvaTec.Enums.BackendApplication BackendType => ObvaTec.Enums.BackendApplication.Stock;
        }

        private sealed class SignedInStore : ZalneBex.Core.SqlData.IDbInfo
        {
            public string DatabaseServer => string.Empty;
            public string DatabaseName => "Stock";
            public string DatabaseUser => string.Empty;
            public string DatabasePassword => string.Empty;
            public int? UserId => 3;
            public bool IsDatabaseConfigured() => false;
            public string GetConnectionString() => string.Empty;
        }

        /// <summary>A NormeLin client that answers the calls it is given by method name.</summary>
        public class ClientDouble : DispatchProxy
        {
            internal Dictionary<string, object> Answers = new();

            protected override object? Invoke(MethodInfo? targetMethod, object?[]? args) => Answers[targetMethod!.Name];

            internal static T Create<T>(Dictionary<string, object> answers)
            {
                var client = DispatchProxy.Create<T, ClientDouble>();
                ((ClientDouble)(object)client!).Answers = answers;
                return client;
            }
        }

        /// <summary>The program's registration; each request is sent in a scope of its own, as the API gives each HTTP request.</summary>
        private static Func<ISender> Program(Action<IServiceCollection>? clients = null)
        {
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddScoped<ZalneBex.Core.SqlData.IDbInfo, SignedInStore>();
            services.AddStockSqlInMemoryMocking().AddStockApplicationLayer(new StockBackend());
            clients?.Invoke(services);
            var program = services.BuildServiceProvider();
            return () => program.CreateScope().ServiceProvider.GetRequiredService<ISender>();
        }

        private static DataStockArticleDto Part(int partId, int valuationUnitId = 1, string? externalKey = null) =>
            new(null, null, null, null, null, partId, valuationUnitId, externalKey, null);

        [Fact]
        public async Task AddArticle_OfAProfile_IsSavedUnderTheStockProfileWithItsNameAndReadsBack()
        {
            // Profile 40 stands in stock as profile 41.
            var sender = Program(services =>
            {
                services.AddScoped(_ => ClientDouble.Create<IProfileHttpService>(new()
                {
                    ["GetProfileIdForStock"] = Task.FromResult(Result.Success(new GetProfileIdForStockResponseDto(new Dictionary<int, int?> { [40] = 41 }))),
                    ["GetByIds"] = Task.FromResult(Result.Success<IReadOnlyDictionary<int, ProfileDto>>(new Dictionary<int, ProfileDto> { [41] = new ProfileDto { Id = 41, Name = "IPE100" } })),
                }));
                services.AddScoped(_ => ClientDouble.Create<IMaterialHttpService>(new()
                {
                    ["GetByIds"] = Task.FromResult(Result.Success<IReadOnlyDictionary<int, MaterialDto>>(new Dictionary<int, MaterialDto> { [2] = new MaterialDto { Id = 2, Name = "S235" } })),
                }));
            });

            var added = await sender().Send(new AddStockArticleCommandDto(1, new DataStockArticleDto(40, 2, null, null, null, null, 1, null, null)));
            var read = await sender().Send(new GetStockArticleByIdQueryDto(added.Value.Id));

            Assert.True(added.Value.Id > 0);
            Assert.Equal((added.Value.Id, 41, 2, "IPE100 - S235"), (read.Value.Id, read.Value.ProfileId, read.Value.MaterialId, read.Value.Name));
        }

        [Fact]
        public async Task UpdateArticle_SavesItsNewUnitAndExternalKey()
        {
            var sender = Program();
            var added = await sender().Send(new AddStockArticleCommandDto(1, Part(7601)));

            var updated = await sender().Send(new UpdateStockArticleCommandDto(added.Value.Id, 1, false, Part(7601, 2, "E-7601")));
            var read = await sender().Send(new GetStockArticleByIdQueryDto(added.Value.Id));

            Assert.True(updated.IsSuccess);
            Assert.Equal((7601, 2, "E-7601"), (read.Value.PartId, read.Value.ValuationUnitId, read.Value.ExternalKey));
        }

        [Fact]
        public async Task UpdateArticle_WithItsThresholdList_ReplacesTheThresholdsOfTheCompany()
        {
            var sender = Program(services => services.AddScoped(_ => ClientDouble.Create<ICompanyHttpService>(new()
            {
                ["GetAll"] = Task.FromResult(Result.Success<IReadOnlyDictionary<int, CompanyDto>>(new Dictionary<int, CompanyDto> { [1] = new CompanyDto { Id = 1 } })),
            })));
            var threshold = new SaveIdDto<DataStorageThresholdDto>(SaveIdActionDto.Add, null, new DataStorageThresholdDto(null, null, 1000, 0, 5, 50));
            var added = await sender().Send(new AddStockArticleCommandDto(1, Part(7801) with { Thresholds = [threshold] }));

            var updated = await sender().Send(new UpdateStockArticleCommandDto(added.Value.Id, 1, false,
                Part(7801) with { Thresholds = [threshold with { Data = new DataStorageThresholdDto(null, null, 1000, 0, 8, 80) }] }));
            var thresholds = await sender().Send(new GetByStockArticleIdsQueryDto(new[] { added.Value.Id }, 1));

            Assert.True(updated.IsSuccess);
            // The article of a part has no length to keep.
            Assert.Equal(new[] { (8d, 80d, 0d) }, thresholds.Value.StorageThresholds.Select(t => (t.Minimum!.Value, t.Maximum!.Value, t.Length)));
        }

        [Fact]
        public async Task AddArticle_ThatAnotherArticleStandsFor_IsRefused()
        {
            var sender = Program();
            var first = await sender().Send(new AddStockArticleCommandDto(1, Part(7701)));

            var second = await sender().Send(new AddStockArticleCommandDto(1, Part(7701)));

            var error = Assert.Single(Assert.IsAssignableFrom<IValidationResult>(second).Errors);
            Assert.Equal($"Zadaná kombinace článku již existuje v ID: {first.Value.Id}", error.Message);
        }

        [Fact]
        public async Task AddArticle_OfAProfileWhoseLookupsFail_IsRefusedByItsRules()
        {
            // NormeLin answers with a failure, as it does when it cannot be reached.
            var failed = Task.FromResult(Result.Failure<IReadOnlyDictionary<int, MaterialDto>>(ObvaTec.Errors.Error.InvalidResponse()));
            var sender = Program(services =>
            {
                services.AddScoped(_ => ClientDouble.Create<IProfileHttpService>(new()
                {
                    ["GetProfileIdForStock"] = Task.FromResult(Result.Failure<GetProfileIdForStockResponseDto>(ObvaTec.Errors.Error.InvalidResponse())),
                }));
                services.AddScoped(_ => ClientDouble.Create<IMaterialHttpService>(new() { ["GetByIds"] = failed }));
            });

            var result = await sender().Send(new AddStockArticleCommandDto(1, new DataStockArticleDto(40, 2, null, null, null, null, 1, null, null)));

            Assert.Equal(new[] { "Aucun profil défini à l'index '40'", "Aucun matériau défini à l'index '2'" },
                Assert.IsAssignableFrom<IValidationResult>(result).Errors.Select(e => e.Message));
        }
    }
}
