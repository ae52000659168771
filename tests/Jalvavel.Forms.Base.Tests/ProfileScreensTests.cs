using ElnoRa.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Xunit;

namespace Jalvavel.Forms.Base.Tests
{
    // FormProfMat and FormProfile stand on FormStandard, which Mono cannot build: these are the rules their managers rest on.
    public class ProfileScreensTests
    {
        [Fact]
        public void Profile_material_list_gives_back_the_key_it_was_filled_with()
        {
            // FormProfMatManager fills the profiles with their id as key and reads the selected item's ImageKey back as the profile id.
            using (var sd = new SourceDest())
            {
                sd.AddToListView("12", "HEA 100", SourceDest.TargetLv.Source, false, false);
                sd.AddToListView("7", "S235", SourceDest.TargetLv.Source2, false, false);

                Assert.Equal("12", sd.GetItems(SourceDest.TargetLv.Source)[0].ImageKey);
                Assert.Equal("HEA 100", sd.GetItems(SourceDest.TargetLv.Source)[0].Text);
                Assert.Equal("7", sd.GetItems(SourceDest.TargetLv.Source2)[0].ImageKey);
                Assert.Empty(sd.GetItems(SourceDest.TargetLv.Dest));
            }
        }

        [Theory]
        [InlineData("I", Profile_Category.I)]
        [InlineData("\u00a7", Profile_Category.CPro)]
        [InlineData(null, Profile_Category.CPro)]
        public void Replace_reads_an_unknown_profile_category_as_a_connection_profile(string stored, Profile_Category expected)
        {
            // FormProfileManager.btnReplace_Click refuses a connection profile, which is also what an unreadable category gives.
            Assert.Equal(expected, ((object)stored).ToProfileCategory(Profile_Category.CPro));
        }
    }
}
