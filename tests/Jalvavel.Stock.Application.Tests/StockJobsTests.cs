using System.Linq;
using System.Threading.Tasks;
using GarteVia.Core;
using GarteVia.Core.SqlData;
using Jalvavel.Stock.Services;
using Jalvavel.Stock.Services.SqlData;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Delete;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetAll;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetIsUsed;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetByStockArticleIds;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using Xunit;

namespace Jalvavel.Stock.Application.Tests
{
    /// <summary>
    /// The stock jobs sent through MediatR as GarteVia.Stock.API's Main joins them with --useDb
    /// (AddStockSqlInMemoryMocking, AddStockApplicationLayer): validation behavior, handlers, DTO mappers and the
    /// database services over the in-memory StockDbContext. Each test writes its own articles.
    /// </summary>
    public class StockJobsTests
    {
        private sealed class StockBackend : SqlBackendBase
        {
            public StockBackend() : base(new BackendRunArgs(new[] { "--useDb" })) { }

            public override ObvaTec.Enums.BackendApplication BackendType => ObvaTec.Enums.BackendApplication.Stock;
        }

        /// <summary>The in-memory store as a signed-in user (id 3) sees it: the contexts stamp that user on what they write.</summary>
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

        private readonly ServiceProvider program;

        public StockJobsTests()
        {
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddScoped<ZalneBex.Core.SqlData.IDbInfo, SignedInStore>();
            services.AddStockSqlInMemoryMocking().AddStockApplicationLayer(new StockBackend());
            program = services.BuildServiceProvider();
        }

        private ISender Sender() => program.CreateScope().ServiceProvider.GetRequiredService<ISender>();

        private StockArticleEntity Article(int profileId, params (int CompanyId, double Minimum)[] thresholds)
        {
            var db = program.CreateScope().ServiceProvider.GetRequiredService<StockDbContext>();
            var article = new StockArticleEntity { ProfileId = profileId, Name = "K-" + profileId };
            db.StockArticles.Add(article);
            db.SaveChanges();
            foreach (var (companyId, minimum) in thresholds)
                db.StorageThresholds.Add(new StorageThresholdEntity { StockArticleId = article.Id, CompanyId = companyId, Length = 1000, Minimum = minimum, Maximum = 100 });
            db.SaveChanges();
            return article;
        }

        [Fact]
        public async Task ListArticles_GivesTheArticlesOfTheFilterAsDtos()
        {
            var article = Article(7101);
            Article(7102);

            var result = await Sender().Send(new GetAllStockArticleQueryDto(ProfileId: 7101, CompanyId: 1));

            var item = Assert.Single(result.Value.Items);
            Assert.Equal((article.Id, "K-7101", 7101), (item.Id, item.Name, item.ProfileId));
        }

        [Fact]
        public async Task DeleteArticle_RemovesItAndItsThresholds()
        {
            var article = Article(7201, (1, 10));

            var result = await Sender().Send(new DeleteStockArticleCommandDto(article.Id));
            var left = await Sender().Send(new GetAllStockArticleQueryDto(ProfileId: 7201, CompanyId: 1));
            var thresholds = await Sender().Send(new GetByStockArticleIdsQueryDto(new[] { article.Id }, 1));

            Assert.Equal(1, result.Value.Count);
            Assert.Empty(left.Value.Items);
            Assert.Empty(thresholds.Value.StorageThresholds);
        }

        [Fact]
        public async Task IsUsed_OfAnArticleWithoutMovements_IsNotUsed()
        {
            var article = Article(7301);

            var result = await Sender().Send(new GetStockArticleIsUsedQueryDto { Id = article.Id });

            Assert.Equal(StockArticleUsedTypeDto.NotUsed, result.Value.UsedType);
        }

        [Fact]
        public async Task ThresholdsOfArticles_GivesOnlyThoseOfTheCompany()
        {
            var article = Article(7401, (1, 10), (1, 20), (2, 30));

            var result = await Sender().Send(new GetByStockArticleIdsQueryDto(new[] { article.Id }, 1));

            Assert.Equal(new double?[] { 10, 20 }, result.Value.StorageThresholds.Select(t => t.Minimum).OrderBy(m => m));
        }
    }
}
