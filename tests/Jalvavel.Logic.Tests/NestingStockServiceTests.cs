using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Jalvavel.Logic.Configuration;
using Jalvavel.Logic.Objects.Fabjob;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Objects.Providers.Fabjob;
using Jalvavel.Logic.Objects.Providers.Nesting;
using Jalvavel.Logic.Repositories.Fabjob;
using Jalvavel.Logic.Repositories.Nesting;
using Jalvavel.Logic.Services.Fabjob;
using Jalvavel.Logic.Services.Nesting;
using Jalvavel.Logic.Services.Stock;
using ValvoNia.Base.Enums;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using Xunit;

namespace Jalvavel.Logic.Tests
{
    public class NestingStockServiceTests
    {
        // A nesting stock row of 10 (nesting 5, fabjob 90) on two bars of 3 and 8, split through the service, the
        // nesting service and fabjob service and their repositories, over in-memory providers (137's run on SQL Server only).
        private sealed class Split
        {
            public readonly List<INeststk> Updated = new List<INeststk>();
            public readonly List<INestBar> BarsCreated = new List<INestBar>();
            public readonly List<INestBar> BarsUpdated = new List<INestBar>();
            public readonly List<INestItem> ItemsCreated = new List<INestItem>();
            public readonly HashSet<int> FabjobsChecked = new HashSet<int>();
            public INeststk Result;

            public Split(int quantityToSplit, params NestBar[] barsOfOtherRows)
            {
                var nesting = InterfaceFake<INestingProvider>.Create(new Dictionary<string, Func<object[], object>>
                {
                    { "UpdateNestingStocks", a => { Updated.AddRange((List<INeststk>)a[0]); return a[0]; } },
                    { "CreateNestingStocks", a => { ((List<INeststk>)a[0]).ForEach(n => n.Id = 200); return a[0]; } },
                    { "GetNestingBarsByNesIds", a => new List<INestBar>
                        {
                            new NestBar { Id = 1, NestingId = 5, BarNumber = 1, Quantity = 3, NestDorrevikId = 100 },
                            new NestBar { Id = 2, NestingId = 5, BarNumber = 2, Quantity = 8, NestDorrevikId = 100 }
                        }.Concat(barsOfOtherRows).ToList() },
                    { "CreateNestingBar", a => { var bar = (INestBar)a[0]; bar.Id = 30; BarsCreated.Add(bar); return null; } },
                    { "UpdateNestingBars", a => { BarsUpdated.AddRange((List<INestBar>)a[0]); return null; } },
                    { "GetNestingItemsByBarIds", a => new List<INestItem> { new NestItem { Id = 7, BarId = ((IEnumerable<int>)a[0]).Single() } } },
                    { "CreateNestingItems", a => { ItemsCreated.AddRange((List<INestItem>)a[0]); return null; } }
                });
                var fabjobs = InterfaceFake<IFabjobProvider>.Create(new Dictionary<string, Func<object[], object>>
                {
                    { "GetFabJobByNestingIds", a => new Dictionary<int, IFabjob> { { 5, new Fabjob { Id = 90 } } } },
                    { "UpdateFabJobProductionFullCheck", a => { FabjobsChecked.UnionWith((HashSet<int>)a[0]); return null; } }
                });
                var repository = new NestingRepository(nesting);
                var service = new NestingStockService(null, repository, null,
                    new Lazy<INestingService>(() => new NestingService(repository, null)),
                    new Lazy<IFabjobService>(() => new FabjobService(new FabjobRepository(fabjobs))),
                    null, null, null, null, null, null, null, null);

                Result = service.SplitNestingStockPOCO(new Neststk { Id = 100, NestingId = 5, Quantity = 10, BarsQuantity = 11 }, quantityToSplit);
            }
        }

        [Fact]
        public void A_split_moves_whole_bars_first_then_cuts_one_bar_for_the_rest()
        {
            var split = new Split(4);

            Assert.Equal((200, 4, 4), (split.Result.Id, split.Result.Quantity, split.Result.BarsQuantity));
            Assert.Equal(6, split.Updated.Single().Quantity);
            Assert.Equal(new[] { (1, 3, 200), (2, 7, 100) }, split.BarsUpdated.Select(b => (b.Id, b.Quantity.Value, b.NestDorrevikId.Value)).ToArray());
            var cut = split.BarsCreated.Single();
            Assert.Equal((1, 3, 200), (cut.Quantity.Value, cut.BarNumber, cut.NestDorrevikId.Value));
            Assert.Equal(30, split.ItemsCreated.Single().BarId);
        }

