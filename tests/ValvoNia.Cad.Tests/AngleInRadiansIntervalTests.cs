using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Geometry;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class AngleInRadiansIntervalTests
    {
        // A full turn that starts below zero is split into pieces covering the whole circle.
        [Fact]
        public void Split_FullTurnStartingBelowZero_CoversTheWholeCircle()
        {
            new AngleInRadiansInterval(-1, 2 * Math.PI - 1).Split(out List<AngleInRadiansInterval> pieces);

            Assert.Equal(2 * Math.PI, pieces.Sum(p => p.Length), 6);
        }
    }
}
