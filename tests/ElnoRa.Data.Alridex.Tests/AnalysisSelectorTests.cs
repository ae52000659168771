using System;
using System.Linq;
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.Analysis;
using ElnoRa.Data.Alridex.Nesting;
using NormeLin.Plm.Enums;
using ValvoNia.Base;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class AnalysisSelectorTests
    {
        private static ProjectAnalysisFilter[] Offered(ProjectAnalysisFilterSelector selector) =>
            Enum.GetValues(typeof(ProjectAnalysisFilter)).Cast<ProjectAnalysisFilter>().Where(selector.IsValueAvailable).OrderBy(v => (int)v).ToArray();

        [Fact]
        public void The_project_analysis_selector_offers_the_analytical_views_only_with_phases()
        {
            bool phases = Param.bPhase, contract = Param.Contract;
            try
            {
                Param.Contract = false;
                Param.bPhase = false;
                var selector = new ProjectAnalysisFilterSelector();
                selector.CreateAdditionalFilters();
                Assert.Equal(new[] { ProjectAnalysisFilter.None, ProjectAnalysisFilter.Project, ProjectAnalysisFilter.Contract, ProjectAnalysisFilter.OperatingSystem, ProjectAnalysisFilter.Order, ProjectAnalysisFilter.Subject }, Offered(selector));

                Param.bPhase = true;
                Param.Contract = true;
                selector = new ProjectAnalysisFilterSelector();
                selector.CreateStandardFilters();
                Assert.Equal(new[] { ProjectAnalysisFilter.Project, ProjectAnalysisFilter.OperatingSystem, ProjectAnalysisFilter.Order, ProjectAnalysisFilter.Analytical, ProjectAnalysisFilter.CPT, ProjectAnalysisFilter.Subject }, Offered(selector));
            }
            finally
            {
                Param.bPhase = phases;
                Param.Contract = contract;
            }
        }

        [Fact]
        public void The_common_cut_picker_stops_at_the_hidden_text_of_its_third_button()
        {
            Assert.Contains("cx.dmd", Assert.ThrowsAny<Exception>(() => new PartCommonCutPicker()).StackTrace);
        }
    }
}
