using System.Text.RegularExpressions;
using NormeLin.Plm.Analysis;
using NormeLin.Plm.Analysis.ProjectPartAnalysis;
using NormeLin.Plm.Enums;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class PartAnalysisQueryTests
    {
        [Fact]
        public void A_phase_analysis_without_a_forced_part_adds_no_condition_to_the_select_without_where()
        {
            var filter = new AnalysisFilterObject { Level = ProjectAnalysisFilter.Phase, CntId = 4, ComId = 7 };

            string query = ProjectPartAnalysis_Factory.GetPartAnalysisQueryString(filter);

            string select = Regex.Escape("select @cntId = @vCNT_ID, @comId = @vCOM_ID");
            Assert.Matches(select, query);
            Assert.DoesNotMatch(select + @"\s*and ", query);
        }
    }
}
