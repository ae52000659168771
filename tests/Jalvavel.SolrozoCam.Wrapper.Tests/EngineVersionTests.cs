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
    }
}
