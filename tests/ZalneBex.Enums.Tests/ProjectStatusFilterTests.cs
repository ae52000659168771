using ValvoNia.Base.Enums;
using ZalneBex.Enums;
using ZalneBex.Enums.ProjectManager;
using Xunit;

namespace ZalneBex.Enums.Tests
{
    public class ProjectStatusFilterTests
    {
        [Fact]
        public void Drawing_statuses_map_to_filter_flags_and_back()
        {
            var filter = new[] { DrawingStatus.AProduire, DrawingStatus.Termine }.ToProjectStatusFilter();

            Assert.Equal(ProjectStatusFilter.ToProduce | ProjectStatusFilter.Finished, filter);
            Assert.Equal(new[] { DrawingStatus.AProduire, DrawingStatus.Termine }, filter.ToDrawingStatusList().ToArray());
            Assert.Null(ProjectStatusFilter.None.ToDrawingStatusList());
        }
    }
}
