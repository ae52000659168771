using System.Linq;
using Jalvavel.Processes.Plm.Ancillary;
using Xunit;
using ApiOperation = Jalvavel.Processes.Api.Model.Operation;

namespace Jalvavel.Processes.Plm.Tests
{
    public class OperationViewModelListTests
    {
        [Fact]
        public void EnteringADurationOrAProject_SelectsTheRow_AndOnlyUnstoredSelectedRowsAreCreated()
        {
            // The workshop assistant's operations list (085's operations screen): a duration or a project typed on a row
            // selects it; the rows to create are the selected ones with no stored id.
            var list = new[] { new ApiOperation { Id = 0 }, new ApiOperation { Id = 5 }, new ApiOperation { Id = 0 } }.ToViewModelList();

            list[0].Duration = 30;
            list[1].ProjectId = 12;

            Assert.True(list[0].Selected);
            Assert.True(list[1].Selected);
            Assert.False(list[2].Selected);
            Assert.Same(list[0], Assert.Single(list.GetForCreation()));
        }

        [Fact]
        public void SetProject_ClearsDrawingPhaseAndJobOfEveryRow_WithoutSelectingThem()
        {
            var list = new[] { new ApiOperation { DrawingId = 3, DrawingName = "D3", PhaseId = 4, JobId = 6 } }.ToViewModelList();

            list.SetProject(7, "P7");

            var row = list.Single();
            Assert.Equal(7, row.ProjectId);
            Assert.Null(row.DrawingId);
            Assert.Null(row.DrawingName);
            Assert.Null(row.PhaseId);
            Assert.Null(row.JobId);
            Assert.False(row.Selected);
        }
    }
}
