using System;
using System.Data;
using NormeLin.Plm.PartPbGeometry;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.PartData;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class PartPbGeometryRowTests
    {
        [Fact]
        public void A_stored_geometry_error_comes_back_with_its_order_as_id()
        {
            var table = new DataTable("PART_PB_GEOMETRY");
            foreach (string column in new[] { "PCE_ID", "PBG_ORD", "PBT_ORD", "PBG_SRC", "PBG_TYP", "PBG_DET" })
                table.Columns.Add(column, typeof(int));
            table.Columns.Add("PBG_MSG", typeof(string));
            table.Rows.Add(12, 7, DBNull.Value, (int)PartErrorSourceType.MODEL, (int)PartErrorType.FinalPath, (int)PartDetailedErrorType.None, "open outline");
            var row = new PartPbGeometry_Row(table.Rows[0]);

            var error = (PartError)row.ToCam3D();

            Assert.Equal(7, error.Id);
            Assert.Equal(PartErrorType.FinalPath, error.Error);
        }
    }
}
