using ValvoNia.Base.Enums;
using Xunit;

namespace ValvoNia.Base.Tests
{
    [Collection("Variables")]
    public class ProjectGuidTests
    {
        [Fact]
        public void The_alpha_display_counts_from_A_to_Z_then_AA()
        {
            GuidType saved = Param.GuidType;
            Param.GuidType = GuidType.Alpha;
            try
            {
                Assert.Equal("A", ProjectGuid.FormatGUID(1u));
                Assert.Equal("N", ProjectGuid.FormatGUID(14u));
                Assert.Equal("Z", ProjectGuid.FormatGUID(26u));
                Assert.Equal("AA", ProjectGuid.FormatGUID(27u));
            }
            finally
            {
                Param.GuidType = saved;
            }
        }

        [Fact]
        public void Guids_above_the_maximum_are_refused()
        {
            Assert.Equal(0x7FFFu, ProjectGuid.Parse("0x7FFF").Value);
            Assert.False(ProjectGuid.TryParse("0x8000", out _));
            Assert.False(ProjectGuid.TryParse(0x8000u, out _));
        }
    }
}
