using System;
using System.Collections.Generic;
using Jalvavel.Logic.Configuration;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using Jalvavel.Logic.Services.Stock;
using Jalvavel.Logic.Services.Stock.IO;
using Xunit;
using ZalneBex.Base;
using ZalneBex.Nesting;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Tests
{
    public class InventoryServiceTests
    {
        // A company configuration with no parameter source: valuation off.
        private sealed class DefaultConfiguration : SolveVanConfiguration
        {
            public IGeneralConfiguration GeneralConfiguration => throw new NotSupportedException();
            public ICompanyConfiguration GetCompanyConfiguration(int companyId) => new CompanyConfiguration(companyId);
            public IEnumerable<IParameterDto> GetParameters(int cpyId, IEnumerable<string> paramNames) => throw new NotSupportedException();
        }

        private sealed class Service : InventoryService
        {
            public Service(IInventoryRepository repository, IBaseInfoService baseInfo, IStockManagementService stockManagement, ITrackingService tracking, INestingService nesting)
                : base(repository, null, null, new Lazy<IBaseInfoService>(() => baseInfo), new Lazy<IStockManagementService>(() => stockManagement), new Lazy<ITrackingService>(() => tracking), new Lazy<INestingService>(() => nesting), null, null)
            {
                SpConfiguration = new Lazy<SolveVanConfiguration>(() => new DefaultConfiguration());
            }
        }

        private IInventoryManager managed;

        private Service CreateService()
        {
            var repository = InterfaceFake<IInventoryRepository>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["ManageInventories"] = a => { managed = (IInventoryManager)a[0]; return null; },
                ["GetInventory"] = a => new InventoryList(),
            });
            var baseInfo = InterfaceFake<IBaseInfoService>.Create(new Dictionary<string, Func<object[], object>>
            {
                // Location 5 lies in storage 3 of company 1.
                ["GetLocationByIdsDictionary"] = a => new Dictionary<int, ILocationDto> { [5] = new LocationDto { Id = 5, StorageId = 3, Storage = new StorageDto { Id = 3, CompanyId = 1 } } },
            });
            var stockManagement = InterfaceFake<IStockManagementService>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["CheckStockArticlesToCreatePOCO"] = a => new StockArticleKeyList(),
                ["GetStockArticlesByIdsAsDictionary"] = a => new Dictionary<int, IStockArticleDto> { [40] = new StockArticleDto { Id = 40, ProductId = 8 } },
            });
            var tracking = InterfaceFake<ITrackingService>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetTrackingsByIdsAsDictionary"] = a => new Dictionary<int, ITrackingDto>(),
            });
            var nesting = InterfaceFake<INestingService>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetPlateOffcutsByIdsDictionary"] = a => new Dictionary<int, IPlateOffcutDto>(),
            });
            return new Service(repository, baseInfo, stockManagement, tracking, nesting);
        }

        private static InventorySaveDto Count(double quantity) => new InventorySaveDto
        {
            StockArticleId = 40,
            LocationId = 5,
            Quantity = quantity,
            Price = 9.5,
            InventoryDateTime = new DateTime(2024, 3, 1),
        };

        [Fact]
        public void A_counted_line_is_created_for_its_article_without_a_price_when_valuation_is_off()
        {
            CreateService().CreateInventories(1, new List<IInventorySaveDto> { Count(12) });

            var created = Assert.Single(managed.InventoryToCreateList);
            Assert.Equal(40, created.StockArticleId);
            Assert.Equal(12, created.Quantity);
            Assert.Null(created.Price);
            Assert.Contains(40, managed.UsedStockArticleIdList);
        }

        [Fact]
        public void A_zero_count_without_a_tracking_is_refused_and_nothing_is_saved()
        {
            var ex = Assert.Throws<LogicException>(() => CreateService().CreateInventories(1, new List<IInventorySaveDto> { Count(0) }));

            Assert.Equal(nameof(IInventorySaveDto.Quantity), ex.DetailedMessage);
            Assert.Null(managed);
        }

        // Item rows keep a blank cell for every column up to the sheet's last one, so a row can be longer than its layout.
        [Fact]
        public void An_imported_row_longer_than_its_layout_is_read_with_the_inventory_price_layout()
        {
            var withProducts = InventoryImportFormat.ImportLine(new List<object>
                { "IPE 200", "S235", null, 6000.0, null, "HEB", null, null, null, null, "MAG", "A1", 5.0, 12.5, 4.0, 11.0, "ACME", null },
                isValuationEnabled: true, isProductManagementEnabled: true);
            var withoutProducts = InventoryImportFormat.ImportLine(new List<object>
                { "IPE 200", "S235", null, 6000.0, null, null, null, null, null, "MAG", "A1", 5.0, 12.5, 4.0, 11.0, "ACME", null },
                isValuationEnabled: true, isProductManagementEnabled: false);

            Assert.True(withProducts.IsValid);
            Assert.Equal(new object[] { 11.0, "ACME" }, new object[] { withProducts.InventoryPrice, withProducts.Supplier });
            Assert.True(withoutProducts.IsValid);
            Assert.Equal(new object[] { 11.0, "ACME" }, new object[] { withoutProducts.InventoryPrice, withoutProducts.Supplier });
        }
    }
}
