using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The user interface of a 4.1.0 R1 engine (067) as the PLM reaches it through 048's front.
    /// </summary>
    public class FourOneZeroUITests
    {
        /// <summary>
        /// A cutting machine's parameters asked for before the engine's remote control has started: no editor is opened, the
        /// call answers false and the PLM hears why through the front's error event.
        /// </summary>
        [Fact]
        public void MachineParametersAreNotEditedBeforeTheEngineHasStarted()
        {
            EngineVersionTests.RegisterEngine("4.1.0.2000");
            try
            {
                SolrozoCamManager.DetectVersion();
                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var ui = new SolrozoCamUI(new SolrozoCamContext(model), new SolrozoCamUser(model));
                var errors = new List<string>();
                ui.SolrozoCamError += errors.Add;

                bool edited = ui.EditCutMachineParameters(new SolrozoCamCuttingMachine(1, "LASER-1"), RscEditorTypeAction.ShowCutMachine);

                Assert.False(edited);
                Assert.Equal(new[] { "SolrozoCAM neither initialized nor connected!" }, errors);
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
