using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using Xunit;

namespace ElnoRa.Tests
{
    public class ProfileCategoryColumnTests
    {
        [Fact]
        public void The_column_offers_the_empty_category_first_once_null_is_allowed()
        {
            using (var column = new SPProfileCategoryColumn())
            {
                Assert.Equal(36, column.ProfileTypeCollection.Count);
                Assert.Null(column.ProfileTypeCollection[Profile_Category.Null]);

                column.NullValue = true;

                Assert.Equal(37, column.ProfileTypeCollection.Count);
                Assert.Equal(Profile_Category.Null, column.ProfileTypeCollection.First().ProfileCategory);
                Assert.Equal(Profile_Category.I, column.ProfileTypeCollection["I"].ProfileCategory);
            }
        }

        [Fact]
        public void The_beam_list_leaves_the_plate_categories_out()
        {
            ProfileTypeCollection beams = ProfileTypeCollection.GetBeams();

            Assert.Equal(33, beams.Count);
            Assert.Null(beams[Profile_Category.R]);
            Assert.Null(beams[Profile_Category._5]);
            Assert.NotNull(beams[Profile_Category.I]);
        }
    }
}
