using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Jalvavel.Interfaces.Evvetia.Base;
using Jalvavel.Interfaces.Evvetia.FeedbackExport;
using Jalvavel.Interfaces.Evvetia.ProjectImport;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Solrozo.Base.Model;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Building the job import or the feedback export stops at the licence manager (VelviLor.Manager, over the missing
    // native Sentinel library); past it, the import looks its parts up in the database and the export reads the bar
    // feedback rows from it. These tests run the jobs file reader the import opens each file with, and the bar share
    // and the line the export writes per project, and open the import's options screen as its options dialog does.
    public class EvvetiaTests : IDisposable
    {
        private const string Plugin = "Jalvavel.Interfaces.Evvetia";
        private readonly string file = Path.Combine(Path.GetTempPath(), "evvetia-" + Guid.NewGuid().ToString("N") + ".job");

        public void Dispose()
        {
            File.Delete(this.file);
        }

        [Fact]
        public void The_loader_lists_the_job_import_and_the_feedback_export()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.Equal(typeof(JobImport).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, -1)).TypeObject.FullName);
            Assert.Equal(typeof(Export).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, -1)).TypeObject.FullName);
        }

        [Fact]
        public void The_import_options_screen_opens_on_the_unit_of_the_options()
        {
            // The screen's designer starts the picker on the imperial unit; the binding then shows the options' own.
            var options = new ImportOptions { Unit = Unite.Metrique };
            using (var manager = new FormImportOptionsManager(options, false))
            {
                manager.Load();
                Assert.Equal(Unite.Metrique, manager.Form.upImportUnit.SP_Unite);
            }
        }

        [Fact]
        public void A_jobs_file_gives_one_line_per_named_job_with_the_part_out_of_its_brackets()
        {
            File.WriteAllLines(this.file, new[] { "J1;[P100];PRJ1;S355;3.9;20240115093000", ";P2;PRJ2;S235;1;20240115093000", "" });

            using (var jobs = new EvvetiaJobFile())
            {
                jobs.ReadFrom(this.file);

                EvvetiaJobLine line = Assert.Single(jobs.Lines);
                Assert.Equal("J1", line.JobName);
                Assert.Equal("P100", line.PartName);
                Assert.Equal("PRJ1", line.ProjectName);
                Assert.Equal("S355", line.MaterialName);
                Assert.Equal(3, line.Quantity);
                Assert.Equal(new DateTime(2024, 1, 15, 9, 30, 0), line.Date);
            }
        }

        [Fact]
        public void A_bar_row_shares_its_plate_less_offcuts_and_the_project_line_is_written_in_hours()
        {
            var table = new DataTable();
            foreach (string column in new[] { "NST_LEN", "NST_WDT", "PCE_NST", "PCE_QTY", "PCE_SUR" })
                table.Columns.Add(column, typeof(double));
            table.Rows.Add(3000, 1500, 3, 2, 0.25);

            var row = new FeedbackFbkCsl_RowEx(new FeedbackFbkCsl_Row(table.Rows[0]))
            {
                PlateOffcuts = new List<DprOffcutInfo> { new DprOffcutInfo { Surface = 500000 } }
            };

            Assert.Equal(6, row.PartNestedQty);
            Assert.Equal(1.5, row.GetPartsSurface(), 6);
            Assert.Equal(4.0, row.GetPlateUsedSurface(), 6);

            var info = new FeedbackExportInfo { ProjectName = " PRJ1 ", Duration = 5400, Surface = 4, Quantity = 6, State = FeedbackState.Produced };
            Assert.Equal("PRJ1;1.500;4.0000000;6;1", info.ToString());
        }
    }
}
