using System;
using System.IO;
using System.Reflection;
using Jalvavel.Interfaces.Feedback.Fabtrol;
using Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI;
using Jalvavel.Interfaces.Job.Fabtrol;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Fabtrol (113): the loader finds the feedback export to FabTrol, whose building stops at the licence
    // manager; past it, its run reads the rows to send from the database and sends them through the FabTrol API (COM objects of
    // the installed FabTrol, or the API's own fake when the FabTrol folder holds FAKE.txt). These tests run that API over the
    // fake, and the reader of the nesting solution file the job import opens.
    public class FabtrolTests : IDisposable
    {
        private const string Plugin = "Jalvavel.Interfaces.Fabtrol";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "fabtrol-" + Guid.NewGuid().ToString("N"));

        public FabtrolTests()
        {
            Directory.CreateDirectory(this.dir);
        }

        public void Dispose()
        {
            Directory.Delete(this.dir, true);
        }

        [Fact]
        public void The_loader_finds_the_feedback_export_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, 0));
            Assert.Equal(typeof(Export).FullName, item.TypeObject.FullName);

            // Building it (as GetInstance first does) stops at the licence manager (VelviLor.Manager, over the missing native
            // Sentinel library); GetInstance then searches the loaded assemblies for a copy of the type, where ElnoRa's WPF
            // types do not load under Mono.
            var error = Assert.IsType<TargetInvocationException>(Record.Exception(() => Activator.CreateInstance(item.TypeObject)));
            Assert.IsType<TypeInitializationException>(error.InnerException);
        }

        [Fact]
        public void A_fake_FabTrol_completes_one_part_instance_a_piece_up_to_the_instances_the_part_has()
        {
            File.WriteAllText(Path.Combine(this.dir, "FAKE.txt"), "");
            using (var fabTrol = new FabTrolInstance(this.dir))
            {
                fabTrol.Login("user", "password");
                Assert.True(fabTrol.LoggedIn);

                // The fake's part 1 has three instances.
                Assert.Equal(2, fabTrol.Worker.ProdTrackCompletePart(1, 1, 1, 2));
                Assert.Equal(3, fabTrol.Worker.ProdTrackCompletePart(1, 1, 1, 5));
                Assert.Equal(0, fabTrol.Worker.ProdTrackCompletePart(1, 1, 1, 0));
                Assert.Equal(3, fabTrol.Worker.GetPartsForAssembly(1).Rows.Count);
            }
        }

        [Fact]
        public void A_fake_FabTrol_gives_the_parts_of_a_project_and_the_main_part_of_an_assembly()
        {
            File.WriteAllText(Path.Combine(this.dir, "FAKE.txt"), "");
            using (var fabTrol = new FabTrolInstance(this.dir))
            {
                fabTrol.Login("user", "password");

                // The fake's project 1 holds assembly 1, whose parts are 1 to 3 and whose main part is 1.
                Assert.Equal(3, fabTrol.Worker.GetPartsForProject(1).Rows.Count);
                var mainPart = fabTrol.Worker.GetMainPartForAssembly(1);
                Assert.Equal(1, mainPart.Rows.Count);
                Assert.Equal("1", mainPart.Rows[0]["partId"].ToString());
            }
        }

        [Fact]
        public void FabTrol_is_opened_once_and_logged_in_once_at_a_time()
        {
            File.WriteAllText(Path.Combine(this.dir, "FAKE.txt"), "");
            using (var fabTrol = new FabTrolInstance(this.dir))
            {
                Assert.Throws<InvalidOperationException>(() => new FabTrolInstance(this.dir));

                fabTrol.Login("user", "password");
                Assert.Equal(-1000, Assert.Throws<FabTrolLoginException>(() => fabTrol.Login("user", "password")).ErrorCode);
                fabTrol.Logout();
                Assert.Equal(-2000, Assert.Throws<FabTrolLoginException>(() => fabTrol.Logout()).ErrorCode);
            }
            using (new FabTrolInstance(this.dir))
            {
            }
        }

        [Fact]
        public void A_folder_without_FabTrol_is_refused()
        {
            Assert.Throws<FileNotFoundException>(() => new FabTrolInstance(this.dir));
        }

        [Fact]
        public void The_workstation_binding_gives_the_first_FabTrol_work_area_and_the_first_bound_worker()
        {
            var options = new ExportOptions();
            options.WorkstationBindingList.Add(new WorkstationBinding { WorkstationId = 7, FabtrolWrokstationId = 70 });
            options.WorkstationBindingList.Add(new WorkstationBinding { WorkstationId = 7, FabtrolWrokstationId = 71, FabtrolEmployeesId = 5 });

            Assert.Equal(70, options.GetFabtrolWorkstation(7));
            Assert.Equal(5, options.GetFabtrolEmployee(7, 1));
            Assert.Equal(-1, options.GetFabtrolWorkstation(8));
            Assert.Equal(1, options.GetFabtrolEmployee(8, 1));
        }

        [Fact]
        public void A_nesting_solution_file_gives_one_piece_a_bar_member()
        {
            string path = Path.Combine(this.dir, "nest.xml");
            File.WriteAllText(path,
                "<Solution><ProjectNumber>P-12</ProjectNumber><ProjectName>Hall</ProjectName><NestingName>N1</NestingName><NestingID>4</NestingID>" +
                "<Material><MaterialType>HEA</MaterialType><MaterialSizeI>W4X13</MaterialSizeI><MaterialSizeM>100</MaterialSizeM><MaterialGrade>S355</MaterialGrade>" +
                "<Bar><Number>1</Number><BarID>9</BarID><NestBar>B1</NestBar><Quantity>2</Quantity><BarLength><MetricLength UOM=\"MM\">6000</MetricLength></BarLength>" +
                "<HeatCert>H7</HeatCert><PoNumber>PO3</PoNumber>" +
                "<Member><PartMark>p1</PartMark><Quantity>3</Quantity><Drawing>D1</Drawing><Assembly>A1</Assembly><Notes>n</Notes></Member>" +
                "<Member><PartMark>p2</PartMark><Quantity>1</Quantity><Drawing>D1</Drawing><Assembly>A2</Assembly></Member>" +
                "</Bar></Material></Solution>");

            var file = new FabtrolFile(path, new ImportOptions { Format = FabtrolJobImportFileFormat.XML });

            Assert.Equal(string.Empty, file.Read());
            Assert.Equal(2, file.PieceCollection.Count);
            EntityPiece piece = file.PieceCollection[0];
            Assert.Equal("p1", piece.Piece);
            Assert.Equal("3", piece.Quan);
            Assert.Equal("A1", piece.Assemblage);
            Assert.Equal("6000", piece.Barlen);
            Assert.Equal("S355", piece.Gradename);
            Assert.Equal("P-12", piece.Affaire);
            Assert.Equal("9", piece.Barunique);
            Assert.Equal("4", piece.Nestid);
            Assert.Equal("HEA", piece.Profile_type);
        }

        [Fact]
        public void A_job_file_of_the_Excel_format_is_read_only_from_an_Excel_extension()
        {
            // (An .xlsx file's rows are read through the program's culture, Variables.Culture, which reads the hidden strings.)
            string path = Path.Combine(this.dir, "job.txt");
            File.WriteAllText(path, "p1;20");

            var file = new FabtrolFile(path, new ImportOptions { Format = FabtrolJobImportFileFormat.Excel });

            Assert.Equal("File is not Excel Format", file.Read());
            Assert.Empty(file.PieceCollection);
        }
    }
}
