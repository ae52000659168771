using System;
using System.Linq;
using System.Threading;
using Jalvavel.Processes.Plm.Import;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class ProjectImportLorroLorTests
    {
        // A part without a profile keeps the profile column's width, so its columns stay under the header's labels.
        [Fact]
        public void A_part_without_a_profile_lines_up_with_the_header()
        {
            var item = new ProjectImportLorroLor("P1", "PART1", LorroLorType.Part);

            Assert.Equal(ProjectImportLorroLor.GetItemHeader().Split('\t').Select(c => c.Length), item.ToString().Split('\t').Select(c => c.Length));
        }

        // Two timed steps add up once each: the first step is not counted again with the second.
        [Fact]
        public void Two_timed_steps_count_the_first_step_once()
        {
            var item = new ProjectImportLorroLor("P1", "PART1", LorroLorType.Part);
            item.StartProcess();
            Thread.Sleep(50);
            item.EndProcess();
            TimeSpan first = item.ProcessTime;

            item.StartProcess();
            item.EndProcess();

            Assert.True(item.ProcessTime < first + first);
        }
    }
}
