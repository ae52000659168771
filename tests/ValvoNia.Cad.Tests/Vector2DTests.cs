using System;
using ValvoNia.Cad.Geometry.Geometry2D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// Directions of 2D vectors.
    /// </summary>
    public class Vector2DTests
    {
        [Fact]
        public void Angle_OfAVectorAlongNegativeX_IsHalfATurn()
        {
            Assert.Equal(Math.PI, new Vector2D(-1.0, 0.0).Angle, 6);
        }
    }
}
