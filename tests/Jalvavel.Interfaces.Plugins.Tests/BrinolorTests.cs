using System;
using System.Data;
using System.IO;
using Jalvavel.Interfaces.Brinolor.FeedbackImport;
using Jalvavel.Interfaces.Brinolor.FeedbackImport.File;
using Jalvavel.Interfaces.Brinolor.JobExport;
using Jalvavel.Processes.Api.Link;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using ValvoNia.Base.Enums;
using Xunit;
using ExportFile = Jalvavel.Interfaces.Brinolor.JobExport.File.File;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Building the feedback import or the job export stops at the licence manager (VelviLor.Manager, over the missing
    // native Sentinel library); past it, the import reads the workstations and the open processing steps from the
    // database and the export reads the job's drawings from it. These tests run the feedback file reader, the booking
    // of a quantity on a processing step and the SPOT.txt lines the export appends.
    public class BrinolorTests : IDisposable
    {
        private const string Plugin = "Jalvavel.Interfaces.Brinolor";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "brinolor-" + Guid.NewGuid().ToString("N"));

        public BrinolorTests()
        {
            Directory.CreateDirectory(this.dir);
        }

        public void Dispose()
        {
            Directory.Delete(this.dir, true);
        }

        [Fact]
        public void The_loader_lists_the_feedback_import_and_the_job_export()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.Equal(typeof(Import).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataImport, -1)).TypeObject.FullName);
            Assert.Equal(typeof(JobExport).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobExport, -1)).TypeObject.FullName);
        }

        [Fact]
        public void A_feedback_file_gives_its_lines_with_the_workstation_code_and_drops_a_line_with_a_bad_date()
        {
            string path = Path.Combine(this.dir, "feedback.txt");
            File.WriteAllLines(path, new[] { "1234567845;20240115;PRJ01;WSNAMEX;3;ABC;4;90", "1234567845;2024-01-15;PRJ01;WSNAMEX;3;ABC;4;90" });

            FeedbackLine line = Assert.Single(FeedbackFile.Read(path));

            Assert.Equal(12345678, line.MefNum);
            Assert.Equal(new DateTime(2024, 1, 15), line.Date);
            Assert.Equal("PRJ01", line.ProjectName);
            Assert.Equal("WSNAME", line.WorkstationName);
            Assert.Equal("3", line.SectionName);
            Assert.Equal("42", line.WorkstationCode);      // process 45 less group 3
            Assert.Equal("AB", line.WorkstationDescription);
            Assert.Equal(4, line.PartQuantity);
            Assert.Equal(TimeSpan.FromMinutes(22.5), line.TimeSpanForOnePart);
        }

        [Fact]
        public void A_blank_line_in_a_feedback_file_is_dropped_and_the_other_lines_are_read()
        {
            string path = Path.Combine(this.dir, "feedback.txt");
            File.WriteAllLines(path, new[] { "1234567845;20240115;PRJ01;WSNAMEX;3;ABC;4;90", "" });

            Assert.Equal(12345678, Assert.Single(FeedbackFile.Read(path)).MefNum);
        }

        [Fact]
        public void A_process_less_its_group_of_one_digit_gives_that_digit_as_the_workstation_code()
        {
            string path = Path.Combine(this.dir, "feedback.txt");
            File.WriteAllLines(path, new[] { "1234567801;20240115;PRJ01;WSNAMEX;0;ABC;4;90" });

            Assert.Equal("1", Assert.Single(FeedbackFile.Read(path)).WorkstationCode);
        }

        [Fact]
        public void A_processing_step_takes_what_it_still_lacks_and_hands_back_the_rest()
        {
            var table = new DataTable();
            table.Columns.Add("REMAINING_QTY", typeof(int));
            table.Columns.Add("INPUT_QTY", typeof(int));
            table.Rows.Add(10, 4);
            var step = new View_Feedback_Man_Row(table.Rows[0]);

            Assert.Equal(3, step.TryFeedbackQuantity(9));
            Assert.Equal(10, Convert.ToInt32(step.INPUT_QTY));
            Assert.Equal(5, step.TryFeedbackQuantity(5));
        }

        [Fact]
        public void The_job_export_appends_one_line_a_drawing_to_spot_txt()
        {
            var file = new ExportFile();
            var line = file.GetNewLine();
            line.MefNum = 12345678;
            line.ProjectName = "ABCDEFG";
            line.SectionName = "3";
            line.WorkstationCode = "10";
            line.WorkstationName = "WSNAME";
            line.WorkstationDescription = "Saw";
            file.Add(line);

            Assert.True(file.Write(this.dir, new DateTime(2024, 3, 5)));
            Assert.True(file.Write(this.dir, new DateTime(2024, 3, 5)));

            string expected = "12345678;13;20240305;ABCDE;WSNAME;3;Saw";
            Assert.Equal(new[] { expected, expected }, File.ReadAllLines(Path.Combine(this.dir, ExportFile.FileName)));
        }
    }
}
