using System.Linq;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class ShipmentInnerCheckTests
    {
        [Fact]
        public void The_inner_check_sums_and_checks_every_detail_after_an_exceeding_one()
        {
            var details = new SP_DataTable("SHIPMENT_DET");
            details.Columns.Add("SHP_DET_ID", typeof(int));
            details.Columns.Add("PKG_ID", typeof(int));
            details.Columns.Add("PCE_ID", typeof(int));
            details.Columns.Add("QTY", typeof(int));
            details.Columns.Add("SHP_DET_QTY", typeof(int));
            details.Columns.Add("SHP_DET_CHK", typeof(int));
            details.Columns.Add("PDS", typeof(double));
            details.Columns.Add("PDS_NET", typeof(double));
            // The first line ships 3 of the 2 allowed, the last one 4 of 1.
            details.Rows.Add(1, null, 101, 2, 3, 0, 10.0, 8.0);
            details.Rows.Add(2, null, 102, 5, 1, 0, 20.0, 15.0);
            details.Rows.Add(3, null, 103, 1, 4, 0, 1.0, 1.0);
            details.Schema = true;
            ShipmentDet_Row[] detRows = new ShipmentDet_Table(details).ToArray();

            var shipments = new SP_DataTable("SHIPMENT");
            shipments.Columns.Add("SHP_ID", typeof(int));
            shipments.Columns.Add("SHP_CHK", typeof(int));
            shipments.Columns.Add("SHP_GRS_WGT", typeof(double));
            shipments.Columns.Add("SHP_NET_WGT", typeof(double));
            shipments.Rows.Add(10, 0, 0.0, 0.0);
            shipments.Schema = true;
            Shipment_Row shipment = new Shipment_Table(shipments).First();

            shipment.Check(true, PackageCheckingType.Inner, detRows);

            Assert.Equal(3 * 10.0 + 1 * 20.0 + 4 * 1.0, shipment.SHP_GRS_WGT.ToDouble(0));
            Assert.Equal(3 * 8.0 + 1 * 15.0 + 4 * 1.0, shipment.SHP_NET_WGT.ToDouble(0));
            Assert.Equal((int)PackageStatus.OnHold, detRows[2].SHP_DET_CHK.ToInt32(0));
            Assert.Equal(PackageStatus.OnHold, (PackageStatus)shipment.SHP_CHK.ToInt32(0) & PackageStatus.OnHold);
        }
    }
}
