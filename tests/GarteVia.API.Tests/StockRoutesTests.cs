using System.Collections.Generic;
using Xunit;
using ZalneBex.Rights;

namespace GarteVia.API.Tests
{
    public partial class BackendApiTests
    {
        private static (string, string) RightsOn(int function, bool read, bool create, bool modify, bool delete) =>
            ("x-landetia-rights", XRights.ToBase64(new XRights { CompanyId = 3, Rights = new Dictionary<int, (bool, bool, bool, bool)> { [function] = (read, create, modify, delete) } }));

        [Fact]
        public void ATrackingLookUpIsRefusedWithoutATokenAndWithOneStopsAtItsLogTexts()
        {
            // TrackingController: the look-up by name needs a token; with one it writes its log line first, whose text is
            // read from the Strings resource (its .resx did not come), and the error goes back through the mapper (500).
            Assert.Equal(401, Host.Send("GET", "/api/sp/backend/stock/trackingName?companyId=3&name=T1", null).Status);

            var found = Host.Send("GET", "/api/sp/backend/stock/trackingName?companyId=3&name=T1", null, Bearer());
            Assert.Equal(500, found.Status);
            Assert.Contains("Strings", found.Body);
        }

        [Fact]
        public void StorageThresholdsAreReadUnderTheThresholdsRight()
        {
            // StockManagementController: a read-only right on the thresholds (167) passes the list and refuses a deletion.
            var read = Host.Send("GET", "/api/sp/backend/stock/storagethresholds?companyId=3", null, Bearer(), RightsOn(167, true, false, false, false));
            Assert.NotEqual(403, read.Status);
            Assert.NotEqual(401, read.Status);

            var delete = Host.Send("DELETE", "/api/sp/backend/stock/storagethresholds", "[1]", Bearer(), ("Content-Type", "application/json"), RightsOn(167, true, false, false, false));
            Assert.Equal(403, delete.Status);
        }

        [Fact]
        public void BookingsAreListedUnderTheBookingsRight()
        {
            // BookingController: a read-only right on the bookings (175) passes the list (no status filter by default),
            // which finds none without the PLM database (404 "NotFound"); a deletion is refused.
            var list = Host.Send("GET", "/api/sp/backend/stock/bookings?companyId=3", null, Bearer(), RightsOn(175, true, false, false, false));
            Assert.Equal(404, list.Status);
            Assert.Equal("\"NotFound\"", list.Body);

            var delete = Host.Send("DELETE", "/api/sp/backend/stock/booking?bookingId=1", null, Bearer(), RightsOn(175, true, false, false, false));
            Assert.Equal(403, delete.Status);
        }

        [Fact]
        public void PriceEnquiriesAreListedUnderTheirFunctionsRight()
        {
            // PriceEnquiryController: a read-only right on the price enquiries (169) passes the list, which finds none
            // without the PLM database (404 "NotFound"); a deletion is refused.
            var list = Host.Send("GET", "/api/sp/backend/stock/priceenquiries?companyId=3", null, Bearer(), RightsOn(169, true, false, false, false));
            Assert.Equal(404, list.Status);
            Assert.Equal("\"NotFound\"", list.Body);

            var delete = Host.Send("POST", "/api/sp/backend/stock/priceenquiries/delete", "[1]", Bearer(), ("Content-Type", "application/json"), RightsOn(169, true, false, false, false));
            Assert.Equal(403, delete.Status);
        }

        [Fact]
        public void PriceResponsesAreAutoSelectedOnlyUnderTheModificationRight()
        {
            // PriceEnquiryController: the automatic selection changes which price responses (170) are selected; a read-only
            // right is refused, a modification right passes the filter.
            var readOnly = Host.Send("POST", "/api/sp/backend/stock/priceresponses/autoselect", "{}", Bearer(), ("Content-Type", "application/json"), RightsOn(170, true, false, false, false));
            Assert.Equal(403, readOnly.Status);

            var modify = Host.Send("POST", "/api/sp/backend/stock/priceresponses/autoselect", "{}", Bearer(), ("Content-Type", "application/json"), RightsOn(170, true, false, true, false));
            Assert.NotEqual(403, modify.Status);
        }

        [Fact]
        public void OrdersAreListedUnderTheirFunctionsRight()
        {
            // OrderController: a read-only right on the orders (171) passes the list, which finds none without
            // the PLM database (404 "NotFound"); a deletion is refused.
            var list = Host.Send("GET", "/api/sp/backend/stock/orders?companyId=3", null, Bearer(), RightsOn(171, true, false, false, false));
            Assert.Equal(404, list.Status);
            Assert.Equal("\"NotFound\"", list.Body);

            var delete = Host.Send("DELETE", "/api/sp/backend/stock/order", "[1]", Bearer(), ("Content-Type", "application/json"), RightsOn(171, true, false, false, false));
            Assert.Equal(403, delete.Status);
        }

        [Fact]
        public void DeliveriesAreReadUnderTheOrderDeliveryRight()
        {
            // DeliveryController: a read-only right on the order deliveries (172) passes the list, which finds none without
            // the PLM database (404 "NotFound"); a cancellation is refused.
            var list = Host.Send("GET", "/api/sp/backend/stock/deliveries?orderId=1", null, Bearer(), RightsOn(172, true, false, false, false));
            Assert.Equal(404, list.Status);
            Assert.Equal("\"NotFound\"", list.Body);

            var cancel = Host.Send("POST", "/api/sp/backend/stock/delivery/cancel?companyId=3&transactionToken=", "[]", Bearer(), ("Content-Type", "application/json"), RightsOn(172, true, false, false, false));
            Assert.Equal(403, cancel.Status);
        }

        [Fact]
        public void ADeliveryPostedWithoutABodyIsABadRequest()
        {
            // DeliveryController: a creation whose body is empty has no delivery to log or create, and is answered 400.
            var create = Host.Send("POST", "/api/sp/backend/stock/delivery", "", Bearer(), ("Content-Type", "application/json"), RightsOn(172, true, false, true, false));
            Assert.Equal(400, create.Status);
        }
    }
}
