using System.IO;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Xunit;

namespace Jalvavel.Solrozo.Base.Tests
{
    public class OffcutContoursTests
    {
        [Fact]
        public void TheContoursOfAnOffcutAreReadWhenNotOnlyTheCutOnesAreAsked()
        {
            string folder = Path.Combine(Path.GetTempPath(), "SolrozoBaseOffcutTests");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "offcut.dpr");
            // A 100 x 50 rectangle: its four corners, then one contour through them, closed on the first.
            File.WriteAllLines(file, new[]
            {
                "+Cut2-30", "0 0 0 0", "0 100 0 0", "0 100 50 0", "0 0 50 0",
                "#Cut2-30-1", "#Cut2-31: 0 0 1", "1", "2", "3", "4", "1", "0", "+Cut2-31"
            });
            try
            {
                DprOffcutInfo info = SolrozoHelper.GetOffcutInfo(file, getContours: true);

                Assert.NotNull(info.Contours);
                Assert.Single(info.Contours);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
