using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Jalvavel.Interfaces.Welnovel.FileXLS;
using Jalvavel.Interfaces.Welnovel.Import;
using Jalvavel.Processes.Api.Link;
using SmartXLS;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Xls;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 089 Jalvavel.Interfaces.Welnovel: building the batch import stops under Mono at its BackgroundImport's worker form
    // (user32 GetActiveWindow); past it, its run opens each workbook, reads a selection element a row and then looks the
    // parts up in the PLM database (and saves a selection, whose factory's body is not in the commit), so the tests read
    // a small workbook as the run does, by the options' column letters. The options screen stops at its integer input
    // (038's SpIntegerInput reads hidden strings when its lock box is set).
    public class WelnovelImportTests : IDisposable
    {
        private const string Plugin = "Jalvavel.Interfaces.Welnovel";
        private readonly string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");

        public void Dispose()
        {
            File.Delete(this.file);
        }

        [Fact]
        public void The_loader_finds_the_welnovel_import_whose_building_stops_at_its_worker_form()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, -1));
            Assert.Equal(typeof(Import).FullName, item.TypeObject.FullName);

            // GetInstance fails; after the constructor's error it searches the loaded assemblies, and which error comes out
            // depends on their order (ElnoRa's types do not all load under Mono), so the constructor is called as it calls it.
            Assert.NotNull(Record.Exception(() => item.GetInstance()));
            var error = Assert.Throws<TargetInvocationException>(() => System.Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
        }

        private List<SelectionElement> Read(ImportOptions options)
        {
            var book = new WorkBook();
            book.setSheetName(0, "Order 12");
            book.setText(0, 0, "Assembly");
            book.setText(0, 1, "Part");
            book.setText(1, 0, "A1");
            book.setText(1, 1, "P100");
            book.setNumber(1, 4, 3);
            book.setText(2, 0, "A1");
            book.setText(2, 1, "P101");
            book.setText(3, 0, "A2");        // no part name: the row is left out
            book.setText(4, 0, "A2");
            book.setText(4, 1, "P102");
            book.setNumber(4, 4, -2);
            book.writeXLSX(this.file);

            var elements = new List<SelectionElement>();
            using (SpWorkBook read = SpWorkBook.GetFileExcelOrCSV(this.file, ","))
            {
                Assert.Equal("Order 12", read.getSheetName(0));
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
        public void A_small_workbook_gives_an_element_a_row_with_a_part_name_and_at_least_one_piece()
        {
            List<SelectionElement> elements = Read(new ImportOptions());

            Assert.Equal(new[] { "P100", "P101", "P102" }, elements.Select(e => e.dataPceNam));
            Assert.Equal(new[] { "A1", "A1", "A2" }, elements.Select(e => e.dataAssNam));
            Assert.Equal(new[] { 3, 1, 1 }, elements.Select(e => e.dataPceQty));
            Assert.Equal(new[] { 1, 2, 4 }, elements.Select(e => e.dataRowXls));
        }

        [Fact]
        public void A_quantity_option_that_is_not_a_column_letter_is_the_quantity_and_a_longer_column_name_reads_nothing()
        {
            Assert.Equal(new[] { 5, 5, 5 }, Read(new ImportOptions { XlsPceQty = "5" }).Select(e => e.dataPceQty));
            Assert.Empty(Read(new ImportOptions { XlsAssNam = "AA" }));
        }

        [Fact]
        public void The_options_come_back_through_the_loaders_xml_with_their_column_letters()
        {
            var options = new ImportOptions { XlsStart = 3, XlsAssNam = "C", XlsPceNam = "D", XlsPceQty = "7" };

            var back = (ImportOptions)LinkDllLoader.Deserialize(LinkDllLoader.Serialize(options), typeof(ImportOptions));

            Assert.Equal(3, back.XlsStart);
            Assert.Equal(new[] { "C", "D", "7" }, new[] { back.XlsAssNam, back.XlsPceNam, back.XlsPceQty });
            Assert.False(back.CanDeleteImportedFiles);
        }
    }
}
