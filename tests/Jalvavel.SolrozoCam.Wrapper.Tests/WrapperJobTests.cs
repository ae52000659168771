using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using Microsoft.Win32;
using ValvoNia.Base;
using Xunit;
using Directory = System.IO.Directory;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// A wrapper job as the PLM runs it: 048's fronts ask SolrozoCamManager for the implementation of the installed engine
    /// (4.0.1 R1 here: the engine's stand-in answers that version), which loads 123's assembly from the program folder by
    /// name and hands the sheets to the engine's stand-in.
    /// </summary>
    public class WrapperJobTests
    {
        /// <summary>Registers an engine install whose program answers 4.0.1 (the engine stand-in's model manager), as the installer does.</summary>
        internal static void RegisterEngine()
        {
            string install = Path.Combine(Path.GetTempPath(), "solrozo-cam-401");
            Directory.CreateDirectory(Path.Combine(install, "User"));
            File.Copy(typeof(Wpm.Implement.Manager.ModelsRepository).Assembly.Location, Path.Combine(install, "User", "SolrozoAuto.exe"), true);
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Solrozo\SolrozoCAM"))
                key.SetValue("Path", install);
            // The implementation is looked for in the program's folder: here the tests' folder, where it was built to.
            Variables.SetEntryAssembly(typeof(WrapperJobTests).Assembly);
        }

        [Fact]
        public void SheetsHandedToTheEngineAreReadBackThroughTheLoadedImplementation()
        {
            RegisterEngine();
            string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);

            // The engine's model has the grade S355 in 10 mm (its material list).
            var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
            var quality = engine.EntityManager.CreateEntity("_ALMACAM_QUALITY");
            quality.SetFieldValue("_NAME", "S355");
            quality.Save();
            var material = engine.EntityManager.CreateEntity("_ALMACAM_MATERIAL_THICKNESS");
            material.SetFieldValue("SP__ALMACAM_QUALITY_ID", quality.Id);
            material.SetFieldValue("SP__ALMACAM_THICKNESS", 10.0);
            material.Save();

            var context = new SolrozoCamContext(model);
            var stock = new SolrozoCamStockManager(context);

            var plates = new List<StockPlate>
            {
                new StockPlate { Id = 41, MaterialCode = "S355", Thickness = 10, Length = 3000, Width = 1500, Quantity = 2, StockType = ValvoNia.Base.Enums.StockType.Tole },
                new StockPlate { Id = 42, MaterialCode = "S355", Thickness = 10, Length = 2000, Width = 1000, Quantity = 1, StockType = ValvoNia.Base.Enums.StockType.Tole },
            };
            Assert.True(stock.SetStockPlates(plates, "AGI-1", false));

            // The engine keeps one stock record per sheet, tied to the nesting file, with its session quantity.
            var records = engine.EntityManager.GetEntityList("_STOCK", "_VP_INFO1", Wpm.Schema.Kernel.ConditionOperator.Equal, "AGI-1");
            records.Fill(false);
            Assert.Equal(new[] { "41", "42" }, records.Select(r => r.GetFieldValueAsString("_EXTERNAL_ID")).ToArray());
            Assert.Equal(3000, records.First().GetFieldValueAsDouble("_LENGTH"));
            Assert.Equal(material.Id, records.First().GetFieldValueAsLong("_MATERIAL"));
            var session = engine.EntityManager.GetEntityList("_SESSIONSTOCK", "_STOCK", Wpm.Schema.Kernel.ConditionOperator.Equal, records.First().Id32);
            session.Fill(false);
            Assert.Equal(2, session.Single().GetFieldValueAsInt("_QUANTITY"));

            // Handed again with one sheet gone: the sheet still there is updated, not doubled, and the gone one's record is
            // deleted.
            plates[0].Quantity = 5;
            Assert.True(stock.SetStockPlates(plates.Take(1).ToList(), "AGI-1", false));
            records.Fill(false);
            Assert.Equal(new[] { "41" }, records.Select(r => r.GetFieldValueAsString("_EXTERNAL_ID")).ToArray());

            // The machine's resource set: the configuration check sets the wrapper's machine parameters on the engine's
            // resource and saves them; they are read back, and the configured machine then checks clean.
            var machineEntity = engine.EntityManager.CreateEntity("_CUT_MACHINE_TYPE");
            machineEntity.SetFieldValue("name", "LASER-1");
            machineEntity.Save();
            // The engine's machine has the two optimisation parameters, not yet as the wrapper wants them.
            var resourceModel = Actcut.ResourceManager.MachineManager.Create().GetCutMachine(engine, machineEntity.Id).GetCutMachineResource(false).MachineResourceModel;
            string error = null;
            resourceModel.SimpleParameterList.AddLongCustomizeSimpleParameter("CAM_CB_0ToolOptimization", 0L, resourceModel.FunctionnalityList.TryGetValue("Unknown"), ref error);
            resourceModel.SimpleParameterList.AddBoolCustomizeSimpleParameter("CAM_CB_TapOptimization", false, resourceModel.FunctionnalityList.TryGetValue("Unknown"), ref error);
            var rsc = new SolrozoCamRscEditor(context, new Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamCuttingMachine(machineEntity.Id, "LASER-1"));
            Assert.Equal(0L, rsc.GetParameter("CAM_CB_0ToolOptimization"));
            Assert.True(rsc.CheckMachineConfiguration(true));
            Assert.Equal(1L, rsc.GetParameter("CAM_CB_0ToolOptimization"));
            Assert.Equal(true, rsc.GetParameter("CAM_CB_TapOptimization"));
            Assert.False(rsc.CheckMachineConfiguration(false));
        }

        [Fact]
        public void TheImplementationIsLookedForBesideTheProgramUnderTheNameOfTheInstalledVersion()
        {
            RegisterEngine();
            // A program folder without the implementation: the manager names the file it looked for and stops.
            Variables.SetEntryAssembly(typeof(object).Assembly);
            try
            {
                var ex = Assert.Throws<Exception>(() => new SolrozoCamUser());
                Assert.Equal("None SolrozoCam Assembly.Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation.dll", ex.Message);
            }
            finally
            {
                Variables.SetEntryAssembly(null);
            }
        }
    }
}
