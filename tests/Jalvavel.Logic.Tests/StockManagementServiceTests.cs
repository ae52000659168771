using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Providers.Stock;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Stock;
using Jalvavel.Logic.Services.Stock.IO;
using ValvoNia.Base.Enums;
using Xunit;
using ZalneBex.Enums;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Tests
{
    public class StockManagementServiceTests
    {
        // 137's StockManagementProvider runs on SQL Server only: the thresholds live in memory here.
        private sealed class MemoryStockManagementProvider : IStockManagementProvider
        {
            public List<IStorageThreshold> Thresholds = new List<IStorageThreshold>();
            public IStorageThresholdManager Managed;

            public List<IStorageThreshold> GetStorageThresholds(int companyId, HashSet<int> stockArticleIds)
                => Thresholds.Where(t => t.CompanyId == companyId && (stockArticleIds == null || stockArticleIds.Contains(t.StockArticleId))).ToList();

            public IManagerResult ManageStorageThresholds(IStorageThresholdManager storageThresholdManager)
            {
                Managed = storageThresholdManager;
                foreach (var save in storageThresholdManager.ToCreateList)
                    Thresholds.Add(new StorageThreshold { Id = Thresholds.Count + 1, CompanyId = save.CompanyId, StockArticleId = save.StockArticleId, StorageId = save.StorageId, LocationId = save.LocationId, Length = save.Length, Width = save.Width, Minimum = save.Minimum, Maximum = save.Maximum });
                return new ManagerResult();
            }

            public Dictionary<int, Profile_Category> GetProfileInfosByStockArticles(HashSet<int> stockArticleIds)
                => stockArticleIds.ToDictionary(id => id, id => Profile_Category.Profile);

            public StockLevelList GetStockLevels(IStockLevelFilter stockLevelFilter, HashSet<int> staIds) => throw new NotSupportedException();
            public StockLevelList GetStockLevelsForAutoOutputFix(IStockLevelFilter stockLevelFilter) => throw new NotSupportedException();
            public StockLevelList GetStockQuantities(int cpyId, DateTime dateTime, HashSet<int> dorrevikArtIds = null) => throw new NotSupportedException();
            public int GetAvailableQuantity(DateTime dateTime, int profileId, int materialId, int treatmentId, int trackingId, int storageId, int locationId, double length, double width, int plateOffcutId, int productId) => throw new NotSupportedException();
            public StockLevelList GetTrackingListForStockArticle(ITrackingListFilter trackingListFilter) => throw new NotSupportedException();
            public StockLevelList GetStockToTerm(int companyId, DateTime dateStart, DateTime dateEnd, HashSet<int> staIds = null, double length = 0, double width = 0) => throw new NotSupportedException();
            public IEnumerable<IIncomingOrderInfo> GetOrdersForStockToTerm(int companyId, int stockArticleId, DateTime dateStart, DateTime dateEnd, double length, double width) => throw new NotSupportedException();
            public IEnumerable<IIncomingBookingInfo> GetBookingsForStockToTerm(int companyId, int stockArticleId, DateTime dateStart, DateTime dateEnd, double length, double width) => throw new NotSupportedException();
            public List<IStockLevel> GetStockLevelsAndBookingsByStaIds(IStockLevelFilter stockLevelFilter) => throw new NotSupportedException();
            public int DeleteStorageThresholdsByStockArticleId(int stockArticleId) => throw new NotSupportedException();
            public IEnumerable<IActivityStreamItem> GetActivityStream(int cpyId, ZalneBex.Enums.Stock.ActivityStreamType activityStreamType) => throw new NotSupportedException();
        }

        private static StockManagementService Service(MemoryStockManagementProvider provider)
            => new StockManagementService(new StockManagementRepository(provider, null), null, null, null, null, null, null, null);

        [Fact]
        public void Creating_a_threshold_writes_it_for_the_article_and_reads_it_back()
        {
            var provider = new MemoryStockManagementProvider();

            var created = Service(provider).CreateStorageThresholds(1, 40, new[] { new StorageThresholdSaveDto { CompanyId = 1, Length = 6000, Minimum = 5 } });

            var threshold = Assert.Single(created);
            Assert.Equal(40, threshold.StockArticleId);
            Assert.Equal(6000, threshold.Length);
            Assert.Equal(5, threshold.Minimum);
            Assert.Single(provider.Managed.ToCreateList);
        }

        [Fact]
        public void A_threshold_without_minimum_or_maximum_is_refused_before_anything_is_written()
        {
            var provider = new MemoryStockManagementProvider();

            var error = Assert.Throws<LogicException>(() => Service(provider).CreateStorageThresholds(1, 40, new[] { new StorageThresholdSaveDto { CompanyId = 1, Length = 6000 } }));

            Assert.Equal(ErrorCode.WrongArgument, error.ErrorCode);
            Assert.Null(provider.Managed);
        }

        [Fact]
        public void A_new_threshold_with_the_specs_of_a_stored_one_is_refused()
        {
            var provider = new MemoryStockManagementProvider();
            provider.Thresholds.Add(new StorageThreshold { Id = 3, CompanyId = 1, StockArticleId = 40, Length = 6000, Maximum = 20 });

            var error = Assert.Throws<LogicException>(() => Service(provider).CreateStorageThresholds(1, 40, new[] { new StorageThresholdSaveDto { CompanyId = 1, Length = 6000, Minimum = 5 } }));

            Assert.Equal(ErrorCode.DBOperationFailure, error.ErrorCode);
            Assert.Null(provider.Managed);
        }

        // With address import off, address column numbers left in the options are not read, so a sheet
        // holding only the supplier columns imports.
        [Fact]
        public void Supplier_rows_import_without_their_address_columns_when_address_import_is_off()
        {
            var options = new SupplierImportOptionsDto { SupplierNameColumnNumber = 1, SupplierDescriptionColumnNumber = 2, AddressNameColumnNumber = 3, AddressCityColumnNumber = 4 };
            var sheet = new MemoryStream(Encoding.UTF8.GetBytes("Acme,Steel\r\nBolt,Screws\r\n"));

            var rows = SupplierImport.Import("suppliers.csv", sheet, options);

            Assert.Equal(new object[] { "Acme", "Bolt" }, rows.Select(r => r.SupplierName));
            Assert.All(rows, r => Assert.Null(r.AddressName));
        }
    }
}
