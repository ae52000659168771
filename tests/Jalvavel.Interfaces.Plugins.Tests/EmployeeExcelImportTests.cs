using System;
using System.IO;
using System.Reflection;
using Jalvavel.Interfaces.Data.Employee.Excel.Import;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using SmartXLS;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Xls;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 132 Jalvavel.Interfaces.Data: the employee Excel import (data import link 3). Building it stops under Mono at its
    // BackgroundImport's worker form (user32 GetActiveWindow); past it, its run reads the workstations, companies and employees
    // from the PLM database before it opens the sheets, so the tests open a sheet with the import's own reader and read its rows
    // by the options' column mapping, as the run does.
    public class EmployeeExcelImportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Data";

        [Fact]
        public void The_loader_lists_the_employee_import_as_a_data_import_and_building_it_stops_at_the_worker_form()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.DataImport, 3));
            Assert.Equal(typeof(Import).FullName, item.TypeObject.FullName);

            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
        }

        [Fact]
        public void A_two_row_sheet_is_read_by_the_default_column_mapping()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            var book = new WorkBook();
            book.setText(0, 0, " ab12 ");
            book.setText(0, 1, "Martin");
            book.setText(0, 2, "Anne");
            book.setText(0, 6, "Saw|Drill");
            book.setText(1, 0, "CD34");
            book.setText(1, 1, "Durand");
            book.writeXLSX(file);
            var options = new ImportOptions();
            MethodInfo loadWorkbook = typeof(Import).GetMethod("LoadWorkbook", BindingFlags.NonPublic | BindingFlags.Static);

            using (var read = (SpWorkBook)loadWorkbook.Invoke(null, new object[] { file }))
            {
                Assert.Equal(1, read.LastRow);
                var columns = options.ColumnSettings;
                int row = options.StartRowIndex;
                Assert.Equal("AB12", read.readText(row, columns.IdColumnInfo.ColumnIndex).Trim().ToUpper());
                Assert.Equal("Martin", read.readText(row, columns.NameColumnInfo.ColumnIndex));
                Assert.True(columns.FirstNameColumnInfo.ImportColumn);
                Assert.Equal("Anne", read.readText(row, columns.FirstNameColumnInfo.ColumnIndex));
                Assert.Equal(new[] { "Saw", "Drill" }, read.readText(row, columns.WorkstationListColumnInfo.ColumnIndex)
                    .Split(new[] { options.WorkstationSeparator }, StringSplitOptions.RemoveEmptyEntries));
                Assert.Equal("CD34", read.readText(row + 1, columns.IdColumnInfo.ColumnIndex));
                Assert.Equal("Durand", read.readText(row + 1, columns.NameColumnInfo.ColumnIndex));
            }
            File.Delete(file);

            // only .xls and .xlsx are read
            Assert.Null(loadWorkbook.Invoke(null, new object[] { Path.ChangeExtension(file, ".csv") }));
        }

        [Fact]
        public void The_options_come_back_through_the_loaders_xml_with_their_column_mapping()
        {
            var options = new ImportOptions { StartRowIndex = 1, WorkstationSeparator = ";", CompareData = false };
            options.ColumnSettings.NameColumnInfo.ColumnIndex = 4;
            options.ColumnSettings.DateOutColumnInfo.ImportColumn = false;

            var back = (ImportOptions)LinkDllLoader.Deserialize(LinkDllLoader.Serialize(options), typeof(ImportOptions));

            Assert.Equal(1, back.StartRowIndex);
            Assert.Equal(";", back.WorkstationSeparator);
            Assert.False(back.CompareData);
            Assert.Equal(4, back.ColumnSettings.NameColumnInfo.ColumnIndex);
            Assert.Equal(0, back.ColumnSettings.IdColumnInfo.ColumnIndex);
            Assert.False(back.ColumnSettings.DateOutColumnInfo.ImportColumn);
            Assert.True(back.ColumnSettings.DateInColumnInfo.ImportColumn);
        }
    }
}
