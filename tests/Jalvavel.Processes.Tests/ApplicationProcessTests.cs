using System.Collections.Generic;
using Xunit;

namespace Jalvavel.Processes.Tests
{
    public class ApplicationProcessTests
    {
        private class EmptyBatch : ApplicationProcess
        {
            public override string Name => "Empty batch";

            protected override void OnRun(RunParam<object, object> param)
            {
                OnProgressChanged(statusText: "nothing to cut");
            }
        }

        [Fact]
        public void ProgressOfAnEmptyBatchIsZero()
        {
            var process = new EmptyBatch();
            var percents = new List<int>();
            process.ProgressChanged += (s, e) => percents.Add(e.Percent);

            process.Run();

            Assert.Equal(new[] { 0 }, percents);
        }
    }
}
