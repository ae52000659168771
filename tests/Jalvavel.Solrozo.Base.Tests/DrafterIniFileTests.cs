using System.IO;
using System.Linq;
using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Model;
using Xunit;

namespace Jalvavel.Solrozo.Base.Tests
{
    public class DrafterIniFileTests
    {
        [Fact]
        public void SaveWritesTheModelBlocksInTheirOrderThenThePart()
        {
            var ini = new DrafterIniFile();
            ini.Model.Unit.AddValue("MM");
            ini.Part.PartName.AddValue("P{0}", 12);
            string path = Path.GetTempFileName();
            try
            {
                ini.SaveTo(path);
                var lines = File.ReadAllLines(path).Where(l => l.Length > 0).ToArray();
                Assert.Equal(new[] { "[MODEL]", "[PROJECT]", "[DRAWING]", "[FINALDATE]", "[UNIT]", "MM", "[DEFAULT]", "[DRAWREVISIONNUMBER]" },
                             lines.Take(8).ToArray());
                Assert.Equal("P12", lines[lines.ToList().IndexOf("[PARTNAME]") + 1]);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void GapComparisonNamesTheGapsThatDifferForTheSameMaterialAndThickness()
        {
            var a = new GenericTechnoParams { MaterialCode = "S235", Thickness = 5, DefaultGap = 10, CommonCut = 1 };
            var b = new GenericTechnoParams { MaterialCode = "S235", Thickness = 5, DefaultGap = 12, CommonCut = 2 };

            Assert.False(a.CompareGapValues(b));
            Assert.Equal(new[] { "DefaultGap", "CommonCut" }, b.UnequalGapProperties);
            Assert.False(a.CompareGapValues(new GenericTechnoParams { MaterialCode = "S355", Thickness = 5 }));
        }
    }
}
