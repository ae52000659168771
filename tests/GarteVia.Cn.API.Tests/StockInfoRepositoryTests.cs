using System;
using GarteVia.Cn.API.Repositories;
using Jalvavel.Processes.Api.Model.Interfaces;
using Xunit;

namespace GarteVia.Cn.API.Tests
{
    public class StockInfoRepositoryTests
    {
        [Fact]
        public void TrackingIdValidationLooksForTheCompanysStockInformationLink()
        {
            // A tracking id is checked through the company's stock information link (NormeLin.Base's Link_Factory); with no
            // PLM database the link lookup is where it stops.
            using (var repository = new StockInfoRepository(new DbParams { DbServer = "127.0.0.1", DbDatabase = "PLM" }))
            {
                var error = Record.Exception(() => repository.ValidateTrackingId(1, "T1", new INestingFeedbackInfo[0]));

                Assert.NotNull(error);
                Assert.Contains("Link_Factory.GetStockLinkManager", error.ToString());
            }
        }
    }
}
