using NormeLin.Plm.Archiving;
using NormeLin.Plm.SubAssembly_Item;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class ArchiveDeleteCommandTests
    {
        [Fact]
        public void The_delete_by_condition_removes_only_the_matching_rows()
        {
            string command = CommonTools.GetDeleteByConditionCommand<SubAssembly_Item_Table>("V_ARCRP_CD like 'P1';").ToString();

            Assert.DoesNotContain("truncate", command.ToLowerInvariant());
            Assert.Contains("V_ARCRP_CD like 'P1';", command);
        }
    }
}
