using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using Microsoft.Win32;
using ValvoNia.Base;
using Xunit;
using Directory = System.IO.Directory;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The PLM on a 4.0.2 engine: SolrozoCamManager reads the installed program's version and loads the 4.0.2 R1
    /// implementation (135), whose stock manager hands the sheet to the engine with its descriptive fields.
    /// </summary>
    public class EngineVersionTests
    {
        /// <summary>An engine program file answering the given product version (a small assembly carrying it).</summary>
        private static void WriteEngineProgram(string userFolder, string version)
        {
            Directory.CreateDirectory(userFolder);
            string file = Path.Combine(userFolder, "SolrozoAuto.exe");
            if (File.Exists(file)) File.Delete(file);
            var name = new AssemblyName("SolrozoAuto") { Version = new Version(version) };
            var builder = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, userFolder);
            builder.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyInformationalVersionAttribute).GetConstructor(new[] { typeof(string) }), new object[] { version }));
            builder.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyFileVersionAttribute).GetConstructor(new[] { typeof(string) }), new object[] { version }));
            builder.DefineDynamicModule("SolrozoAuto.exe", "SolrozoAuto.exe");
            builder.DefineVersionInfoResource();
            builder.Save("SolrozoAuto.exe");
        }

        /// <summary>Registers an engine install whose program answers the given version, as the installer does.</summary>
        internal static void RegisterEngine(string version)
        {
            string install = Path.Combine(Path.GetTempPath(), "solrozo-cam-" + version);
            WriteEngineProgram(Path.Combine(install, "User"), version);
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Solrozo\SolrozoCAM"))
                key.SetValue("Path", install);
            Variables.SetEntryAssembly(typeof(EngineVersionTests).Assembly);
        }

        [Fact]
        public void AFourZeroTwoEngineGetsTheFourZeroTwoImplementation()
        {
            string install = Path.Combine(Path.GetTempPath(), "solrozo-cam-402");
            WriteEngineProgram(Path.Combine(install, "User"), "4.0.2.1200");
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Solrozo\SolrozoCAM"))
                key.SetValue("Path", install);
            Variables.SetEntryAssembly(typeof(EngineVersionTests).Assembly);
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var quality = engine.EntityManager.CreateEntity("_QUALITY");
                quality.SetFieldValue("_NAME", "S355");
                quality.Save();
                var material = engine.EntityManager.CreateEntity("_MATERIAL");
                material.SetFieldValue("_QUALITY", quality.Id);
                material.SetFieldValue("_THICKNESS", 10.0);
                material.SetFieldValue("_NAME", "S355 10");
                material.Save();

                var stock = new SolrozoCamStockManager(new SolrozoCamContext(model));
                var plate = new StockPlate { Id = 51, MaterialCode = "S355", Thickness = 10, Length = 3000, Width = 1500, Quantity = 1, Supplier = "ACME", StockType = ValvoNia.Base.Enums.StockType.FlatStock };
                Assert.True(stock.SetStockPlates(new List<StockPlate> { plate }, "AGI-2", false));

                // 4.0.2's stock record: named after the sheet, tied to the nesting file by its external id, with the
                // sheet's supplier among its descriptive fields (4.0.1 keeps none of them).
                var records = engine.EntityManager.GetEntityList("_STOCK", "_EXTERNAL_ID", Wpm.Schema.Kernel.ConditionOperator.Equal, "AGI-2");
                records.Fill(false);
                var record = records.Single();
                Assert.Equal("51", record.GetFieldValueAsString("_NAME"));
                Assert.Equal(material.Id, record.GetFieldValueAsLong("_MATERIAL"));
                Assert.Equal("ACME", record.GetFieldValueAsString(Traduction.TradWord("SheetMaterial_Supplier")));
            }
            finally
            {
                // Back to the 4.0.1 install the other tests use.
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }

        /// <summary>
        /// The rule the PLM picks the implementation by: the installed program's version, and for 4.1.2 its build number
        /// (up to 3669 the R1 fix, from 3973 the R2 fix).
        /// </summary>
        [Theory]
        [InlineData("4.0.3.1000", "V403.R1")]
        [InlineData("4.1.0.2000", "V410.R1")]
        [InlineData("4.1.1.2500", "V411.R1")]
        [InlineData("4.1.2.3600", "V412.R1")]
        [InlineData("4.1.2.4000", "V412.R2")]
        public void TheInstalledVersionPicksItsImplementation(string version, string implementation)
        {
            RegisterEngine(version);
            try
            {
                SolrozoCamManager.DetectVersion();
                Assert.Equal("Jalvavel.SolrozoCam.Wrapper." + implementation + ".Implementation.SolrozoCamContext", SolrozoCamManager.GetSolrozoCamContextInstance().GetType().FullName);
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }

        /// <summary>
        /// A sheet handed to a 4.1.3 engine: the manager loads the 4.1.3 R1 implementation (042), whose stock manager finds the
        /// engine's material by grade and thickness (it creates none) and records the sheet for the nesting file with its size
        /// and descriptive fields.
        /// </summary>
        [Fact]
        public void ASheetHandedToAFourOneThreeEngineIsRecordedOnItsMaterial()
        {
            RegisterEngine("4.1.3.1300");
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var quality = engine.EntityManager.CreateEntity("_QUALITY");
                quality.SetFieldValue("_NAME", "S235");
                quality.Save();
                var material = engine.EntityManager.CreateEntity("_MATERIAL");
                material.SetFieldValue("_QUALITY", quality.Id);
                material.SetFieldValue("_THICKNESS", 8.0);
                material.Save();

                var stock = new SolrozoCamStockManager(new SolrozoCamContext(model));
                var plate = new StockPlate { Id = 71, MaterialCode = "S235", Thickness = 8, Length = 2500, Width = 1250, Quantity = 3, Supplier = "ACME", StockType = ValvoNia.Base.Enums.StockType.Stock };
                Assert.True(stock.SetStockPlates(new List<StockPlate> { plate }, "AGI-3", false));

                var records = engine.EntityManager.GetEntityList("_STOCK", "_EXTERNAL_ID", Wpm.Schema.Kernel.ConditionOperator.Equal, "71");
                records.Fill(false);
                var record = records.Single();
                Assert.Equal("AGI-3", record.GetFieldValueAsString("_STOCK"));
                Assert.Equal(2500.0, record.GetFieldValueAsDouble("_LENGTH"));
                Assert.Equal("ACME", record.GetFieldValueAsString("_FIELD20"));
                var materials = engine.EntityManager.GetEntityList("_MATERIAL");
                materials.Fill(false);
                Assert.Single(materials);
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }

        /// <summary>
        /// The PLM on a 4.1.3 engine: the manager loads the 4.1.3 R1 implementation (042), whose context saves the engine's
        /// model (the parts and sheets it holds) into the backup file the PLM names.
        /// </summary>
        [Fact]
        public void AFourOneThreeEngineBacksItsModelUpThroughTheFourOneThreeImplementation()
        {
            RegisterEngine("4.1.3.1300");
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var sheet = engine.EntityManager.CreateEntity("_STOCK");
                sheet.SetFieldValue("_NAME", "61");
                sheet.Save();

                var context = new SolrozoCamContext(model);
                Assert.Equal("Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation.SolrozoCamContext", SolrozoCamManager.GetSolrozoCamContextInstance().GetType().FullName);
                string file = Path.Combine(Path.GetTempPath(), model + ".bak");
                Assert.True(context.Backup(file, "nightly", false));

                string saved = File.ReadAllText(file);
                Assert.Contains("nightly", saved);
                Assert.Contains("_STOCK\t" + sheet.Id, saved);
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }

        /// <summary>
        /// A minimal backup on a 4.1.3 engine named like a folder the PLM keeps: the backup is written beside the folder,
        /// which stays with its files.
        /// </summary>
        [Fact]
        public void AFourOneThreeMinimalBackupLeavesAFolderOfItsNameAlone()
        {
            RegisterEngine("4.1.3.1300");
            string folder = Path.Combine(Path.GetTempPath(), "bak" + Guid.NewGuid().ToString("N").Substring(0, 6));
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var tool = engine.EntityManager.CreateEntity("Acdb.CuttingTool");
                tool.SetFieldValue("_NAME", "DRILL-8");
                tool.Save();
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, "job.txt"), "kept");

                Assert.True(new SolrozoCamContext(model).Backup(folder, "nightly", true));

                Assert.Equal("kept", File.ReadAllText(Path.Combine(folder, "job.txt")));
                Assert.True(File.Exists(folder + "_minimal.ALMBAK"));
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
                File.Delete(folder + "_minimal.ALMBAK");
            }
        }

        /// <summary>
        /// An offcut drawn into any engine version (4.0.1 to 4.1.3): the drafter front (048) loads that version's drafter
        /// (123, 135, 080, 067, 040, 178, 102, 042),
        /// which cuts the offcut's outline as one profile of its four sides and saves it with the offcut; drawn again with a reset,
        /// the old profile is replaced, not added to. (A part's drawing ends in its tool balance, which in 4.1.3 reads the implementation's
        /// hidden strings: their resource is not in the tree.)
        /// </summary>
        [Theory]
        [InlineData("4.1.3.1300", "V413.R1")]
        [InlineData("4.1.1.2500", "V411.R1")]
        [InlineData("4.1.2.4000", "V412.R2")]
        [InlineData("4.1.2.3600", "V412.R1")]
        [InlineData("4.0.1.1000", "V401.R1")]
        [InlineData("4.0.2.1200", "V402.R1")]
        [InlineData("4.1.0.2000", "V410.R1")]
        [InlineData("4.0.3.1000", "V403.R1")]
        public void AnOffcutDrawnThroughTheDrafterFrontIsKeptByTheEngine(string installed, string implementation)
        {
            RegisterEngine(installed);
            try
            {
                SolrozoCamManager.DetectVersion();
                Assert.Equal("Jalvavel.SolrozoCam.Wrapper." + implementation + ".Drafter.SolrozoCamDrafter", SolrozoCamManager.GetSolrozoCamDrafterInstance().GetType().FullName);

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var machine = engine.EntityManager.CreateEntity("_CUT_MACHINE_TYPE");
                machine.Save();
                var offcut = engine.EntityManager.CreateEntity("_OFFCUT");
                offcut.Save();
                var face = new ValvoNia.Cad.Geometry.Geometry3D.Face3D(new ValvoNia.Cad.Geometry.Geometry3D.Path3D(new ValvoNia.Cad.Geometry.Geometry3D.ICurve3D[]
                {
                    new ValvoNia.Cad.Geometry.Geometry3D.Segment3D(0, 0, 0, 1000, 0, 0), new ValvoNia.Cad.Geometry.Geometry3D.Segment3D(1000, 0, 0, 1000, 500, 0),
                    new ValvoNia.Cad.Geometry.Geometry3D.Segment3D(1000, 500, 0, 0, 500, 0), new ValvoNia.Cad.Geometry.Geometry3D.Segment3D(0, 500, 0, 0, 0, 0),
                }));

                var context = new SolrozoCamContext(model);
                // No native folder is set (the engine is its stand-in; setting one calls the Windows loader).
                var drafter = new Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafter { CutMachineId = machine.Id32 };
                drafter.Init();
                Assert.True(drafter.DrawOffcut(context.Context, offcut.Id32, face));
                Assert.True(drafter.DrawOffcut(context.Context, offcut.Id32, face, true));

                var drawing = Actcut.ActcutModelManager.DrafterModule.Saved["OFFCUT" + offcut.Id32];
                Assert.Equal(4, Assert.Single(drawing.Profiles).Elements.Count);
                var size = Actcut.ActcutModelManager.DrafterModule.SizeOf(drawing);
                Assert.Equal(1000.0, size.Length);
                Assert.Equal(500.0, size.Width);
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
