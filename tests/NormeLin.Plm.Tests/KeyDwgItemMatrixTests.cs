using System.Data;
using NormeLin.Plm.KeyDwg_Item;
using ValvoNia.Cad.Geometry.Array;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class KeyDwgItemMatrixTests
    {
        [Fact]
        public void PlacementMatrixReadsBackFromItsZippedBlob()
        {
            var table = new DataTable("KEYDWG_ITEM");
            table.Columns.Add("KEYDI_MAT", typeof(byte[]));
            var row = new KeyDwg_Item_Row(table);
            var placement = new Matrix(new double[,] { { 1, 0, 0, 120.5 }, { 0, 0, -1, 0 }, { 0, 1, 0, 35 }, { 0, 0, 0, 1 } });

            row.Matrix = placement;

            Assert.True(row.HaveMatrix);
            Assert.Equal(placement, row.Matrix);
        }
    }
}
