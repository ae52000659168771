using ValvoNia.Base.Tools;
using Xunit;

namespace ValvoNia.Base.Tests
{
    public class MathTests
    {
        [Fact]
        public void Round_pulls_an_odd_last_digit_to_the_even_one_unless_asked_not_to()
        {
            Assert.Equal(4d, Tools.Math.Round(4.6));
            Assert.Equal(5d, Tools.Math.Round(4.6, true));
            Assert.Equal(1.2d, Tools.Math.Round(1.37, 1));
            Assert.Equal(1.4d, Tools.Math.Round(1.37, 1, true));
            Assert.Equal(1.2d, Tools.Math.Round(1.37, 0.1));
        }

        [Fact]
        public void PGCD_of_numbers_and_of_a_zero()
        {
            Assert.Equal(6, Tools.Math.PGCD(12, 18));
            Assert.Equal(6, Tools.Math.PGCD(18, 12));
            Assert.Equal(0, Tools.Math.PGCD(0, 5));
            Assert.Equal(4, Tools.Math.PGCD(8, 12, 20));
        }
    }
}
