using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// The pieces into which a chain or staggered weld splits its length.
    /// </summary>
    public class AssemblyWeldTests
    {
        [Fact]
        public void Staggered_BelowPieces_FillTheGapsOfTheAbovePieces()
        {
            // 100 long, pieces of 20 with a pitch of 20 on both sides, as many as fit.
            var weld = new AssemblyWeld { Length = 100 };
            weld.ShapeAboveLine = new AssemblyWeldShapeLine(weld) { Length = 20, Pitch = 20, NbIncrements = 0 };
            var below = new AssemblyWeldShapeLine(weld) { Length = 20, Pitch = 20, NbIncrements = 0 };

            List<Tuple<double, double>> pieces = weld.GetWeldLineSegments(AssemblyWeldShape.Staggered, below, false);

            Assert.Equal(new[] { Tuple.Create(20d, 40d), Tuple.Create(60d, 80d) }, pieces);
        }

        [Fact]
        public void Chain_LastPieceCutAtTheWeldEnd_StopsThere()
        {
            // A weld of 50 on a line of 100: pieces 0..20 and 40..50.
            var weld = new AssemblyWeld { Length = 50 };
            var line = new AssemblyWeldShapeLine(weld) { Length = 20, Pitch = 20, NbIncrements = 0 };
            var path = new Path3D(new Segment3D(0, 0, 0, 100, 0, 0), true);

            List<Path3D> pieces = weld.GetWeldLineGeometries(path, AssemblyWeldShape.Chain, line);

            Assert.Equal(2, pieces.Count);
            Assert.Equal(40, pieces[1].StartPoint.X, 6);
            Assert.Equal(50, pieces[1].EndPoint.X, 6);
        }
    }
}
