using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jalvavel.Interfaces.Pronest.Feedback;
using Jalvavel.Interfaces.Pronest.Feedback.File;
using Jalvavel.Interfaces.Pronest.JobImport.File;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Pronest: the loader finds its feedback import, whose building stops at the licence manager; these
    // tests run the reader of the feedback file it opens. The job import (JobImport) is out of the build (116's
    // PartImportHelper is out): what runs of it is the reader of the semicolon nestings report it opens.
    public class PronestTests : IDisposable
    {
        private const string Plugin = "Jalvavel.Interfaces.Pronest";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pronest-" + Guid.NewGuid().ToString("N"));

        public PronestTests()
        {
            Directory.CreateDirectory(this.dir);
        }

        public void Dispose()
        {
            Directory.Delete(this.dir, true);
        }

        [Fact]
        public void The_loader_finds_the_feedback_import_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataImport, -1));
            Assert.Equal(typeof(Import).FullName, item.TypeObject.FullName);

            // Its constructor asks the licence manager (VelviLor.Manager, over the missing native Sentinel library) for
            // its feature before anything else; past it, a run's worker takes the program's culture (Variables.Culture, read
            // through the hidden strings) and then reads the bar named by the feedback file from the database.
            // GetInstance fails; after the constructor's error it searches the loaded assemblies, and which error comes out
            // depends on their order (ElnoRa's types do not all load under Mono), so the constructor is called as it calls it.
            Assert.NotNull(Record.Exception(() => item.GetInstance()));
            var error = Assert.Throws<TargetInvocationException>(() => System.Activator.CreateInstance(item.TypeObject));
            Assert.IsType<TypeInitializationException>(error.InnerException);
        }

        [Fact]
        public void The_feedback_options_screen_shows_the_options_and_writes_an_edit_back()
        {
            var options = new ImportOptions { FileName = "Nest.txt", WorkstationName = "PLASMA" };
            using (var manager = new FormImportOptionsManager(options, false))
            {
                manager.Load();
                manager.Form.Show();
                Control fileName = manager.Form.Controls.Find("tbFileName", true).Single();
                Assert.Equal("Nest.txt", fileName.Text);
                Assert.Equal("PLASMA", manager.Form.Controls.Find("tbWorkstation", true).Single().Text);

                fileName.Text = "LastPart.sdi";
                manager.Form.Close();
            }
            Assert.Equal("LastPart.sdi", options.FileName);
        }

        [Fact]
        public void The_feedback_file_names_the_last_nest_program_of_its_quoted_line()
        {
            string path = Path.Combine(this.dir, "LastPart.txt");
            File.WriteAllLines(path, new[] { "\"" + Path.Combine("nests", "B-0042.pnc") + "\"", "ignored" });

            FeedbackFile file = FeedbackFile.Build(path);

            Assert.Equal("B-0042.pnc", file.FileName);
            Assert.Equal(new FileInfo(path).LastWriteTime, file.TimeStamp);
        }

        [Theory]
        [InlineData("// \"B-0042.pnc\"")]
        [InlineData("nests/B-0042.pnc")]
        public void A_header_or_unquoted_line_gives_no_feedback_file(string line)
        {
            string path = Path.Combine(this.dir, "LastPart.txt");
            File.WriteAllLines(path, new[] { line });

            Assert.Null(FeedbackFile.Build(path));
        }

        [Fact]
        public void A_nestings_report_gives_its_nests_header_cells_and_part_counts_and_its_name_the_project_and_drawing()
        {
            var rows = Enumerable.Range(0, 24).Select(i => new string[19]).ToArray();
            rows[0][0] = "#1";
            rows[5][4] = "Plasma1";
            rows[5][18] = "N-001";
            rows[6][4] = "N001.pnc";
            rows[7][4] = "Steel 0.25 HR";
            rows[9][4] = "48 in. x 96 in.";
            string[] header = { "SequenceNumber", "SubNumber", "Part", "Size", "Weight" };
            header.CopyTo(rows[13], 0);
            new[] { "1", "1", "a1", "10 in. x 20 in.", "12.5 lb" }.CopyTo(rows[17], 0);
            new[] { "2", "1", "A1", "10 in. x 20 in.", "12.5 lb" }.CopyTo(rows[19], 0);
            new[] { "3", "1", "B2", "5 in. x 5 in.", "2 lb" }.CopyTo(rows[21], 0);
            string path = Path.Combine(this.dir, "1234D01P02P77.mnf");
            File.WriteAllLines(path, new[] { "ProNest report" }.Concat(rows.Select(r => string.Join(";", r))));

            NestingsFile file = NestingsFile.Read(path);

            Assert.Equal("1234", file.ProjectNumber);
            Assert.Equal("D01", file.Drawing);
            Nesting nesting = Assert.Single(file);
            Assert.Equal("Plasma1", nesting.Machine);
            Assert.Equal("N-001", nesting.Nest);
            Assert.Equal("N001.pnc", nesting.OutputFileName);
            Assert.Equal(48, nesting.GetStockWidth().Value);
            Assert.Equal(96, nesting.GetStockLength().Value);
            Assert.Equal(UOM.IN, nesting.GetStockLength().UOM);
            Assert.Equal(0.25, nesting.GetStockThickness().Value);
            Assert.Equal(2, file.GetParts()["A1"]);
            Assert.Equal(1, file.GetParts()["B2"]);
            Assert.Equal(12.5, file.GetNestingPart("a1").GetWeight().Value);
        }
    }
}
