using System.IO;
using System.Reflection;
using Jalvavel.Interfaces.BundleStock.Excel.Import;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using SmartXLS;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Xls;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 132 Jalvavel.Interfaces.Data: the bundle stock (MULCH) Excel import (the customer and CAM 3D imports: DataCompareImportsTests);
    // it carries the link id 0 (its LinkObjectInfo names none). Building it stops under Mono at its BackgroundImport's
    // worker form (user32 GetActiveWindow); past it, its run reads the profiles, storages and bundles from the PLM
    // database before it opens the workbook, so the tests read a small workbook as the run does, by the options' mapping.
    public class BundleStockExcelImportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Data";

        [Fact]
        public void The_loader_lists_the_bundle_stock_import_as_a_data_import_and_building_it_stops_at_the_worker_form()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.DataImport, 0));
            Assert.Equal(typeof(Import).FullName, item.TypeObject.FullName);

            // GetInstance fails; after the constructor's error it searches the loaded assemblies, and which error comes out
            // depends on their order (ElnoRa's types do not all load under Mono), so the constructor is called as it calls it.
            Assert.NotNull(Record.Exception(() => item.GetInstance()));
            var error = Assert.Throws<TargetInvocationException>(() => System.Activator.CreateInstance(item.TypeObject));
            Assert.IsType<System.EntryPointNotFoundException>(error.InnerException);
        }

        [Fact]
        public void A_small_workbook_is_read_by_the_default_column_mapping_from_the_second_row()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            var book = new WorkBook();
            book.setText(0, 1, "Profile");
            book.setText(1, 1, "HEA200");
            book.setText(1, 2, "S1");
            book.setNumber(1, 3, 6000);
            book.setNumber(1, 4, 3);
            book.writeXLSX(file);
            var options = new ImportOptions { Unit = Unite.Metrique };

            using (SpWorkBook read = SpWorkBook.GetFileExcelOrCSV(file, options.CSVSeparator))
            {
                int row = options.StartRowIndex;
                Assert.Equal(read.LastRow, row);
                Assert.Equal("HEA200", read.readText(row, options.ColumnSettings.ProfileNameColumnInfo.ColumnIndex));
                Assert.Equal("S1", read.readText(row, options.ColumnSettings.StorageNameColumnInfo.ColumnIndex));
                Assert.Equal("3", read.readText(row, options.ColumnSettings.QuantityColumnInfo.ColumnIndex).Trim());
                Assert.Equal(6000d, ConversionFunctions.GetValueImperialOrMetrique(options.Unit, read.readText(row, options.ColumnSettings.LengthColumnInfo.ColumnIndex).Trim(), 0d));
                Assert.False(options.ColumnSettings.IncrementColumnInfo.ImportColumn);
            }
            File.Delete(file);
        }

        [Fact]
        public void The_options_come_back_through_the_loaders_xml_with_their_column_mapping()
        {
            var options = new ImportOptions { StartRowIndex = 2, CSVSeparator = ",", Format = InterfaceFileFormat.Excel, Unit = Unite.Imperial };
            options.ColumnSettings.ProfileNameColumnInfo.ColumnIndex = 7;
            options.ColumnSettings.IncrementColumnInfo.ImportColumn = true;

            var back = (ImportOptions)LinkDllLoader.Deserialize(LinkDllLoader.Serialize(options), typeof(ImportOptions));

            Assert.Equal(2, back.StartRowIndex);
            Assert.Equal(",", back.CSVSeparator);
            Assert.Equal(InterfaceFileFormat.Excel, back.Format);
            Assert.Equal(Unite.Imperial, back.Unit);
            Assert.Equal(7, back.ColumnSettings.ProfileNameColumnInfo.ColumnIndex);
            Assert.Equal(2, back.ColumnSettings.StorageNameColumnInfo.ColumnIndex);
            Assert.True(back.ColumnSettings.IncrementColumnInfo.ImportColumn);
            Assert.False(back.CanDeleteImportedFiles);
        }

        [Fact]
        public void The_options_screen_opens_on_the_options_and_its_separator_box_is_enabled_only_for_csv()
        {
            var options = new ImportOptions { Format = InterfaceFileFormat.Excel, CSVSeparator = "|", StartRowIndex = 3 };
            using (var manager = new FormImportOptionsManager(options, false))
            {
                manager.Load();
                manager.Form.Show();
                Assert.Equal("|", manager.Form.tbCSVSeparator.Text);
                Assert.False(manager.Form.tbCSVSeparator.Enabled);

                manager.Form.cbFormat.SelectedItem = InterfaceFileFormat.CSV;
                manager.Form.Close();

                Assert.Equal(InterfaceFileFormat.CSV, options.Format);
                Assert.True(manager.Form.tbCSVSeparator.Enabled);
                Assert.Equal(3, options.StartRowIndex);
            }
        }
    }
}
