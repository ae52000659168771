using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// Paths of 3D curves compared and kept in hashed collections.
    /// </summary>
    public class Path3DTests
    {
        [Fact]
        public void HashSet_FindsAnEqualPathBuiltSeparately()
        {
            var first = new Path3D(new Segment3D(0, 0, 0, 10, 0, 0));
            var second = new Path3D(new Segment3D(0, 0, 0, 10, 0, 0));
            var set = new HashSet<Path3D> { first };

            Assert.Contains(second, set);
        }

        [Fact]
        public void LengthSquared_OfTwoSegments_IsTheSquareOfTheWholeLength()
        {
            var path = new Path3D(new ICurve3D[] { new Segment3D(0, 0, 0, 3, 0, 0), new Segment3D(3, 0, 0, 3, 4, 0) });

            Assert.Equal(49.0, path.LengthSquared, 6);
        }
    }
}
