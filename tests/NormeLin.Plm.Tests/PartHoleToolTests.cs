using NormeLin.Plm.Extensions;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.WSPARAM;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace NormeLin.Plm.Tests
{
    using PartHole = ValvoNia.Cad.Cam3D.Toolings.PartHole;

    public class PartHoleToolTests
    {
        [Fact]
        public void A_slot_punched_at_both_ends_gives_one_punch_for_each_end()
        {
            var slot = new PartHole(PartHoleGeometry.Slot) { Diameter = 22, Length = 60 };
            var param = new HoleToolParam { SlotProcessParam = SlotProcess.PunchingBothEnds };

            HoleTool punch = Assert.Single(slot.GetHoleTool(null, param, 0d));

            Assert.Equal(ToolType.Punching, punch.ToolType);
            Assert.Equal(PartHoleGeometry.Round, punch.Geometry);
            Assert.Equal(2, punch.Quantity);
        }
    }
}
