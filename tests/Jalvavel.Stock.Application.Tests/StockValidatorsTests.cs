using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using GarteVia.Core;
using GarteVia.Core.SqlData;
using GarteVia.Core.SqlData.Dto;
using Jalvavel.Stock.Services;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Add;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Delete;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetAll;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetIsUsed;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Update;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetByStockArticleIds;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Jalvavel.Stock.Application.Tests
{
    /// <summary>
    /// The request validators of the stock jobs, resolved from the registration GarteVia.Stock.API's Main
    /// makes (AddStockSqlInMemoryMocking with the shared article and threshold rules, AddStockApplicationLayer).
    /// The handlers wait for the database services of Jalvavel.Stock.Services.DataBase, so the jobs stop here.
    /// </summary>
    public class StockValidatorsTests
    {
        private sealed class StockBackend : SqlBackendBase
        {
            public StockBackend() : base(new BackendRunArgs(new[] { "--useDb" })) { }

            public override ObvaTec.Enums.BackendApplication BackendType => ObvaTec.Enums.BackendApplication.Stock;
        }

        private static IValidator<T> Validator<T>()
        {
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddStockSqlInMemoryMocking().AddStockApplicationLayer(new StockBackend());
            return services.BuildServiceProvider().CreateScope().ServiceProvider.GetRequiredService<IValidator<T>>();
        }

        private static SaveIdDto<DataStorageThresholdDto> NewThreshold(double? minimum, double? maximum)
            => new(SaveIdActionDto.Add, null, new DataStorageThresholdDto(null, null, 1000, 0, minimum, maximum));

        [Fact]
        public void AddArticle_RefusesAnArticleLinkedToNothingAndTakesAProfileArticle()
        {
            var validator = Validator<DataStockArticleDto>();
            var empty = new DataStockArticleDto(null, null, null, null, null, null, null, null, null);
            var profile = new DataStockArticleDto(5, null, null, null, null, null, null, "K-5", new[] { NewThreshold(10, 20) });

            var refused = validator.Validate(empty);

            Assert.False(refused.IsValid);
            Assert.Contains(refused.Errors, e => e.PropertyName == "StockArticle");
            Assert.True(validator.Validate(profile).IsValid);
        }

        [Fact]
        public void AddArticle_RefusesAThresholdEntryThatDoesNotFitItsAction()
        {
            var validator = Validator<DataStockArticleDto>();
            SaveIdDto<DataStorageThresholdDto>[] entries =
            [
                new(SaveIdActionDto.Add, 3, new DataStorageThresholdDto(null, null, 1000, 0, 10, null)),
                new(SaveIdActionDto.Update, null, new DataStorageThresholdDto(null, null, 1000, 0, 10, null)),
                new(SaveIdActionDto.Keep, 3, new DataStorageThresholdDto(null, null, 1000, 0, 10, null)),
            ];

            foreach (var entry in entries)
                Assert.False(validator.Validate(new DataStockArticleDto(5, null, null, null, null, null, null, null, new[] { entry })).IsValid);
            Assert.True(validator.Validate(new DataStockArticleDto(5, null, null, null, null, null, null, null,
                new[] { new SaveIdDto<DataStorageThresholdDto>(SaveIdActionDto.Keep, 3, null) })).IsValid);
        }

        [Fact]
        public void ThresholdsOfArticles_RefuseAnEmptyArticleList()
        {
            var validator = Validator<GetByStockArticleIdsQueryDto>();

            Assert.False(validator.Validate(new GetByStockArticleIdsQueryDto(new List<int>(), 1)).IsValid);
            Assert.False(validator.Validate(new GetByStockArticleIdsQueryDto(new List<int> { 4, 0 }, 1)).IsValid);
            Assert.True(validator.Validate(new GetByStockArticleIdsQueryDto(new List<int> { 4 }, 1)).IsValid);
        }

        [Fact]
        public void AddArticle_RefusesAMissingArticle()
        {
            var refused = Validator<AddStockArticleCommandDto>().Validate(new AddStockArticleCommandDto(1, null));

            Assert.False(refused.IsValid);
            Assert.Contains(refused.Errors, e => e.PropertyName == "Data");
        }

        [Fact]
        public void UpdateArticle_TakesThresholdsOnlyWithoutArticle()
        {
            Assert.True(Validator<UpdateStockArticleCommandDto>().Validate(new UpdateStockArticleCommandDto(4, 1, true, null)).IsValid);
        }

        [Fact]
        public void DeleteArticle_RefusesIdZero()
        {
            Assert.False(Validator<DeleteStockArticleCommandDto>().Validate(new DeleteStockArticleCommandDto(0)).IsValid);
            Assert.True(Validator<DeleteStockArticleCommandDto>().Validate(new DeleteStockArticleCommandDto(7)).IsValid);
        }

        [Fact]
        public void ListArticles_RefusesCompanyZero()
        {
            var validator = Validator<GetAllStockArticleQueryDto>();

            Assert.False(validator.Validate(new GetAllStockArticleQueryDto(CompanyId: 0)).IsValid);
            Assert.True(validator.Validate(new GetAllStockArticleQueryDto(CompanyId: 1)).IsValid);
        }

        [Fact]
        public void IsUsed_RefusesIdZero()
        {
            var validator = Validator<GetStockArticleIsUsedQueryDto>();

            Assert.False(validator.Validate(new GetStockArticleIsUsedQueryDto { Id = 0 }).IsValid);
            Assert.True(validator.Validate(new GetStockArticleIsUsedQueryDto { Id = 4 }).IsValid);
        }
    }
}
