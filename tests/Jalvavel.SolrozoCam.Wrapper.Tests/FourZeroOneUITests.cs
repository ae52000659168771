using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The user interface of a 4.0.1 R1 engine (123) as the PLM reaches it through 048's front.
    /// </summary>
    public class FourZeroOneUITests
    {
        /// <summary>
        /// An agi's nestings asked for before the engine's remote control has started: nothing is opened, the call answers
        /// false and the PLM hears of it once through the front's error event.
        /// </summary>
        [Fact]
        public void AnAgisNestingsAreNotOpenedBeforeTheEngineHasStarted()
        {
            WrapperJobTests.RegisterEngine();
            try
            {
                SolrozoCamManager.DetectVersion();
                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var ui = new SolrozoCamUI(new SolrozoCamContext(model), new SolrozoCamUser(model));
                var errors = new List<string>();
                ui.SolrozoCamError += errors.Add;

                bool opened = ui.OpenDrafterAgi("JOB-1");

                Assert.False(opened);
                Assert.Single(errors);
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }

        /// <summary>
        /// The sheets of one stock kind handed to the engine: only those of the kind, the shorter first, then the narrower.
        /// </summary>
        [Fact]
        public void SheetsOfAKindAreHandedShorterThenNarrowerFirst()
        {
            var plates = new List<StockPlate>
            {
                new StockPlate { Id = 1, Length = 3000, Width = 1500, StockType = StockType.Remnant },
                new StockPlate { Id = 2, Length = 2000, Width = 1500, StockType = StockType.Remnant },
                new StockPlate { Id = 3, Length = 2000, Width = 1000, StockType = StockType.Remnant },
                new StockPlate { Id = 4, Length = 1000, Width = 1000, StockType = StockType.Scrap },
            };

            var handed = Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation.SolrozoCamUI.FilterAndSortStockPlates(plates, p => p.StockType == StockType.Remnant);

            Assert.Equal(new[] { 3, 2, 1 }, handed.Select(p => p.Id));
        }
    }
}
