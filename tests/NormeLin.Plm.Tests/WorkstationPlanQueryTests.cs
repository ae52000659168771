using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using ValvoNia.Base.Enums;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class WorkstationPlanQueryTests
    {
        [Fact]
        public void The_workstation_filter_compares_the_workstation_not_the_company()
        {
            string query = FeedbackFbkCsl_Factory.GetQueryForWorkstationPlanForGroup(AnalysisEventGroupMode.Project, false, 5, -1, true);

            Assert.Contains("AND t.Ws_Id = @IWS", query);
            Assert.DoesNotContain("t.machCPTId = @IWS", query);
        }

        [Fact]
        public void The_bar_machine_types_are_left_out_as_a_list_of_numbers()
        {
            string query = FeedbackFbkCsl_Factory.GetQueryForWorkstationPlanForGroup(AnalysisEventGroupMode.Workstation, true);

            Assert.Contains("AND mbrMachineState NOT IN (1,2,3,5,11)", query);
            Assert.Contains("AND mbrMachType NOT IN (1,2,3,5,11)", query);
        }
    }
}
