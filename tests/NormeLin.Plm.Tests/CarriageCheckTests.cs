using System.Linq;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.VehicleClass;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class CarriageCheckTests
    {
        [Fact]
        public void A_carriage_whose_summed_shipments_exceed_the_vehicle_class_weight_is_flagged_overload()
        {
            var classes = new SP_DataTable("VEHICLE_CLASS");
            classes.Columns.Add("VHC_CLS_ID", typeof(int));
            classes.Columns.Add("VHC_CLS_WGT", typeof(double));
            classes.PrimaryKey = new[] { classes.Columns["VHC_CLS_ID"] };
            classes.Rows.Add(5, 1000.0);
            classes.Schema = true;

            var carriages = new SP_DataTable("CARRIAGE");
            carriages.Columns.Add("CAR_ID", typeof(int));
            carriages.Columns.Add("CAR_STA", typeof(int));
            carriages.Columns.Add("CAR_CHK", typeof(int));
            carriages.Columns.Add("CAR_GRS_WGT", typeof(double));
            carriages.Columns.Add("CAR_NET_WGT", typeof(double));
            carriages.Columns.Add("VHC_ID", typeof(int));
            carriages.Columns.Add("VHC_CLS_ID", typeof(int));
            // The stored gross weight is still below the class limit.
            carriages.Rows.Add(1, 0, 0, 500.0, 400.0, null, 5);
            carriages.Schema = true;
            var carriageTable = new Carriage_Table(carriages);
            carriageTable.VehicleClassTable = new VehicleClass_Table(classes);

            var shipments = new SP_DataTable("SHIPMENT");
            shipments.Columns.Add("SHP_ID", typeof(int));
            shipments.Columns.Add("SHP_GRS_WGT", typeof(double));
            shipments.Columns.Add("SHP_NET_WGT", typeof(double));
            shipments.Rows.Add(10, 800.0, 700.0);
            shipments.Rows.Add(11, 700.0, 600.0);
            shipments.Schema = true;
            Shipment_Row[] shpRows = new Shipment_Table(shipments).ToArray();

            Carriage_Row carriage = carriageTable.First();
            carriage.Check(false, PackageCheckingType.ExceptWeight, shpRows);

            Assert.Equal(1500.0, carriage.CAR_GRS_WGT.ToDouble(0));
            Assert.Equal(PackageStatus.Overload, (PackageStatus)carriage.CAR_CHK.ToInt32(0) & PackageStatus.Overload);
        }
    }
}
