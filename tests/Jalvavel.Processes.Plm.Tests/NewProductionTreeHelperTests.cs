using System;
using System.Collections.Generic;
using Jalvavel.Processes.Plm.ProductionTree;
using ValvoNia.Base.Tools;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class NewProductionTreeHelperTests
    {
        [Fact]
        public void BuildTree_ReportsItsLayoutStepThenStopsAtThePlmDatabase()
        {
            // The production tree as 079's simulation export builds it: the build starts its layout (a time-stamped
            // "Creating Layout" step at 0, its text through the translator) and then reads the company's workstations, which needs the PLM database.
            var reports = new List<System.ComponentModel.ProgressChangedEventArgs>();
            System.ComponentModel.ProgressChangedEventHandler handler = (sender, e) => reports.Add(e);
            NewProductionTreeHelper.ReportProgress += handler;
            try
            {
                Assert.ThrowsAny<Exception>(() => NewProductionTreeHelper.BuildTree(42, new List<int> { 1 }, new List<int>(), new List<int>(), 0));
            }
            finally
            {
                NewProductionTreeHelper.ReportProgress -= handler;
            }

            var first = Assert.Single(reports);
            Assert.Equal(0, first.ProgressPercentage);
            var arg = Assert.IsType<ProgressArg>(first.UserState);
            Assert.Equal(ProgressArgType.WidthPixel, arg.Type);
            Assert.Matches(@"^\[\d\d:\d\d:\d\d\] (?i:creating layout)$", arg.Message);
        }
    }
}
