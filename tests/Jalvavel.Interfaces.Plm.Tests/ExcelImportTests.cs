using System;
using System.IO;
using System.Reflection;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Xls;
using Xunit;
using ExcelImport = Jalvavel.Interfaces.Plm.Excel.Import.Import;
using ExcelLinkOptions = Jalvavel.Interfaces.Plm.Excel.Import.ImportOptions;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // Building the Excel import stops under Mono at its BackgroundImport's worker form (user32 GetActiveWindow), and its run
    // checks the EXCELImport feature first. What its worker runs for a CSV sheet is run here, the link's options as the PLM
    // stores them (LinkDllLoader.Serialize/Deserialize), SpWorkBook.readCSV with their separator, then the cells of the first
    // row after StartRowIndex at their columns. Each row is then written under the 3DCUT part header keys (Cst.Param), whose
    // texts did not come with the commit: a run stops there.
    public class ExcelImportTests
    {
        [Fact]
        public void The_loader_lists_the_import_under_its_link_id_and_building_it_stops_at_the_worker_form()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, 7));
            Assert.Equal(typeof(ExcelImport).FullName, item.TypeObject.FullName);

            Assert.Null(item.GetInstance());
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
        }

        [Fact]
        public void A_csv_sheet_is_read_at_the_stored_columns_from_the_start_row()
        {
            ExcelLinkOptions stored = new ExcelLinkOptions();
            stored.StartRowIndex = 1;
            ExcelLinkOptions options = LinkDllLoader.Deserialize(LinkDllLoader.Serialize(stored), typeof(ExcelLinkOptions)) as ExcelLinkOptions;
            Assert.Equal(1, options.StartRowIndex);

            string path = Path.Combine(Path.GetTempPath(), "excel_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(path, "Affaire;Plan;Assemblage;Qte;Repere;Profil;QteRep\nORDER7;DRAWING7;A1;2;P7;HEA200;3.50\n");
            try
            {
                SpWorkBook oWB = new SpWorkBook();
                oWB.CSVSeparator = char.Parse(options.CSVSeparator);
                oWB.readCSV(path);
                Assert.True(oWB.NumSheets > 0);
                Assert.Equal(options.StartRowIndex, oWB.LastRow);

                int i = options.StartRowIndex;
                Assert.Equal("ORDER7", oWB.readText(i, options.AffaireColumnIndex, "").Trim());
                Assert.Equal("DRAWING7", oWB.readText(i, options.DrawingColumnIndex, "").Trim());
                Assert.Equal("A1", oWB.readText(i, options.AssemblyColumnIndex, "").Trim());
                Assert.Equal("HEA200", oWB.readText(i, options.ProfileColumnIndex, "").Trim());
                // a number cell of a CSV sheet is read back as the file wrote it
                Assert.Equal("3.50", oWB.readText(i, options.SecondaryQuantityColumnIndex, "").Trim());
                // an unset column (-1) gives the default
                Assert.Equal("", oWB.readText(i, options.LengthColumnIndex, ""));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
