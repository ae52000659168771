using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Objects.Fabjob;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Providers.Fabjob;
using Jalvavel.Logic.Objects.Providers.Nesting;
using Jalvavel.Logic.Repositories.Fabjob;
using Jalvavel.Logic.Repositories.Nesting;
using Jalvavel.Logic.Services.Fabjob;
using Jalvavel.Logic.Services.Nesting;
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

            public Split(int quantityToSplit)
            {
                var nesting = InterfaceFake<INestingProvider>.Create(new Dictionary<string, Func<object[], object>>
                {
                    { "UpdateNestingStocks", a => { Updated.AddRange((List<INeststk>)a[0]); return a[0]; } },
                    { "CreateNestingStocks", a => { ((List<INeststk>)a[0]).ForEach(n => n.Id = 200); return a[0]; } },
                    { "GetNestingBarsByNesIds", a => new List<INestBar>
                        {
                            new NestBar { Id = 1, NestingId = 5, BarNumber = 1, Quantity = 3, NestDorrevikId = 100 },
                            new NestBar { Id = 2, NestingId = 5, BarNumber = 2, Quantity = 8, NestDorrevikId = 100 }
                        } },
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
    }
}
