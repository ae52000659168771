using System;
using System.Linq;
using System.Threading.Tasks;
using Jalvavel.Stock.Lib.Enums;
using Jalvavel.Stock.Services;
using Jalvavel.Stock.Services.DataBase.StockArticles;
using Jalvavel.Stock.Services.DataBase.StorageThresholds;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;

namespace Jalvavel.Stock.Services.DataBase.Tests
{
    /// <summary>
    /// The article and threshold database services as AddStockSqlInMemoryMocking (the API's run without SQL
    /// Server) registers them; each test has its own store, seeded through the repositories and unit of work.
    /// </summary>
    public class StockDbServicesTests
    {
        private static async Task<IServiceProvider> Services()
        {
            var store = Guid.NewGuid().ToString();
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddStockSqlInMemoryMocking();
            // The signed-in user that the contexts stamp on what they save, as the program's DbInfo gives it.
            services.AddScoped<ZalneBex.Core.SqlData.IDbInfo, SignedInUser>();
            // A store of its own for each test.
            services.AddDbContext<Jalvavel.Stock.Services.SqlData.StockDbContext>(o =>
                Microsoft.EntityFrameworkCore.InMemoryDbContextOptionsExtensions.UseInMemoryDatabase(o, store)
                    .ReplaceService<Microsoft.EntityFrameworkCore.Infrastructure.IModelCustomizer, Jalvavel.Stock.Services.SqlData.StockInMemoryModelCustomizer>());
            var provider = services.BuildServiceProvider();
            // Seeded in a scope of its own, as an earlier request would have stored them.
            await Seed(provider.CreateScope().ServiceProvider);
            return provider.CreateScope().ServiceProvider;
        }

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

        private static async Task Seed(IServiceProvider services)
        {
            await services.GetRequiredService<IStockArticleRepository>().Add(new[]
            {
                new StockArticleEntity { Id = 1, ProfileId = 5, MaterialId = 2, Name = "IPE100 - S235", ValuationUnitId = 1 },
                new StockArticleEntity { Id = 2, ProductId = 9, Name = "Bolt", ValuationUnitId = 1 },
            });
            await services.GetRequiredService<IStorageThresholdRepository>().Add(new[]
            {
                new StorageThresholdEntity { Id = 10, StockArticleId = 1, CompanyId = 1, StorageId = 3, Minimum = 5, Maximum = 50 },
                new StorageThresholdEntity { Id = 11, StockArticleId = 1, CompanyId = 2, StorageId = 4, Minimum = 1 },
            });
            await services.GetRequiredService<IUnitOfWork>().SaveChangesAsync();
        }

        [Fact]
        public async Task List_GivesTheStoredArticlesAsLinksAndFiltersByProfile()
        {
            var services = await Services();
            var articles = services.GetRequiredService<IDbStockArticleService>();

            var all = await articles.GetAll(profileId: null);
            var ofProfile = await articles.GetAll(profileId: 5);

            Assert.True(all.IsSuccess);
            Assert.Equal(new int?[] { 1, 2 }, all.Value!.Select(l => l.Id).OrderBy(i => i));
            Assert.Equal("IPE100 - S235", Assert.Single(ofProfile.Value!).Data.Name);
        }

        [Fact]
        public async Task Delete_RemovesTheFoundArticlesWithTheirThresholdsAndCountsOnlyThoseFound()
        {
            var services = await Services();

            var deleted = await services.GetRequiredService<IDbStockArticleService>().DeleteByIds(new[] { 1, 99 });

            Assert.Equal(1, deleted.Value);
            var left = await services.GetRequiredService<IDbStockArticleService>().GetAll(profileId: null);
            Assert.Equal(2, Assert.Single(left.Value!).Id);
            Assert.Empty(await services.GetRequiredService<IDbStorageThresholdService>().GetByStockArticleIdsAsEntityList(new[] { 1 }));
        }

        [Fact]
        public async Task IsUsed_GivesNotUsedForHeldArticlesAndLeavesUnknownIdsOut()
        {
            var services = await Services();

            var isUsed = await services.GetRequiredService<IDbStockArticleService>().GetIsUsed(new[] { 1, 99 });

            Assert.Equal(StockArticleUsedType.NotUsed, Assert.Single(isUsed.Value!, p => p.Key == 1).Value);
            Assert.False(isUsed.Value!.ContainsKey(99));
        }

        [Fact]
        public async Task ReadById_ExpandsTheThresholdsOfTheCompanyAndTellsItHasThresholds()
        {
            var services = await Services();

            var article = await services.GetRequiredService<IDbStockArticleService>().GetById(1, 1, StockArticleLink.ExpandLinks.Thresholds,
                StockArticleLink.AdditionalProperties.HasThresholds);

            Assert.Equal(10, Assert.Single(article.Value!.Thresholds).Id);
            Assert.Equal(true, article.Value.GetAllAdditionalProperties()![StockArticleLink.AdditionalProperties.HasThresholds]);
        }

        [Fact]
        public async Task Thresholds_OfAnArticleAreScopedToTheCompanyOnlyWhenOneIsGiven()
        {
            var services = await Services();
            var thresholds = services.GetRequiredService<IDbStorageThresholdService>();

            var ofCompany = await thresholds.GetByStockArticleIds(new[] { 1 }, 2);
            var ofAll = await thresholds.GetByStockArticleIds(new[] { 1 }, null);

            Assert.Equal(11, Assert.Single(ofCompany.Value!).Id);
            Assert.Equal(2, ofAll.Value!.Count);
        }

        [Fact]
        public async Task UpdateWithRules_RefusesAPartThatGivesAnotherArticlesCombination()
        {
            var services = await Services();
            var articles = services.GetRequiredService<IDbStockArticleService>();
            var added = await articles.AddWithRules(new[] { 7701, 7702 }.Select(partId =>
                new StockArticleLink { Data = new Jalvavel.Stock.StockArticles.StockArticle { PartId = partId, ValuationUnitId = 1 } }), 1);

            var updated = await articles.UpdateWithRules(new[] { new StockArticleLink
                { Id = added.Value![1].Id, Data = new Jalvavel.Stock.StockArticles.StockArticle { PartId = 7701, ValuationUnitId = 1 } } }, 1, false);

            var error = Assert.Single(Assert.IsAssignableFrom<GarteVia.Core.Messaging.IValidationResult>(updated).Errors);
            Assert.Equal($"Zadaná kombinace článku již existuje v ID: {added.Value[0].Id}", error.Message);
        }
    }
}
