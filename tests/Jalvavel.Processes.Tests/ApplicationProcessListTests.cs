using System;
using System.Collections.Generic;
using Xunit;

namespace Jalvavel.Processes.Tests
{
    public class ApplicationProcessListTests
    {
        private class Step : ApplicationProcess
        {
            private readonly string name;
            public readonly List<object> Runs = new List<object>();

            public Step(string name) { this.name = name; }

            public override string Name => name;

            protected override void OnRun(RunParam<object, object> param)
            {
                Runs.Add(param.Args);
                if (name == "Cut")
                    throw new InvalidOperationException("saw blocked");
                OnProgressChanged(100, name + " done");
            }
        }

        [Fact]
        public void AFailingProcessIsReportedAndTheListGoesOn()
        {
            var cut = new Step("Cut");
            var drill = new Step("Drill");
            var messages = new List<string>();
            var list = new ApplicationProcessList();
            list.ProgressChanged += (s, e) => messages.Add(e.StatusText);

            list.Run(new ApplicationProcessListArgs(new[]
            {
                Tuple.Create<IApplicationProcess, object>(cut, "bar 1"),
                Tuple.Create<IApplicationProcess, object>(drill, "bar 2"),
            }));

            Assert.Equal(new object[] { "bar 2" }, drill.Runs);
            Assert.Equal(new[] { "Cut: saw blocked", "Drill done" }, messages);
        }
    }
}
