using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using Xunit;
using TeklaVersion = ValvoNia.Cad.Tekla.TeklaVersion;

namespace QuavoRio.Tests
{
    /// <summary>The end points a version's line segment gives back, as the Cam3D export builds its segments.</summary>
    public class TLineSegmentPointsTests : TeklaModel
    {
        private static IPoint NewPoint(IApi api, double x, double y, double z)
        {
            IPoint point = (IPoint)api.CreateNewInstance(typeof(IPoint));
            point.X = x;
            point.Y = y;
            point.Z = z;
            return point;
        }

        [Theory]
        [InlineData(TeklaVersion.Tekla2021)]
        [InlineData(TeklaVersion.Tekla2023)]
        [InlineData(TeklaVersion.Tekla2026)]
        public void SegmentEndPoints_HaveTheirCoordinates(TeklaVersion version)
        {
            IApi api = TeklaHelper.GetApiManager(null, version, true);
            api.ConnectToCurrentModel();
            ILineSegment segment = (ILineSegment)api.CreateNewInstance(typeof(ILineSegment));
            segment.Point1 = NewPoint(api, 100, 0, 0);
            segment.Point2 = NewPoint(api, 1000, 200, 50);

            Assert.Equal(100, segment.Point1.X);
            Assert.Equal(1000, segment.Point2.X);
            Assert.Equal(200, segment.Point2.Y);
            Assert.Equal(50, segment.Point2.Z);
        }
    }
}
