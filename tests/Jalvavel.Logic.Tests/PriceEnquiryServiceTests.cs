using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Objects.Providers.Stock;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Stock;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Xunit;

namespace Jalvavel.Logic.Tests
{
    public class PriceEnquiryServiceTests
    {
        // An enquiry read through the service and its repository, over an in-memory provider (137's runs on SQL Server only).
        [Fact]
        public void Enquiries_are_read_by_id_through_the_repository()
        {
            HashSet<int> asked = null;
            var provider = InterfaceFake<IPriceEnquiryProvider>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetPriceEnquiriesByIds", args => { asked = (HashSet<int>)args[0]; return new List<IPriceEnquiry> { new PriceEnquiry { Id = 4, Number = "DP-4", CompanyId = 1 } }; } }
            });
            var service = new PriceEnquiryService(new PriceEnquiryRepository(provider), null, null, null, null, null, null, null);

            var read = service.GetPriceEnquiriesByIds(new HashSet<int> { 4 }, PriceEnquiryExpandMode.None, PriceEnquiryDetailExpandMode.None, PriceResponseExpandMode.None);

            Assert.Equal("DP-4", read.Single().Number);
            Assert.Equal(new[] { 4 }, asked.ToArray());
        }

        // The production change offered on a line carries the request line's previous and current quantities under
        // their own names (they came back swapped).
        [Fact]
        public void The_production_change_check_gives_the_previous_quantity_as_the_previous_one()
        {
            var line = new PriceEnquiryDetailDto
            {
                ProductionChange = PriceEnquiryDetailProductionChange.Urgent,
                PurchaseRequestDetail = new PurchaseRequestDetailDto { Quantity = 5, PreviousQuantity = 8, PurchaseRequestNestingNumber = 3 }
            };

            var check = PriceEnquiryService.CheckStockProductionChange(line);

            Assert.Equal(8, check.previousPurchaseRequestDetailPreviousQuantity);
            Assert.Equal(5, check.previousPurchaseRequestDetailQuantity);
            Assert.Equal(StockProductionChangeMessage.UrgentNesting, check.message);
        }
    }
}
