using System.Data;
using NormeLin.Plm.PartHole;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Xunit;

namespace NormeLin.Plm.Tests
{
    using PartHole = ValvoNia.Cad.Cam3D.Toolings.PartHole;

    public class PartHoleRowTests
    {
        private static PartHole_Row NewRow()
        {
            var table = new DataTable("PART_HOLE");
            foreach (var name in new[] { "PCE_ID", "PBT_ORD", "HOL_PLANE", "HOL_REF", "HOL_GEO", "HOL_PROCESS", "HOL_DIAMETER", "HOL_LENGTH", "HOL_WIDTH", "HOL_ANGLE", "HOL_DEPTH", "HOL_NB_TOOL", "HOL_SPEC1", "HOL_SPEC2", "HOL_SPEC3", "HOL_SPEC4", "HOL_PTS_X0", "HOL_PTS_Y0", "HOL_PTS_Z0", "HOL_PTS_X", "HOL_PTS_Y", "HOL_PTS_NB", "HOL_PTS_MODE", "HOL_MAT_TYPE", "HOL_MAT_STATUS", "HOL_MATRIX", "HOL_MAT_NB_SELECTED", "HOL_MAT_NB_ROW", "HOL_MAT_NB_COL", "HOL_MAT_MODE", "HOL_MAT1", "HOL_MAT2", "HOL_MAT3", "HOL_MAT4", "HOL_MAT_ANGLE_X", "HOL_MAT_ANGLE_Y", "HOL_STATUS", "HOL_COD", "HOL_TYPE", "HOL_QUALITY", "HOL_SLOPPED_ALPHA", "HOL_SLOPPED_BETA" })
                table.Columns.Add(name, typeof(object));
            var row = new PartHole_Row(table);
            row.SetDefaultValue();
            return row;
        }

        [Fact]
        public void A_flange_hole_is_rebuilt_with_the_offsets_stored_in_its_row()
        {
            var row = NewRow();
            row.HOL_PLANE = PartPlane.TopFlange;
            row.HOL_PTS_X0 = 120.0;
            row.HOL_PTS_Y0 = 35.0;

            var hole = (PartHole)row.ToCam3D();

            Assert.Equal(120.0, hole.RefPoints.OffsetX0);
            Assert.Equal(35.0, hole.RefPoints.OffsetY0);
        }

        [Fact]
        public void A_rectangle_matrix_is_rebuilt_with_the_mode_stored_in_its_row()
        {
            var row = NewRow();
            row.HOL_MAT_TYPE = PartHoleMatrixType.Rectangle;
            row.HOL_MAT_MODE = PartHoleMode.Relative;
            row.HOL_MAT_NB_ROW = 2;
            row.HOL_MAT_NB_COL = 3;

            var hole = (PartHole)row.ToCam3D();

            Assert.Equal(PartHoleMode.Relative, Assert.IsType<PartHoleRectangleMatrix>(hole.Matrix).Mode);
        }
    }
}
