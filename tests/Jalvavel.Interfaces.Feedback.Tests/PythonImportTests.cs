using System;
using System.IO;
using Jalvavel.Interfaces.Feedback.Python.File;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using PythonImport = Jalvavel.Interfaces.Feedback.Python.Import.Import;

namespace Jalvavel.Interfaces.Feedback.Tests
{
    // Building the Python import stops at the licence manager (its constructor reads VelviLor.Manager). Its run reads the
    // machine's .ncif files into parts (PythonRaw, PythonFile), then writes them through 030's Feedbacks data set, whose
    // column names are hidden strings, and the PLM database: the tests run the file reading.
    public class PythonImportTests
    {
        [Fact]
        public void The_loader_lists_the_import_under_its_link_id()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Feedback.dll"));

            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataImport, (int)LinkType.FeedbackDataImport));
            Assert.Equal(typeof(PythonImport).FullName, item.TypeObject.FullName);
        }

        private static string Row(string time, string type, string path = "", string file = "")
        {
            string[] fields = new string[17];
            for (int i = 0; i < fields.Length; i++) fields[i] = "";
            fields[0] = time;
            fields[1] = type;
            fields[8] = path;
            fields[9] = file;
            return string.Join(",", fields);
        }

        [Fact]
        public void A_part_runs_from_its_start_to_its_end_and_an_unfinished_one_is_kept_for_the_next_run()
        {
            string folder = Path.Combine(Path.GetTempPath(), "python_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "240112.ncif");
            char sep = Path.DirectorySeparatorChar;
            File.WriteAllLines(path, new[]
            {
                Row("12/01/2024 08:00:00", "Start"),
                Row("12/01/2024 08:00:05", "StartMove", "JobFiles" + sep + "PRJ1" + sep + "DWG1", "P1.nc1"),
                Row("", "DoMove"),
                Row("12/01/2024 08:00:30", "End"),
                Row("12/01/2024 09:00:00", "Start"),
            });
            try
            {
                PythonFile file = PythonFile.Read("CNC1", path, null);

                PythonPart part = Assert.Single(file);
                Assert.Equal("PRJ1", part.ProjectName);
                Assert.Equal("DWG1", part.DrawingName);
                Assert.Equal("P1", part.PartName);
                Assert.Equal(1, part.MoveCount);
                Assert.Equal(new DateTime(2024, 1, 12, 8, 0, 0), part.Start);
                Assert.Equal(new DateTime(2024, 1, 12, 8, 0, 30), part.End);
                // The undated row goes on one second after the row before it.
                Assert.Equal(new DateTime(2024, 1, 12, 8, 0, 6), file.PythonRaws[2].TimeStamp);
                Assert.Equal(4, file.PartNotFinished.StartRawIndex);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void An_afternoon_time_is_read_as_written()
        {
            Assert.Equal(new DateTime(2024, 1, 12, 14, 5, 0), PythonRaw.GetDateFromData("12/01/2024 14:05:00"));
        }

        [Fact]
        public void Rows_at_or_before_the_last_import_are_skipped_and_older_files_are_left_out()
        {
            string folder = Path.Combine(Path.GetTempPath(), "python_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string older = Path.Combine(folder, "240111.ncif");
            string current = Path.Combine(folder, "240112.ncif");
            File.WriteAllLines(older, new[] { Row("11/01/2024 08:00:00", "Start") });
            File.WriteAllLines(current, new[] { Row("12/01/2024 08:00:00", "Start"), Row("12/01/2024 08:00:30", "End") });
            try
            {
                PythonRaw[] raws = PythonRaw.GetRawForFiles("CNC1", new[] { older, current }, new DateTime(2024, 1, 12, 8, 0, 0));

                PythonRaw raw = Assert.Single(raws);
                Assert.Equal("End", raw[1]);
                Assert.Equal(1, raw.RowFileIndex);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
