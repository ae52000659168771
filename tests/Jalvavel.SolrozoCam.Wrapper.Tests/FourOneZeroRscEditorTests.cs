using System;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The resource editor of a 4.1.0 engine (067) as the PLM reaches it through 048's front.
    /// </summary>
    public class FourOneZeroRscEditorTests
    {
        /// <summary>
        /// The configuration check sets the machine's two parameters that the wrapper wants (the turret's lowest position and its manual rack setting) and saves the
        /// resource; they are read back, and the configured machine then checks clean. Checked without fixing, it only reports.
        /// </summary>
        [Fact]
        public void AMachineIsConfiguredThroughTheResourceEditor()
        {
            EngineVersionTests.RegisterEngine("4.1.0.2000");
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
                resourceModel.SimpleParameterList.AddLongCustomizeSimpleParameter("MinimumTurretPosition", 0L, resourceModel.FunctionnalityList.TryGetValue("Unknown"), ref error);
                resourceModel.SimpleParameterList.AddBoolCustomizeSimpleParameter("ManualRackSetting", false, resourceModel.FunctionnalityList.TryGetValue("Unknown"), ref error);

                var rsc = new SolrozoCamRscEditor(new SolrozoCamContext(model), new Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamCuttingMachine(machineEntity.Id, "LASER-3"));
                // A check without fixing reports the wrong values and leaves them as they are.
                Assert.True(rsc.CheckMachineConfiguration(false));
                Assert.Equal(0L, rsc.GetParameter("MinimumTurretPosition"));
                Assert.Equal(false, rsc.GetParameter("ManualRackSetting"));
                Assert.True(rsc.CheckMachineConfiguration(true));
                Assert.Equal(1L, rsc.GetParameter("MinimumTurretPosition"));
                Assert.Equal(true, rsc.GetParameter("ManualRackSetting"));
                Assert.False(rsc.CheckMachineConfiguration(false));
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }

        /// <summary>
        /// The turret's cell count that the machine's resource holds no value for is taken from its techno's default: asked
        /// for, the editor answers the techno's; the configuration check writes it into the resource.
        /// </summary>
        [Fact]
        public void AMissingCellCountIsTakenFromTheTechno()
        {
            EngineVersionTests.RegisterEngine("4.1.0.2000");
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var machineEntity = engine.EntityManager.CreateEntity("_CUT_MACHINE_TYPE");
                machineEntity.SetFieldValue("name", "PUNCH-1");
                machineEntity.Save();
                var cutMachine = Actcut.ResourceManager.MachineManager.Create().GetCutMachine(engine, machineEntity.Id);
                cutMachine.Techno.Parameters["NumberOfCells"] = "24";
                // The turret's two settings are already as the wrapper wants them.
                var resourceModel = cutMachine.GetCutMachineResource(false).MachineResourceModel;
                string error = null;
                resourceModel.SimpleParameterList.AddLongCustomizeSimpleParameter("MinimumTurretPosition", 1L, resourceModel.FunctionnalityList.TryGetValue("Unknown"), ref error);
                resourceModel.SimpleParameterList.AddBoolCustomizeSimpleParameter("ManualRackSetting", true, resourceModel.FunctionnalityList.TryGetValue("Unknown"), ref error);
                // The cell count is declared on the resource, with no value.
                resourceModel.SimpleParameterList.AddStringCustomizeSimpleParameter("NumberOfCells", null, resourceModel.FunctionnalityList.TryGetValue("Unknown"), ref error);

                var rsc = new SolrozoCamRscEditor(new SolrozoCamContext(model), new Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamCuttingMachine(machineEntity.Id, "PUNCH-1"));
                Assert.Equal("24", rsc.GetParameter("NumberOfCells"));
                Assert.Null(cutMachine.GetCutMachineResource(true).GetSimpleParameterValue("NumberOfCells"));

                Assert.True(rsc.CheckMachineConfiguration(true));
                Assert.Equal("24", cutMachine.GetCutMachineResource(true).GetSimpleParameterValue("NumberOfCells"));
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
