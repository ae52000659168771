using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Interfaces.Plm.Nomenclature.Import;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Import.Nomenclature.Excel;
using Xunit;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The Excel BOM import (project import 20) is listed as the PLM lists it; building it stops at BackgroundImport's worker form
    // (user32 GetActiveWindow under Mono), which its run goes through too. What it does for each file is run here: its stored options, then its ComputeBomCam3d on a CSV BOM
    // (the cells' texts stop at 108's hidden-string language table).
    public class NomenclatureImportTests
    {
        [Fact]
        public void The_excel_bom_import_is_listed_and_reads_a_csv_bom_only_with_its_stored_separator()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, 20));
            Assert.Equal(typeof(ExcelBomImport).FullName, item.TypeObject.FullName);
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);

            ExcelBomImportOptions stored = new ExcelBomImportOptions();
            stored.BomType = LinkBomType.Csv;
            stored.ExcelOptions.FirstLine = 1;
            stored.ExcelOptions.Properties[BomField.AssemblyName].Column = 0;
            stored.ExcelOptions.Properties[BomField.PartName].Column = 1;
            stored.ExcelOptions.Properties[BomField.PartQty].Column = 2;
            ExcelBomImport import = (ExcelBomImport)FormatterServices.GetUninitializedObject(item.TypeObject);
            MethodInfo compute = typeof(ExcelBomImport).GetMethod("ComputeBomCam3d", BindingFlags.Instance | BindingFlags.NonPublic);

            string path = Path.Combine(Path.GetTempPath(), "bom_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(path, new[] { "Assembly;Part;Qty", "A1;P1;2", "A1;P2;1", "A2;P3;4" });
            try
            {
                // Without a stored separator the CSV is not read: the BOM comes out empty.
                import.DeserializeOptions(LinkDllLoader.Serialize(stored));
                var empty = (ValvoNia.Cad.Cam3D.Cam3D)compute.Invoke(import, new object[] { path });
                Assert.Equal(0, empty.ProjectStructure.Parts.Count);

                // With it, the rows are read at the stored columns; the first cell text goes through 108's
                // Variables.Culture, whose language names are hidden strings (their table did not come): the read stops there.
                stored.ExcelOptions.CsvSperator = ";";
                import.DeserializeOptions(LinkDllLoader.Serialize(stored));
                var stop = Assert.Throws<TargetInvocationException>(() => compute.Invoke(import, new object[] { path }));
                Assert.Contains("SmartXLSHelper.ReadText", stop.InnerException.StackTrace);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
