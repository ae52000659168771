using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Jalvavel.Interfaces.CydaRo.FileXLS;
using Jalvavel.Interfaces.CydaRo.Import;
using Jalvavel.Processes.Api.Link;
using SmartXLS;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Xls;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 128 Jalvavel.Interfaces.CydaRo: building the import stops under Mono at its BackgroundImport's worker form
    // (user32 GetActiveWindow); past it, its run opens each workbook, reads an element a row (step 1) and then looks the
    // parts up in the PLM database, so the tests run a file's step 1 on a small workbook: it reads the rows and stops
    // at the look-up. The options screen's designer reads hidden strings.
    public class CydaRoImportTests : IDisposable
    {
        private const string Plugin = "Jalvavel.Interfaces.CydaRo";
        private readonly string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");

        public void Dispose()
        {
            System.IO.File.Delete(this.file);
        }

        private static ImportOptions Options()
        {
            return new ImportOptions { XlsStart = 2, XlsComNam = "A", XlsComSrc = "B", XlsPceNam2 = "C", XlsPceNam = "D", XlsPceQty = "E" };
        }

        private void Write()
        {
            var book = new WorkBook();
            book.setText(0, 0, "Order");
            book.setText(0, 2, "Part");
            string[][] rows =
            {
                new[] { "CMD1", "PRJ", "P10", "-01" },
                new[] { "CMD1", "PRJ", "P11", "-02" },
                new[] { "CMD1", "PRJ", "", "-03" },   // no source part: the row is left out
                new[] { "CMD2", "PRJ", "P12", "-04" },
            };
            for (int row = 0; row < rows.Length; row++)
                for (int col = 0; col < 4; col++)
                    book.setText(row + 1, col, rows[row][col]);
            book.setNumber(1, 4, 3);
            book.setNumber(4, 4, -2);
            book.writeXLSX(this.file);
        }

        private List<SelectionElement> Read(ImportOptions options)
        {
            Write();
            var elements = new List<SelectionElement>();
            using (SpWorkBook read = SpWorkBook.GetFileExcelOrCSV(this.file, ","))
            {
                for (int row = options.XlsStart - 1; row <= read.LastRow; row++)
                {
                    var element = new SelectionElement();
                    if (element.LoadData(row, read, options))
                        elements.Add(element);
                }
            }
            return elements;
        }

        [Fact]
        public void The_loader_finds_the_cydaro_import_whose_building_stops_at_its_worker_form()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, -1));
            Assert.Equal(typeof(Import).FullName, item.TypeObject.FullName);

            // GetInstance builds nothing; after the constructor's error it searches the loaded assemblies, which fails or not
            // depending on their order (ElnoRa's types do not all load under Mono), so the constructor is called as it calls it.
            object built = null;
            Record.Exception(() => built = item.GetInstance());
            Assert.Null(built);
            var error = Assert.Throws<TargetInvocationException>(() => System.Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
        }

        [Fact]
        public void A_files_first_step_opens_the_workbook_reads_its_rows_and_stops_at_the_database_look_up()
        {
            Write();
            var xls = new Jalvavel.Interfaces.CydaRo.FileXLS.File(this.file) { ImportOpt = Options() };

            Assert.True(xls.InitExcelSheet());
            Assert.False(xls.ReadStep1());
            Assert.Equal(0, xls.NumOfPartConverted);
            xls.CloseExcelSheet();

            var other = new Jalvavel.Interfaces.CydaRo.FileXLS.File(Path.ChangeExtension(this.file, ".txt")) { ImportOpt = Options() };
            Assert.False(other.InitExcelSheet());
        }

        [Fact]
        public void A_row_with_its_four_names_gives_an_element_named_source_then_name_with_at_least_one_piece()
        {
            List<SelectionElement> elements = Read(Options());

            Assert.Equal(new[] { "P10-01", "P11-02", "P12-04" }, elements.Select(e => e.GetNewPceNam()));
            Assert.Equal(new[] { "CMD1", "CMD1", "CMD2" }, elements.Select(e => e.dataComNam));
            Assert.Equal(new[] { 3, 1, 1 }, elements.Select(e => e.dataPceQty));
            Assert.Equal(new[] { 1, 2, 4 }, elements.Select(e => e.dataRowXls));
        }

        [Fact]
        public void A_quantity_option_that_is_not_a_column_letter_is_the_quantity_and_a_name_option_that_is_not_reads_nothing()
        {
            ImportOptions fixedQuantity = Options();
            fixedQuantity.XlsPceQty = "5";
            Assert.Equal(new[] { 5, 5, 5 }, Read(fixedQuantity).Select(e => e.dataPceQty));

            ImportOptions longName = Options();
            longName.XlsComSrc = "BB";
            Assert.Empty(Read(longName));
        }
    }
}