        // The bars' nestings are looked up as fabjobs (a dictionary keyed by nesting id); the production full check
        // is asked for the fabjob's id, not for the nesting's.
        [Fact]
        public void A_cut_bar_asks_the_production_check_of_its_nestings_fabjob()
        {
            Assert.Equal(new[] { 90 }, new Split(4).FabjobsChecked.ToArray());
        }

        // The nesting's bars of another row (101) stay on that row; only the split row's bars move or are cut.
        [Fact]
        public void A_split_takes_only_the_bars_of_the_row_it_splits()
        {
            var split = new Split(4, new NestBar { Id = 3, NestingId = 5, BarNumber = 3, Quantity = 1, NestDorrevikId = 101 });

            Assert.Equal(4, split.Result.BarsQuantity);
            Assert.Equal(new[] { 1, 2 }, split.BarsUpdated.Select(b => b.Id).ToArray());
        }

        // A save of nesting 5 with one stored row (id 100, two bars) and one row asked, through NestingStockService,
        // NestingService and NestingRepository over in-memory providers (the order, booking and purchase request services
        // answer as fakes), inside an outer transaction.
        private sealed class Save
        {
            public readonly List<INeststk> RowsUpdated = new List<INeststk>();
            public readonly List<INeststk> RowsCreated = new List<INeststk>();
            public readonly List<INestBar> BarsUpdated = new List<INestBar>();
            public readonly List<IBooking> BookingsSaved = new List<IBooking>();
            public readonly HashSet<int> BookingsDeleted = new HashSet<int>();
            public readonly List<IPurchaseRequest> RequestsCreated = new List<IPurchaseRequest>();
            public readonly List<PurchaseRequestDetail> LinesSaved = new List<PurchaseRequestDetail>();
            public TransactionStatus OuterStatus;
            public INestingStockManager Manager;

            private sealed class Service : NestingStockService
            {
                public Service(INestingRepository repository, INestingService nesting, IPurchaseRequestService purchase, IOrderService order, IBookingService booking)
                    : base(null, repository, null, new Lazy<INestingService>(() => nesting), null, new Lazy<IPurchaseRequestService>(() => purchase),
                        new Lazy<IBookingService>(() => booking), null, new Lazy<IOrderService>(() => order), null, null, null, null)
                {
                    // No configuration: level management and the automatic comment count as off.
                    SpConfiguration = new Lazy<SolveVanConfiguration>(() => null);
                }
            }

            public Save(Neststk stored, NeststkDto asked, DateTime provisionalDate, params IBooking[] bookings)
                : this(new[] { stored }, asked, provisionalDate, bookings)
            {
            }

