using System.Collections.Generic;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Processes.Base.Tests
{
    public class CuttingSheetImportInfoTests
    {
        [Fact]
        public void Merged_cutting_sheets_without_nesting_count_only_when_the_flag_came_with_them()
        {
            var created = new CuttingSheetImportInfoList();
            created.Add(new CuttingSheetImportInfo(10, 1, 1, NestingType.Tole));
            created.Add(new CuttingSheetImportInfo(11, 2, 1, NestingType.Barre));

            var withoutNesting = new CuttingSheetImportInfoList(new List<int> { 11, 12 });
            created.Merge(withoutNesting);
            Assert.Equal(new List<int> { 10, 11 }, created.GetMefIds());
            Assert.Equal(new List<int> { 1 }, created.GetPlateNestings());

            created.Merge(new CuttingSheetImportInfoList(new List<int> { 13 }) { ExportMefWithoutNesting = true });
            Assert.Equal(new List<int> { 10, 11, 12, 13 }, created.GetMefIds());
        }
    }
}
