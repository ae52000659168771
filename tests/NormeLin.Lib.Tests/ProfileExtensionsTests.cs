using NormeLin.Lib.Enums;
using NormeLin.Lib.Extensions;
using Xunit;

namespace NormeLinLibTests
{
    public class ProfileExtensionsTests
    {
        [Fact]
        public void CategoriesAreSortedIntoBeamsAndPlatesThroughTheirShape()
        {
            Assert.True(ProfileCategory.StandardIBeam.IsBeam());
            Assert.True(ProfileCategory.Angle.IsBeam());
            Assert.True(ProfileCategory.TreadPlate.IsPlate());
            Assert.False(ProfileCategory.TreadPlate.IsBeam());
            Assert.Equal(ProfileType.Unknown, ProfileCategory.CustomProfile.ToType());
            Assert.False(ProfileCategory.CustomProfile.IsBeam());
        }

        [Fact]
        public void BarsGoWithTheirTubesAndOnlyBuiltUpSectionsAreWelded()
        {
            Assert.True(ProfileCategory.RectangularBar.IsRectangularTube());
            Assert.True(ProfileCategory.RoundBar.IsRoundTube());
            Assert.False(ProfileCategory.HexagonalBar.IsRoundTube());
            Assert.True(ProfileCategory.BoxGirder.IsWeldedBeam());
            Assert.False(ProfileCategory.IBeam.IsWeldedBeam());
        }
    }
}
