using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvavel.Processes.ProgramManager;
using Jalvavel.Processes.ProgramManager.Params;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.Processes.Tests
{
    public class RunProcessManagerTests
    {
        [Fact]
        public void StartHandsJalvavelRunTheProcessFileAndTheNamedArguments()
        {
            var messages = new List<MessageEventArgs>();
            var param = new ProgramManagerParam();
            // No process is added: a ProcessArgs asks the licence manager, whose native library is not on the test machine.
            string processFile;

            using (var manager = new RunProcessManager())
            {
                manager.MessageEvent += (s, e) => messages.Add(e);
                // Jalvavel.Run is not beside the test host, so the start itself fails after the announcement.
                Assert.ThrowsAny<Exception>(() => manager.Start(param, 1, DisplayMode.Window, true, false));

                var arguments = messages.Single().Value;
                Assert.Contains("\"-displayMode=2\"", arguments);
                Assert.Contains("\"-SoftStylePlm=1\"", arguments);
                Assert.Contains("\"-namedPipeFeedback=1\"", arguments);
                Assert.Contains("\"-AdminMode=0\"", arguments);
                processFile = arguments.Split('"').Single(a => a.StartsWith("-params=")).Substring("-params=".Length);
                Assert.Contains("<ProgramManagerParam>", File.ReadAllText(processFile));
            }

            Assert.False(File.Exists(processFile));
        }
    }
}
