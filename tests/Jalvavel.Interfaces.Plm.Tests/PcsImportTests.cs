using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Jalvavel.Interfaces.Plm.Pcs;
using Xunit;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The PCS import reads each file through PcsFile.ReadPcs; its hole records are read here from a plain file.
    public class PcsImportTests
    {
        [Fact]
        public void A_YR_token_in_a_hole_block_completes_one_hole()
        {
            string path = Path.Combine(Path.GetTempPath(), "pcs_" + Guid.NewGuid().ToString("N") + ".pcs");
            File.WriteAllLines(path, new[] { "PTIPE200 TSMC", "CA22 X100 YR50" });
            try
            {
                var file = new PcsFile(path);
                file.ReadPcs();

                var holes = (List<DrillData>)typeof(PcsFile).GetField("_drillingLines", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(file);
                DrillData hole = Assert.Single(holes);
                Assert.Equal(100, hole.X);
                Assert.Equal(50, hole.Y);
                Assert.Equal(22, hole.ToolDiameter);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
