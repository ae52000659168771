using System;
using System.Collections.Generic;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The user interface of a 4.0.2 R1 engine (135) as the PLM reaches it through 048's front.
    /// </summary>
    public class FourZeroTwoUITests
    {
        /// <summary>
        /// An agi's nestings asked for before the engine's remote control has started: nothing is opened, the call answers
        /// false and the PLM hears why through the front's error event.
        /// </summary>
        [Fact]
        public void AnAgisNestingsAreNotOpenedBeforeTheEngineHasStarted()
        {
            EngineVersionTests.RegisterEngine("4.0.2.1200");
            try
            {
                SolrozoCamManager.DetectVersion();
                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var ui = new SolrozoCamUI(new SolrozoCamContext(model), new SolrozoCamUser(model));
                var errors = new List<string>();
                ui.SolrozoCamError += errors.Add;

                bool opened = ui.OpenDrafterAgi("JOB-1");

                Assert.False(opened);
                Assert.Equal(new[] { "NotStarted" }, errors);
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }
    }
}
