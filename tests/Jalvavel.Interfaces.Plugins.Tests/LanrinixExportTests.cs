using System;
using System.IO;
using System.Linq;
using Jalvavel.Interfaces.Lanrinix.Base;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using NormeLin;
using SmartXLS;
using ValvoNia.Base.Enums;
using Xunit;
using FeedbackExport = Jalvavel.Interfaces.Lanrinix.FeedbackExport;
using Helper = Jalvavel.Interfaces.Lanrinix.Base.Helper;
using StockExport = Jalvavel.Interfaces.Lanrinix.StockExport;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Building either export stops at its constructor's first line, the licence manager (VelviLor.Manager, over the
    // missing native Sentinel library). Past it, the feedback export's job reads its rows with a query whose text did
    // not come with the commit (030 close.Feedbackfbkcsl.LANRINIX_EXPORT_93), and the stock export looks its data link
    // up in the parameter table (database). The feedback options screen and the job's split of the period into weeks stop
    // at the program's culture (Variables.Culture: the language list is a hidden string). The feedback workbook is written
    // here from rows made for the test.
    public class LanrinixExportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Lanrinix";

        [Fact]
        public void The_loader_lists_the_feedback_export_and_the_stock_export_under_its_link_id()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.Equal(typeof(FeedbackExport.Export).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, -1)).TypeObject.FullName);
            Assert.Equal(typeof(StockExport.Export).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, 1)).TypeObject.FullName);
        }

        [Fact]
        public void The_feedback_rows_are_written_to_the_workbook_one_line_a_row_under_the_header()
        {
            var table = new SP_DataTable();
            foreach (string column in new[] { "EMP", "CHANTIER", "POSTE", "DATE", "HOURS" })
                table.Columns.Add(column, typeof(string));
            table.Rows.Add("12", " ABCDEFGHIJ ", "P01", "06/05/2024", "8");
            string path = Path.Combine(Path.GetTempPath(), "lanrinix-" + Guid.NewGuid().ToString("N") + ".xlsx");
            try
            {
                using (var export = new LanrinixDataExport(table))
                    LanrinixDataExport.toWorkBook(export).writeXLSX(path);

                var back = new WorkBook();
                back.readXLSX(path);
                Assert.Equal("MATRICULE INTERNE", back.getText(0, 0));
                Assert.Equal(new[] { "I", "ABCDEFG", "P01", "", "06/05/2024", "8", "B" }, Enumerable.Range(0, 7).Select(c => back.getText(1, c)));
                Assert.Equal("", back.getText(2, 0));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void The_export_button_takes_the_monday_to_sunday_week_before_the_picked_date_sunday_included()
        {
            Assert.Equal((new DateTime(2024, 5, 6), new DateTime(2024, 5, 12)), Helper.GetPreviousWeekInterval(new DateTime(2024, 5, 15)));
            Assert.Equal((new DateTime(2024, 5, 6), new DateTime(2024, 5, 12)), Helper.GetPreviousWeekInterval(new DateTime(2024, 5, 19)));
        }

        [Fact]
        public void The_exported_positions_are_kept_through_the_loaders_xml()
        {
            var feedback = new FeedbackExport.ExportOptions { LatestSuccessfulExportDate = new DateTime(2024, 5, 12) };
            var stock = new StockExport.ExportOptions { LatestSuccessfulExportLastId = 42, LatestSuccessfulExportEndDate = new DateTime(2024, 5, 13) };

            var feedbackBack = (FeedbackExport.ExportOptions)LinkDllLoader.Deserialize(LinkDllLoader.Serialize(feedback), typeof(FeedbackExport.ExportOptions));
            var stockBack = (StockExport.ExportOptions)LinkDllLoader.Deserialize(LinkDllLoader.Serialize(stock), typeof(StockExport.ExportOptions));

            Assert.Equal(new DateTime(2024, 5, 12), feedbackBack.LatestSuccessfulExportDate);
            Assert.Equal(42, stockBack.LatestSuccessfulExportLastId);
            Assert.Equal(new DateTime(2024, 5, 13), stockBack.LatestSuccessfulExportEndDate);
        }
    }
}
