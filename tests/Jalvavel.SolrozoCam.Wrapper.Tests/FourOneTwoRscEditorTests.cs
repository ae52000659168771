using System;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The resource editor of a 4.1.2 R1 engine (178) as the PLM reaches it through 048's front.
    /// </summary>
    public class FourOneTwoRscEditorTests
    {
        /// <summary>
        /// The configuration check sets the machine's two parameters that the wrapper wants (a number and a flag) and saves the
        /// resource; they are read back, and the configured machine then checks clean. Checked without fixing, it only reports.
        /// </summary>
        [Fact]
        public void AMachineIsConfiguredThroughTheResourceEditor()
        {
            EngineVersionTests.RegisterEngine("4.1.2.3600");
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var machineEntity = engine.EntityManager.CreateEntity("_CUT_MACHINE_TYPE");
                machineEntity.SetFieldValue("name", "LASER-3");
                machineEntity.Save();
                var resourceModel = Actcut.ResourceManager.MachineManager.Create().GetCutMachine(engine, machineEntity.Id).GetCutMachineResource(false).MachineResourceModel;
                string error = null;
                resourceModel.SimpleParameterList.AddLongCustomizeSimpleParameter("NAME_BSURFACAGE", 0L, resourceModel.FunctionnalityList.TryGetValue("Unknown"), ref error);
                resourceModel.SimpleParameterList.AddBoolCustomizeSimpleParameter("NAME_SIMPLIFICATION_OUTIL", false, resourceModel.FunctionnalityList.TryGetValue("Unknown"), ref error);

                var rsc = new SolrozoCamRscEditor(new SolrozoCamContext(model), new Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamCuttingMachine(machineEntity.Id, "LASER-3"));
                // A check without fixing reports the wrong values and leaves them as they are.
                Assert.True(rsc.CheckMachineConfiguration(false));
                Assert.Equal(0L, rsc.GetParameter("NAME_BSURFACAGE"));
                Assert.Equal(false, rsc.GetParameter("NAME_SIMPLIFICATION_OUTIL"));
                Assert.True(rsc.CheckMachineConfiguration(true));
                Assert.Equal(1L, rsc.GetParameter("NAME_BSURFACAGE"));
                Assert.Equal(true, rsc.GetParameter("NAME_SIMPLIFICATION_OUTIL"));
                Assert.False(rsc.CheckMachineConfiguration(false));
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