            // The stored rows of the nesting; the purchase request 70 (pending) holds the line 81 (6, not imported).
            public Save(Neststk[] storedRows, NeststkDto asked, DateTime provisionalDate, params IBooking[] bookings)
            {
                var nesting = InterfaceFake<INestingProvider>.Create(new Dictionary<string, Func<object[], object>>
                {
                    { "GetNestingStocks", a => storedRows.ToList<INeststk>() },
                    { "GetNestingBarsByNesIds", a => new List<INestBar>
                        {
                            new NestBar { Id = 1, NestingId = 5, Quantity = 3, NestDorrevikId = 100 },
                            new NestBar { Id = 2, NestingId = 5, Quantity = 1, NestDorrevikId = 100 }
                        } },
                    { "UpdateNestingStocks", a => { RowsUpdated.AddRange((List<INeststk>)a[0]); return a[0]; } },
                    { "CreateNestingStocks", a => { ((List<INeststk>)a[0]).ForEach(n => n.Id = 201); RowsCreated.AddRange((List<INeststk>)a[0]); return a[0]; } },
                    { "UpdateNestingBars", a => { BarsUpdated.AddRange((List<INestBar>)a[0]); return null; } },
                    { "ManageNestingStock", a => { Manager = (INestingStockManager)a[0]; return null; } }
                });
                var order = InterfaceFake<IOrderService>.Create(new Dictionary<string, Func<object[], object>>
                {
                    { "GetOrderDetailProjectsForNestingByIdsPOCO", a => new OrderDetailProjectList() },
                    { "GetOrderDetailList", a => new List<IOrderDetailDto>() }
                });
                var booking = InterfaceFake<IBookingService>.Create(new Dictionary<string, Func<object[], object>>
                {
                    { "GetBookingsAndEquivalentsByNestingId", a => bookings.ToList() },
                    { "GetBookingByIdsPOCO", a => bookings.ToList() },
                    { "SaveBookingsPOCO", a => { var list = (List<IBooking>)a[0]; list.Where(b => b.Id == 0).ToList().ForEach(b => b.Id = 600); BookingsSaved.AddRange(list); return list; } },
                    { "DeleteBookings", a => { BookingsDeleted.UnionWith((HashSet<int>)a[0]); return 1; } }
                });
                var purchase = InterfaceFake<IPurchaseRequestService>.Create(new Dictionary<string, Func<object[], object>>
                {
                    { "HasAutoNumberPattern", a => true },
                    { "GetPurchaseRequestsByDetailIdsPOCO", a => new List<IPurchaseRequest> { new PurchaseRequest { Id = 70, Status = ZalneBex.Enums.Stock.PurchaseRequestStatusValue.Pending } } },
                    { "GetPurchaseRequestDetailByPurchaseRequestIdsPOCO", a => new List<IPurchaseRequestDetail>
                        {
                            new PurchaseRequestDetail { Id = 81, PurchaseRequestId = 70, Quantity = 6, ImportStatus = ZalneBex.Enums.Stock.ImportStatus.NotImported }
                        } },
                    { "CreatePurchaseRequestPOCO", a => { var pur = (IPurchaseRequest)a[0]; pur.Id = 70; RequestsCreated.Add(pur); return pur; } },
                    { "SavePurchaseRequestDetailsPOCO", a => { var lines = (PurchaseRequestDetailList)a[1]; lines.ForEach(l => l.Id = 80); LinesSaved.AddRange(lines); return lines; } }
                });
                var repository = new NestingRepository(nesting);
                var service = new Service(repository, new NestingService(repository, null), purchase, order, booking);

                using (var outer = new TransactionScope())
                {
                    service.SaveNestingStockList(new NestingNestingStockDto { Id = 5, CompanyId = 1, ProvisionalDate = provisionalDate, NestingStockDtoList = new NestingStockDtoList { asked } });
                    // The save's own scope joins this one; had it not completed, disposing it would have aborted it.
                    OuterStatus = Transaction.Current.TransactionInformation.Status;
                }
            }
        }

        // Row 100 holds 10 reserved for the nesting on the free booking 500 (tracking 7); the nesting now uses 4.
        [Fact]
        public void A_save_using_part_of_a_free_booking_books_that_part_on_a_new_row_that_takes_the_bars()
        {
            var date = new DateTime(2026, 12, 1);
            var save = new Save(new Neststk { Id = 100, NestingId = 5, Quantity = 10, StockType = StockType.Stock_reserve_Plan, OriginId = "500" },
                new NeststkDto { Id = 100, NestingId = 5, Quantity = 4, StockType = StockType.Stock_reserve_Plan, OriginId = 500 }, date,
                new Booking { Id = 500, CompanyId = 1, Quantity = 10, Tracking = new Tracking { Id = 7 }, Origin = ZalneBex.Enums.Stock.BookingOrigins.Manuel });

            Assert.Equal(TransactionStatus.Active, save.OuterStatus);
            // The free booking keeps 6; the used 4 go to a new booking of the nesting, dated by it.
            Assert.Equal(new[] { (500, 6d, (int?)null), (600, 4d, (int?)5) }, save.BookingsSaved.Select(b => (b.Id, b.Quantity, b.NestingId)).ToArray());
            Assert.Equal(date, save.BookingsSaved[1].BookingDateTime);
            // The stored row keeps 6; the new row holds the used 4 on the new booking, and the bars follow it.
            Assert.Equal((100, 6), (save.RowsUpdated.Single().Id, save.RowsUpdated.Single().Quantity.Value));
            var created = save.RowsCreated.Single();
            Assert.Equal((4, "600", StockType.Stock_reserve_Plan), (created.Quantity.Value, created.OriginId, created.StockType.Value));
            Assert.Equal(new[] { (1, 201), (2, 201) }, save.BarsUpdated.Select(b => (b.Id, b.NestDorrevikId.Value)).ToArray());
        }

