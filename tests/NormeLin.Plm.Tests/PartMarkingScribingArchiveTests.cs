using NormeLin.Plm.Archiving;
using NormeLin.Plm.PartMarking;
using NormeLin.Plm.PartScribing;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class PartMarkingScribingArchiveTests
    {
        [Fact]
        public void The_archive_copy_of_markings_goes_to_PART_MARKING_with_the_text_angle_and_height_the_row_holds()
        {
            string script = CommonTools.GetInsertByConditionCommand<PartMarking_Table>("ARC_", "").ToString();

            Assert.Contains("insert ARC_PART_MARKING (", script);
            Assert.Contains("from PART_MARKING t", script);
            foreach (string column in new[] { "t.MRK_TEXT", "t.MRK_ANGLE", "t.MRK_HEIGHT", "t.MRK_DEPTH", "t.MRK_QUALITY" })
                Assert.Contains(column, script);
        }

        [Fact]
        public void The_archive_copy_of_scribings_goes_to_PART_SCRIBING()
        {
            string script = CommonTools.GetInsertByConditionCommand<PartScribing_Table>("ARC_", "").ToString();

            Assert.Contains("insert ARC_PART_SCRIBING (", script);
            Assert.Contains("from PART_SCRIBING t", script);
        }
    }
}
