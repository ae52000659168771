using NormeLin.Plm.Archiving;
using NormeLin.Plm.PartScribing;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class PartScribingTableTests
    {
        [Fact]
        public void The_archive_copy_of_scribings_goes_to_PART_SCRIBING()
        {
            string script = CommonTools.GetInsertByConditionCommand<PartScribing_Table>("ARC_", "").ToString();

            Assert.Contains("insert ARC_PART_SCRIBING (", script);
            Assert.Contains("from PART_SCRIBING t", script);
        }
    }
}
