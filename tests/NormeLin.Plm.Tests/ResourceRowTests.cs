using System.Data;
using NormeLin.Plm.WorkResource.Resource;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class ResourceRowTests
    {
        [Fact]
        public void Changing_the_time_gap_gives_the_linked_row_the_same_time_gap()
        {
            var linkedTable = new DataTable("WS");
            linkedTable.Columns.Add("RSC_TIME_GAP", typeof(int));
            var linked = new Resource_Row(linkedTable);

            var resourceTable = new DataTable("RESOURCE");
            resourceTable.Columns.Add("RSC_ID", typeof(int));
            resourceTable.Columns.Add("RSC_TIME_GAP", typeof(int));
            var resource = new Resource_Row(resourceTable) { NotifyChangedWhenDetached = true, LinkedEntity = linked };
            resource.RSC_ID = 12;

            resource.RSC_TIME_GAP = 30;

            Assert.Equal(30, linked.RSC_TIME_GAP);
        }
    }
}
