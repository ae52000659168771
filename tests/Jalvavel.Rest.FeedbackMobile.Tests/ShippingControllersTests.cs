using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using NormeLin;
using NormeLin.MySQL;
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ship.VehicleClass;
using Xunit;

namespace Jalvavel.Rest.FeedbackMobile.Tests
{
    // The shipping (Shp) and check-in (Chk) jobs through the service's own web API configuration on the in-memory server:
    // the request reaches the controller (an unknown one answers 404) and its check refuses it without a session.
    public class ShippingControllersTests
    {
        private static readonly Uri BaseAddress = new Uri("http://127.0.0.1:8001/");

        private static HttpResponseMessage Get(string path)
        {
            using (var server = new HttpServer(RestFeedbackMobileService.GetWebApiConfiguration(BaseAddress)))
            using (var client = new HttpClient(server))
            {
                return client.GetAsync(new Uri(BaseAddress, path)).Result;
            }
        }

        [Fact]
        public void ShippingPackageTypesWithoutASessionAreRefused()
        {
            HttpResponseMessage response = Get("Shp/GetPackageTypes?empId=1&cpyId=2");

            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
            Assert.Equal(ERROR_CSTS.AUTHENTICATION_ERROR, response.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void ShippingWorkstationsCheckInWithoutASessionIsRefused()
        {
            HttpResponseMessage response = Get("Chk/WorkstationsShp?empId=1&cpyId=2");

            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
            Assert.Equal(ERROR_CSTS.AUTHENTICATION_ERROR, response.Content.ReadAsStringAsync().Result);
        }

        // The vehicle list (Shp/GetVehicles) maps each vehicle with its class, found by its id among the class rows.
        [Fact]
        public void AVehicleTakesItsClassFromTheClassRowOfItsId()
        {
            var vehicles = new SP_DataTable("VEHICLE") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            vehicles.Columns.Add("VHC_ID", typeof(int));
            vehicles.Columns.Add("VHC_NAM");
            vehicles.Columns.Add("VHC_CLS_ID", typeof(int));
            vehicles.Columns.Add("VHC_IMM");
            vehicles.Columns.Add("VHC_IMM2");
            vehicles.Rows.Add(4, "Truck 4", 2, "AB-123", null);
            var classes = new SP_DataTable("VEHICLE_CLASS") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            classes.Columns.Add("VHC_CLS_ID", typeof(int));
            foreach (var column in new[] { "VHC_CLS_NAM", "VHC_CLS_MOD" })
                classes.Columns.Add(column);
            foreach (var column in new[] { "VHC_CLS_WGT", "VHC_CLS_LEN", "VHC_CLS_VOL" })
                classes.Columns.Add(column, typeof(double));
            classes.Rows.Add(1, "Van", "Road", 3.5, 6, 20);
            classes.Rows.Add(2, "Semi", "Road", 40, 13.6, 90);

            var vehicle = ShippingMappers.VehiculeRowToVehicule(new Vehicle_Table(vehicles)[0], new VehicleClass_Table(classes));

            Assert.Equal(2, vehicle.VehicleClassId);
            Assert.Equal("Semi", vehicle.VehicleClassName);
        }
    }
}
