using System;
using System.Linq;
using ValvoNia.Cad.AutoMark;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    // The face chosen for each profile type by the automatic marking options.
    public class FaceOptionsTests
    {
        [Fact]
        public void Validate_WithNullProfileTypes_GivesEveryProfileType()
        {
            var options = new FaceOptions { ProfileTypes = null };

            options.Validate();

            var expected = Enum.GetValues(typeof(ProfileType)).Cast<ProfileType>().Where(t => t != ProfileType.Null).OrderBy(t => t);
            Assert.Equal(expected, options.ProfileTypes.Select(o => o.ProfileType).OrderBy(t => t));
        }
    }
}
