using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Configuration;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using Jalvavel.Logic.Services.Stock;
using Xunit;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Tests
{
    public class StockMovementServiceTests
    {
        // The settings the service reads: a company configuration with no parameter source reads every
        // parameter as its default (valuation off, no export).
        private sealed class DefaultConfiguration : SolveVanConfiguration
        {
            public IGeneralConfiguration GeneralConfiguration => throw new NotSupportedException();
            public ICompanyConfiguration GetCompanyConfiguration(int companyId) => new CompanyConfiguration(companyId);
            public IEnumerable<IParameterDto> GetParameters(int cpyId, IEnumerable<string> paramNames) => throw new NotSupportedException();
        }

        private sealed class Service : StockMovementService
        {
            public Service(IStockMovementRepository repository, IBaseInfoService baseInfo, IStockManagementService stockManagement, INestingService nesting)
                : base(repository, null, null, null, null, new Lazy<IStockManagementService>(() => stockManagement), null, new Lazy<IBaseInfoService>(() => baseInfo), null, new Lazy<INestingService>(() => nesting), null, null, null, null)
            {
                SpConfiguration = new Lazy<SolveVanConfiguration>(() => new DefaultConfiguration());
            }
        }

        private readonly List<IStockMovement> saved = new List<IStockMovement>();

        private Service CreateService()
        {
            var repository = InterfaceFake<IStockMovementRepository>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["CreateStockMovements"] = a => { saved.AddRange((List<IStockMovement>)a[0]); saved.ForEach(m => m.Id = 100); return null; },
                ["PostMovementsQuantitiesControl"] = a => null,
            });
            var baseInfo = InterfaceFake<IBaseInfoService>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["HasProfileEqualities"] = a => false,
                ["GetLocationByIdsDictionary"] = a => ((HashSet<int>)a[0]).ToDictionary(id => id, id => (ILocationDto)new LocationDto { Id = id, StorageId = 3 }),
            });
            var stockManagement = InterfaceFake<IStockManagementService>.Create(new Dictionary<string, Func<object[], object>>
            {
                // Article 40 is a product (no profile) that weighs 2.5 a piece.
                ["GetStockArticlesByIdsAsDictionary"] = a => ((HashSet<int>)a[0]).ToDictionary(id => id, id => (IStockArticleDto)new StockArticleDto { Id = id, ProductId = 8 }),
                ["GetStockArticlesUnitaryWeight"] = a => { ((List<IStockArticleWeightDto>)a[0]).ForEach(w => w.UnitaryWeight = 2.5); return null; },
            });
            var nesting = InterfaceFake<INestingService>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetPlateOffcutsByIdsDictionary"] = a => new Dictionary<int, IPlateOffcutDto>(),
            });
            return new Service(repository, baseInfo, stockManagement, nesting);
        }

        private static StockMovementDto Input(int stockArticleId) => new StockMovementDto
        {
            CompanyId = 1,
            StockArticleId = stockArticleId,
            Location = new LocationDto { Id = 5, StorageId = 3 },
            Quantity = 3,
            MvtType = StockMovementType.Input,
            MvtOrigin = StockMovementOrigin.Manual,
            MvtDateTime = new DateTime(2024, 5, 2, 10, 0, 0),
        };

        [Fact]
        public void A_stock_input_is_weighed_from_its_article_and_saved_without_a_price_when_valuation_is_off()
        {
            var service = CreateService();

            var result = service.CreateStockMovement(Input(40));

            var movement = Assert.Single(saved);
            Assert.Equal(7.5, movement.Weight);
            Assert.Null(movement.Price);
            Assert.Equal(40, movement.StockArticle.Id);
            Assert.Equal(100, result.Id);
        }

        [Fact]
        public void A_stock_movement_without_an_article_is_refused_and_nothing_is_saved()
        {
            var service = CreateService();

            var ex = Assert.Throws<LogicException>(() => service.CreateStockMovement(Input(0)));

            Assert.Equal("Stock movement stock article not found", ex.DetailedMessage);
            Assert.Empty(saved);
        }

        // A movement generator OUT stored after a new IN is raised by it; the caller saves what the control returns.
        [Fact]
        public void Checking_new_movements_of_two_companies_returns_the_adjusted_movements_of_both()
        {
            StockMovement Movement(int companyId, StockMovementType type, StockMovementOrigin origin, int day, double quantity) => new StockMovement
            {
                CompanyId = companyId, StockArticleId = 40, TrackingId = 7, LocationId = 5, Length = 6000,
                MvtType = type, MvtOrigin = origin, MvtDateTime = new DateTime(2024, 5, day), Quantity = quantity,
            };
            var stored = new[] { Movement(1, StockMovementType.OUT, StockMovementOrigin.MOVEMENT_GENERATOR, 9, 2), Movement(2, StockMovementType.OUT, StockMovementOrigin.MOVEMENT_GENERATOR, 9, 2) };
            var movements = InterfaceFake<Jalvavel.Logic.Objects.Providers.Stock.IStockMovementProvider>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetStockMovements"] = a => { var list = new StockMovementList(); list.AddRange(stored.Where(m => m.CompanyId == ((IStockMovementFilter)a[0]).CompanyId)); return list; },
            });
            var levels = InterfaceFake<Jalvavel.Logic.Objects.Providers.Stock.IStockManagementProvider>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetStockQuantities"] = a => new StockLevelList(),
            });

            var adjusted = new StockMovementRepository(movements, levels, null).CheckPostMovementsQuantities(new List<IStockMovement>
            {
                Movement(1, StockMovementType.IN, StockMovementOrigin.Manual, 2, 3),
                Movement(2, StockMovementType.IN, StockMovementOrigin.Manual, 2, 4),
            }).ToList();

            Assert.Equal(new[] { 1, 2 }, adjusted.Select(m => m.CompanyId));
            Assert.Equal(new[] { 5.0, 6.0 }, adjusted.Select(m => m.Quantity));
        }

        // Reception movements are deleted with the loaded movements that share their origin, and never with
        // movements that merely have no origin either.
        [Fact]
        public void Deleting_reception_movements_takes_along_only_those_of_the_same_origin()
        {
            StockMovement Reception(int id, StockMovementType type, int? originId) => new StockMovement
            {
                Id = id, CompanyId = 1, StockArticleId = 40, MvtOrigin = StockMovementOrigin.Reception, MvtType = type, OriginId = originId,
            };
            var loaded = new List<IStockMovement>
            {
                Reception(1, StockMovementType.Add, null), Reception(2, StockMovementType.Add, null),
                Reception(3, StockMovementType.Remove, 50), Reception(4, StockMovementType.Remove, 50),
            };
            HashSet<int> deleted = null;
            var repository = InterfaceFake<IStockMovementRepository>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetStockMovementByIdsForDelete"] = a => loaded,
                ["DeleteStockMovementsByIds"] = a => { deleted = (HashSet<int>)a[0]; return deleted.Count; },
                ["PostMovementsQuantitiesControl"] = a => null,
                ["ManageDeleteStockMovement"] = a => null,
            });

            new Service(repository, null, null, null).DeleteStockMovementsByIdsPOCO(1, new HashSet<int> { 1, 3 });

            Assert.Equal(new[] { 1, 3, 4 }, deleted.OrderBy(id => id));
        }

        // Scrap too small to round to a share for any project still goes, whole, to the heaviest project.
        [Fact]
        public void Scrap_that_rounds_to_no_share_goes_to_the_heaviest_project()
        {
            var output = new StockMovementProjectsCreation
            {
                OutputStockMovementId = 9,
                ScrapWeight = 0.01,
                Projects = new List<IStockMovementProjectCreation>
                {
                    new StockMovementProjectCreation { ProjectId = 6, Weight = 2 },
                    new StockMovementProjectCreation { ProjectId = 7, Weight = 3 },
                    new StockMovementProjectCreation { ProjectId = 8, Weight = 2 },
                    new StockMovementProjectCreation { ProjectId = 9, Weight = 2 },
                },
            };

            var rows = CreateService().PrepareStockMovementProjectsPOCO(new List<IStockMovementProjectsCreation> { output });

            var scrap = Assert.Single(rows, r => r.AllocationType == StockMovementProjectAllocationType.Scrap);
            Assert.Equal(7, scrap.ProjectId);
            Assert.Equal(0.01, scrap.Weight);
            Assert.Equal(4, rows.Count(r => r.AllocationType == StockMovementProjectAllocationType.Weight));
        }
    }
}
