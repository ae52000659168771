using ValvoNia.Cad.Geometry;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class IntervalTests
    {
        [Fact]
        public void Includes_FollowsTheOpenAndClosedEnds()
        {
            Interval i = new Interval(1, 3);

            Assert.True(i.Includes(1, IntervalInclusivOption.Closed));
            Assert.False(i.Includes(1, IntervalInclusivOption.StartOpenedEndClosed));
            Assert.True(i.Includes(3, IntervalInclusivOption.StartOpenedEndClosed));
            Assert.False(i.Includes(3, IntervalInclusivOption.StartClosedEndOpened));
            Assert.False(i.Includes(3, true));
            Assert.True(i.Includes(2, true));
        }

        [Fact]
        public void DegreesLength_WrapsThroughZero_AndReverseMirrorsTheEnds()
        {
            Assert.Equal(20.0, new AngleInDegreesInterval(350, 10).Length);
            Assert.Equal(90.0, new AngleInDegreesInterval(0, 90).Length);

            Interval i = new Interval(1, 3);
            i.Reverse();
            Assert.Equal(-3.0, i.T0);
            Assert.Equal(-1.0, i.T1);
        }
    }
}
