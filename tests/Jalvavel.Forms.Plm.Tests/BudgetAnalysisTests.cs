using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using ElnoRa.Chart.Xy;
using Jalvavel.Forms.Plm.Plan;
using NormeLin.Plm.Plan.ResourceWeekBudget;
using ValvoNia.Base.Tools;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class BudgetAnalysisTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The budget analysis screen (through its resource analysis): each week's budgeted hours and parts make one point
        // of the weekly series, and the cumulative series adds them up week after week.
        [Fact]
        public void Budget_series_give_each_week_and_the_running_totals()
        {
            var weeks = new NormeLin.SP_DataTable();
            weeks.Columns.Add("WK_NUM", typeof(int));
            weeks.Columns.Add("RWB_HCOUNT", typeof(double));
            weeks.Columns.Add("RWB_PCOUNT", typeof(double));
            weeks.Rows.Add(1, 2.0, 10.0);
            weeks.Rows.Add(2, 3.0, 0.0);
            weeks.Rows.Add(3, 0.0, 5.0);

            var analysis = (ResourceAnalysisManager)FormatterServices.GetUninitializedObject(typeof(ResourceAnalysisManager));
            typeof(ResourceAnalysisManager).GetField("_isBudgetLoaded", Private).SetValue(analysis, true);
            typeof(ResourceAnalysisManager).GetField("_weekBudget", Private).SetValue(analysis, new ResourceWeekBudget_Table(weeks));

            var manager = (FormBudgetAnalysisManager)FormatterServices.GetUninitializedObject(typeof(FormBudgetAnalysisManager));
            typeof(FormBudgetAnalysisManager).GetField("analysis", Private).SetValue(manager, analysis);
            typeof(FormBudgetAnalysisManager).GetField("converter", Private).SetValue(manager, new UnitConverter());
            typeof(FormBudgetAnalysisManager).GetField("MaxYearWeekCount", Private).SetValue(manager, 3);

            Assert.True((bool)typeof(FormBudgetAnalysisManager).GetMethod("LoadBudgetData", Private).Invoke(manager, null));

            var hours = (List<StringXyPoint>)typeof(FormBudgetAnalysisManager).GetField("budgetSdtDurationPoints", Private).GetValue(manager);
            var cumulHours = (List<StringXyPoint>)typeof(FormBudgetAnalysisManager).GetField("budgetCumulDurationPoints", Private).GetValue(manager);
            var cumulParts = (List<StringXyPoint>)typeof(FormBudgetAnalysisManager).GetField("budgetCumulWeightPoints", Private).GetValue(manager);
            Assert.Equal(new[] { 2.0, 3.0, 0.0 }, hours.ConvertAll(p => p.Value));
            Assert.Equal(new[] { 2.0, 5.0, 5.0 }, cumulHours.ConvertAll(p => p.Value));
            Assert.Equal(new[] { 10.0, 10.0, 15.0 }, cumulParts.ConvertAll(p => p.Value));
            Assert.Equal("2", hours[1].Data);
        }

        // A week with no budget row reads as zero instead of failing, and the next week still reads its own row.
        [Fact]
        public void A_week_without_budget_reads_zero_and_the_next_week_its_own()
        {
            var weeks = new NormeLin.SP_DataTable();
            weeks.Columns.Add("WK_NUM", typeof(int));
            weeks.Columns.Add("RWB_HCOUNT", typeof(double));
            weeks.Columns.Add("RWB_PCOUNT", typeof(double));
            weeks.Rows.Add(1, 2.0, 10.0);
            weeks.Rows.Add(3, 4.0, 6.0);
            var analysis = (ResourceAnalysisManager)FormatterServices.GetUninitializedObject(typeof(ResourceAnalysisManager));
            typeof(ResourceAnalysisManager).GetField("_isBudgetLoaded", Private).SetValue(analysis, true);
            typeof(ResourceAnalysisManager).GetField("_weekBudget", Private).SetValue(analysis, new ResourceWeekBudget_Table(weeks));

            Assert.Equal(System.Tuple.Create(0.0, 0.0), analysis.GetBudgetWeekData(2));
            Assert.Equal(System.Tuple.Create(4.0, 6.0), analysis.GetBudgetWeekData(3));
        }
    }
}
