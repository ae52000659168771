using ElnoRa.Data.Alridex.DrillingEditor;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.ToolingValue;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class DrillingEditorTests
    {
        private static DrillingTypeCollection Offered(CamHoleType type, double v0 = 0)
        {
            var source = new SourceDrillingEventArgs { DrillingValue = new DrillingValue(false, Unite.Metrique, type, 18, v0) };
            return DrillingEditor.DrillingEditor.GetTypeCollection(source, true, true, true, true);
        }

        [Fact]
        public void The_hole_types_offered_follow_the_source_hole()
        {
            // A round hole offers the full list, inline and scribing included.
            var round = Offered(CamHoleType.ROUND);
            Assert.NotNull(round.GetByValue(DrillingType.Inline));
            Assert.NotNull(round.GetByValue(DrillingType.ScribingValue));
            // A sloped hole never offers inline; a slot with a length falls back to the reduced list.
            Assert.Null(Offered(CamHoleType.SLOPED).GetByValue(DrillingType.Inline));
            var slot = Offered(CamHoleType.SLOTTED, 40);
            Assert.Null(slot.GetByValue(DrillingType.Inline));
            Assert.Null(slot.GetByValue(DrillingType.ScribingValue));
            Assert.NotNull(slot.GetByValue(DrillingType.DeleteValue));
            Assert.NotNull(Offered(CamHoleType.SLOTTED).GetByValue(DrillingType.ScribingValue));
            // The delete and empty choices each follow their own flag.
            var deleteOnly = DrillingEditor.DrillingEditor.GetTypeCollection(new SourceDrillingEventArgs { DrillingValue = new DrillingValue(false, Unite.Metrique, CamHoleType.ROUND, 18, 0) }, false, false, true, false);
            Assert.NotNull(deleteOnly.GetByValue(DrillingType.DeleteValue));
            Assert.Null(deleteOnly.GetByValue(-1));
        }
    }
}
