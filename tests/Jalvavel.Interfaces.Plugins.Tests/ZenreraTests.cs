using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.Interfaces.Zenrera.FabjobExport;
using Jalvavel.Interfaces.Zenrera.ImportStock;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Zenrera.ImportStock (179): building the stock import stops at its constructor's licence manager
    // (VelviLor.Manager, over the missing native Sentinel library; the loader's retry then fails on the WPF assemblies Mono
    // lacks), and its options' default prefix is a hidden string. Its bar run reads the PLM's equivalence tables first; its
    // plate screen reads the plate file and checks the profiles, and the material check stops at NormeLin.Base's hidden column
    // name (Material_Row.MAT_NAM) when the material table holds a row. The job export loads and runs through the loader; its
    // rows come from the PLM database, which answers nothing here, so the run logs the failure and writes no file; it then
    // stops putting back the thread's culture (Variables.Culture, read through ValvoNia.Base's hidden strings).
    public class ZenreraTests : IDisposable
    {
        private const string Plugin = "Jalvavel.Interfaces.Zenrera.ImportStock";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "zenrera-" + Guid.NewGuid().ToString("N"));

        public ZenreraTests()
        {
            Directory.CreateDirectory(this.dir);
        }

        public void Dispose()
        {
            Directory.Delete(this.dir, true);
        }

        [Fact]
        public void The_loader_lists_the_stock_import_which_stops_at_the_licence_manager_and_the_job_export_under_its_link_id()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.NestingStockImport, -1));
            Assert.Equal(typeof(Import).FullName, item.TypeObject.FullName);
            Assert.Equal(typeof(Export).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobExport, 7)).TypeObject.FullName);

            // Building the import fails at its licence manager; GetInstance then searches the loaded assemblies (their
            // order decides what comes out under Mono), so the constructor is called as it calls it.
            var error = Assert.Throws<System.Reflection.TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.Equal("VelviLor.Manager", Assert.IsType<TypeInitializationException>(error.InnerException).TypeName);
        }

        [Fact]
        public void The_job_export_run_through_the_loader_logs_the_missing_database_writes_no_file_and_stops_at_the_culture()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            var export = (IFabricationJobExport)loader.LinkObjectCollection.GetItems(LinkType.FabricationJobExport, 7)[0].GetInstance();
            var threading = new LoggingThreading();

            Exception stop = Record.Exception(() => export.Run(null, threading, this.dir, new FabricationJobExportParameters(12, "JOB12")));

            // The run's last step puts back Variables.Culture, which ValvoNia.Base reads through hidden strings.
            Assert.IsType<TypeInitializationException>(stop);
            Assert.IsType<NullReferenceException>(Assert.Single(threading.Logged));
            Assert.Empty(Directory.GetFiles(this.dir));
        }

        [Fact]
        public void The_job_export_sorts_its_lines_by_project_drawing_assembly_then_part()
        {
            var lines = new List<Nomenclature>
            {
                Line("P2", "D1", "A1", "X"),
                Line("P1", "D2", "A1", "B"),
                Line("P1", "D1", "A2", "A"),
                Line("P1", "D1", "A1", "C"),
                Line("P1", "D1", "A1", "B"),
            };
            lines.Sort();
            Assert.Equal(new[] { "P1D1A1B", "P1D1A1C", "P1D1A2A", "P1D2A1B", "P2D1A1X" },
                lines.Select(l => l.ProjectName + l.DrawingName + l.AssemblyName + l.PartName).ToArray());
            Assert.True(Line("P1", "D1", "A1", "B") == new Nomenclature { ProjectName = "P1", DrawingName = "D1", AssemblyName = "A1", PartName = "B", PartQuantity = 9 });
        }

        [Fact]
        public void The_job_export_sorts_and_hashes_lines_whose_names_are_unset()
        {
            var lines = new List<Nomenclature> { Line("P1", null, "A1", "B"), Line("P1", "D1", "A1", "B"), new Nomenclature() };
            lines.Sort();
            Assert.Equal(new[] { null, null, "D1" }, lines.Select(l => l.DrawingName).ToArray());
            Assert.Null(lines[0].ProjectName);
            Assert.Equal(3, new HashSet<Nomenclature>(lines).Count);
        }

        [Fact]
        public void A_profile_and_grade_pair_counts_once_whatever_its_names()
        {
            var correspondence = new List<PrfMatLen> { new PrfMatLen(12, 3) { PrfNam = "HEA200" } };
            Assert.Equal(0, correspondence.IndexOf(new PrfMatLen(12, 3) { PrfNam = "HEA 200", CorMat = "S235" }));
            Assert.Equal(-1, correspondence.IndexOf(new PrfMatLen(12, 4)));
        }

        [Fact]
        public void The_plate_screen_lists_the_file_plates_of_the_thickness_asked_and_flags_unknown_profiles()
        {
            string file = Path.Combine(this.dir, "A_100.txt");
            File.WriteAllLines(file, new[]
            {
                "PL10.50;S235;2000.5;1000;10;3;PRJ1;RACK1;SB1",
                "PL12;S355;3000;1500;12;1;;R2;",
                "PL10.50;S235;2000;1000;10;3;PRJ1;RACK1",
            });
            using (var owner = new Form())
            {
                // An empty material table: a row in it would stop the check at NormeLin.Base's hidden column name.
                var parameters = new NestDorrevikImpImportParameters(new MultiThreading(owner), null, NestingType.Plate, Profiles("PL10.5"), new Material_Table(), null, null, null, null, null, null, null, null, 5);
                using (var manager = new FormImportPlateManager(new[] { file }, parameters))
                {
                    manager.Load();
                    DataGridView grid = manager.Form.dgvChoix;
                    // The thickness filter is on from the start with no thickness: no plate is shown.
                    Assert.Equal(0, grid.RowCount);

                    manager.Form.tbThickness.Text = "10";
                    Assert.Equal(1, grid.RowCount);
                    Assert.Equal(new object[] { false, "PL10.50", 10d, "S235", 2000.5d, 1000d, 3, "RACK1", "PRJ1", "SB1" },
                        grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray());
                    Assert.Null(grid["NOM", 0].Tag);
                    Assert.Equal(false, grid["IS_MAT_NAME", 0].Tag);

                    manager.Form.tbThickness.Text = "12";
                    Assert.Equal("PL12", grid["NOM", 0].Value);
                    Assert.Equal(false, grid["NOM", 0].Tag);
                }
            }
        }

        private static Nomenclature Line(string project, string drawing, string assembly, string part)
        {
            return new Nomenclature { ProjectName = project, DrawingName = drawing, AssemblyName = assembly, PartName = part };
        }

        private static Profile_Table Profiles(params string[] names)
        {
            var dt = new NormeLin.SP_DataTable("PROFILE");
            dt.Columns.Add(Profile_Table.PRF_NAM, typeof(string));
            foreach (string name in names)
                dt.Rows.Add(name);
            return new Profile_Table(dt);
        }

        /// <summary>Keeps what an export logs, as the PLM's export window does.</summary>
        private sealed class LoggingThreading : IExportThreadingManager
        {
            public readonly List<Exception> Logged = new List<Exception>();
            public bool CancellationPending => false;
            public bool CanLog => true;
            public Control Control => null;
            public bool LogEnabled { get; set; } = true;
            public bool WorkerReportsProgress => true;
            public void AddLogMessage(string message) { }
            public void AddLogMessage(Exception exception) { Logged.Add(exception); }
            public void ReportProgress(int percentProgress) { }
            public void SetExportName(string exportName, bool reportProgress) { }
            public void ShowLog(bool autoclose) { }
            public void InvokMethod(MethodInvoker methodInvoker) { methodInvoker(); }
        }
    }
}
