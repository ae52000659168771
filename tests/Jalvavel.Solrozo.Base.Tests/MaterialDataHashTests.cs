using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Model;
using Xunit;

namespace Jalvavel.Solrozo.Base.Tests
{
    public class MaterialDataHashTests
    {
        [Fact]
        public void MaterialsWhoseThicknessesDifferWithinTheTolerance_AreOneEntryOfAHashSet()
        {
            var first = new MaterialData(null) { WsId = 1, WsName = "LASER1", Thickness = 2.0, MaterialCode = "S355" };
            var second = new MaterialData(null) { WsId = 1, WsName = "LASER1", Thickness = 2.005, MaterialCode = "S355" };

            var set = new HashSet<MaterialData> { first, second };

            Assert.Single(set);
        }
    }
}