        // Row 100 holds a supply of 10 on no purchase line; the nesting now asks 4 of it for project 3.
        [Fact]
        public void A_supply_row_on_no_line_puts_the_asked_part_on_a_new_line_of_the_nestings_request()
        {
            var save = new Save(new Neststk { Id = 100, NestingId = 5, Quantity = 10, StockType = StockType.Approvisionnement },
                new NeststkDto { Id = 100, NestingId = 5, Quantity = 4, StockType = StockType.Approvisionnement, ProjectId = 3, StockArticleId = 9 }, DateTime.Today);

            Assert.Equal(TransactionStatus.Active, save.OuterStatus);
            var request = save.RequestsCreated.Single();
            Assert.Equal((5, (int?)3, ZalneBex.Enums.Stock.PurchaseRequestStatusValue.Pending), (request.NestingId.Value, request.ProjectId, request.Status));
            var line = save.LinesSaved.Single();
            Assert.Equal((70, 4d, (int?)9, 1), (line.PurchaseRequestId, line.Quantity, line.StockArticleId, line.PurchaseRequestDetailNumber));
            // The stored row stays free with the rest; a new row holds the asked 4 on the saved line.
            Assert.Equal((6, (string)null), (save.RowsUpdated.Single().Quantity.Value, save.RowsUpdated.Single().OriginId));
            var created = save.RowsCreated.Single();
            Assert.Equal((4, "80", (int?)3), (created.Quantity.Value, created.OriginId, created.ProjectId));
        }

        // Row 100 holds a supply of 4 on no purchase line and row 101 a supply of 6 on the pending line 81, both for project
        // 3; the nesting asks the 4 of row 100 for project 3.
        [Fact]
        public void A_supply_row_on_no_line_moves_onto_the_row_already_on_a_line_whose_line_grows()
        {
            var save = new Save(new[]
                {
                    new Neststk { Id = 100, NestingId = 5, Quantity = 4, StockType = StockType.Approvisionnement, ProjectId = 3 },
                    new Neststk { Id = 101, NestingId = 5, Quantity = 6, StockType = StockType.Approvisionnement, ProjectId = 3, OriginId = "81" }
                },
                new NeststkDto { Id = 100, NestingId = 5, Quantity = 4, StockType = StockType.Approvisionnement, ProjectId = 3 }, DateTime.Today);

            Assert.Equal(TransactionStatus.Active, save.OuterStatus);
            // Row 100 is saved on its own first (it keeps its id), then the rows with row 101 holding the 10.
            Assert.Equal(100, save.RowsUpdated[0].Id);
            Assert.Equal(10, save.RowsUpdated.Last(r => r.Id == 101).Quantity.Value);
            Assert.Empty(save.RowsCreated);
            Assert.Empty(save.RequestsCreated);
            // The line grows by the 4 and goes to the nesting stock manager; the bars follow row 101.
            Assert.Equal(10d, save.Manager.PurchaseRequestDetailToUpdateKeyList[81].Quantity);
            Assert.Equal(new[] { (1, 101), (2, 101) }, save.BarsUpdated.Select(b => (b.Id, b.NestDorrevikId.Value)).ToArray());
        }

        // Row 100 holds an offcut of 10 reserved by the nesting's own booking 500 (tracking 7); the nesting no longer uses it.
        [Fact]
        public void A_released_offcut_goes_back_to_offcut_stock_of_its_tracking_and_the_nestings_booking_is_deleted()
        {
            var save = new Save(new Neststk { Id = 100, NestingId = 5, Quantity = 10, StockType = StockType.Stock_chute_plan, OriginId = "500", ProjectId = 3 },
                new NeststkDto { Id = 100, NestingId = 5, Quantity = 0, StockType = StockType.Stock_chute_plan, OriginId = 500 }, DateTime.Today,
                new Booking { Id = 500, CompanyId = 1, NestingId = 5, Quantity = 10, Tracking = new Tracking { Id = 7 }, Origin = ZalneBex.Enums.Stock.BookingOrigins.Nesting });

            var row = save.RowsUpdated.Single();
            Assert.Equal((StockType.Chute_stock, "7", (int?)null), (row.StockType.Value, row.OriginId, row.ProjectId));
            Assert.Equal(new[] { 500 }, save.BookingsDeleted.ToArray());
            Assert.Empty(save.BookingsSaved);
        }
    }
}
