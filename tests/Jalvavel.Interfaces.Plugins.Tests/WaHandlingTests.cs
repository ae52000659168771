using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;
using Jalvavel.Interfaces.WA.Handling.Export;
using Jalvavel.Interfaces.WA.Handling.PathSelector;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 011's link (Export, a post-processing link: "Générer les chargements") opens the bar and path screen over the PLM database,
    // then writes the handling rows of the chosen paths. These tests run the loader, the options screen, the path selector and
    // the merging of equal paths.
    public class WaHandlingTests
    {
        private const string Plugin = "Jalvavel.Interfaces.WA.Handling";

        [Fact]
        public void The_loader_builds_the_handling_export_whose_run_stops_at_its_screen_and_whose_options_fall_back_to_defaults()
        {
            var export = Assert.IsType<Export>(PluginLoader.Load(Plugin, LinkType.PostPro));
            // The run opens the bar and path screen first: the screen is built (its grids included), then its manager takes the
            // main form of the workshop assistant's context, which the run is given by 085's program only: with none it stops there.
            Exception error = Record.Exception(() => export.Run(System.IO.Path.GetTempPath(), new InputValuesList { new InputValues { PcsId = 40 } }, 1, null));
            Assert.Contains("MetroUserControlManager", Assert.IsType<NullReferenceException>(error).StackTrace);

            // Unreadable options fall back to the defaults; options of another link are refused.
            export.DeserializeOptions("<not xml");
            Assert.IsType<ExportOptions>(export.GetOptions());
            Assert.Throws<ArgumentOutOfRangeException>(() => export.SetOptions(new Jalvavel.Interfaces.Solvivan.WebApi.PniWebApiOptions()));
        }

        [Fact]
        public void The_options_screen_opens_on_the_export_options_and_shows_them()
        {
            var options = new ExportOptions { Bloc = "B7", Cast = "ML" };
            using (var manager = new FormExportOptionsManager(options, false))
            {
                manager.Load();
                manager.Form.Show();
                Assert.Same(options, manager.Form.bsOptions.DataSource);
                Assert.Equal("B7", manager.Form.tbBloc.Text);
                Assert.Equal("ML", manager.Form.tbCast.Text);
                Assert.False(manager.Form.tbExportPath2.Enabled);
            }
        }

        [Fact]
        public void The_path_selector_ticks_the_selected_path_and_keeps_one_path_ticked()
        {
            var first = Path("SAW");
            var marked = Path("SAW", "DRILL");
            var third = Path("DRILL");
            marked.Selected = true;

            using (var selector = new WorkstationPathSelector())
            {
                int changes = 0;
                selector.SelectedPathChanged += (s, e) => changes++;
                selector.SetPaths(new[] { first, marked, third });

                // One column per workstation of the longest path; the path marked Selected is ticked.
                Assert.Equal(2, selector.PrimaryGrid.Columns.Count);
                var rows = selector.PrimaryGrid.Rows.Cast<WorkstationPathGridRow>().ToList();
                Assert.Same(marked, selector.SelectedPath);
                Assert.Equal(new[] { false, true, false }, rows.Select(r => r.Checked));
                Assert.Same(marked.Last(), ((WorkstationGridCell)rows[1].Cells[1]).Workstation);

                // Ticking another path unticks the others.
                rows[2].Checked = true;
                Assert.Equal(new[] { false, false, true }, rows.Select(r => r.Checked));
                Assert.Same(third, selector.SelectedPath);
                Assert.Equal(2, changes);
            }
        }

        [Fact]
        public void Equal_paths_of_two_bars_merge_into_one_with_both_bars_and_their_times_added()
        {
            // Paths are equal by bundle, piece and workstations, whatever their bar; the screen keeps one of them and
            // merges the other into it, and PathTransform filters the job on the merged path's bars.
            var bar5 = HandlingPath(5, 12, "T1");
            var bar7 = HandlingPath(7, 8, "T2");
            Assert.True(bar5 == bar7);
            Assert.False(bar5 == HandlingPath(5, 12, "T1", "SAW2"));

            bar5.Merge(bar7);

            Assert.Equal(-1, bar5.BarId);
            Assert.Equal(new[] { 5, 7 }, bar5.BarIds.OrderBy(id => id));
            Assert.Equal(new[] { "T1", "T2" }, bar5.Transforms.Select(t => t.TrfId));
            Assert.Equal(TimeSpan.FromSeconds(20), bar5.GetByName("SAW").Single(op => op.Name == "Cutting").Time);
            Assert.Equal(TimeSpan.FromSeconds(8), bar7.GetByName("SAW").Single().Time);
        }

        [Fact]
        public void The_bar_table_takes_the_entered_lengths_and_heats_and_a_new_length_keeps_the_bar_total()
        {
            var dt = new NormeLin.SP_DataTable();
            foreach (string column in new[] { "PCS_ID", "BAR_ID", "NST_LEN", "BAR_LEN", "BAR_CHU", "NST_CST_CHU", "NST_CST" })
                dt.Columns.Add(column, column == "NST_CST" ? typeof(string) : typeof(double));
            dt.Rows.Add(40, 1, 6000, 6000, 500, 500, "H1");
            dt.Rows.Add(41, 2, 6000, 6000, 500, 500, "H2");
            var entered = new InputValuesList
            {
                new InputValues { PcsId = 40, Length = 5800, HeatNumber = "H9" },
                new InputValues { PcsId = 41, Length = 0, HeatNumber = "H2" }
            };

            BarViewTable table = BarViewTable.Build(dt, entered);

            // A length above 0 is taken with its input values; the bar's length falls by 200 and its offcut grows by 200.
            BarViewRow first = table[0];
            Assert.Same(entered[40], first.InputValues);
            Assert.Equal("H9", first.NST_CST);
            Assert.Equal(5800d, Convert.ToDouble(dt.Rows[0]["BAR_LEN"]));
            Assert.Equal(300d, Convert.ToDouble(dt.Rows[0]["NST_CST_CHU"]));
            // A length of 0 leaves the bar as it is.
            Assert.Null(table[1].InputValues);
            Assert.Equal(6000d, Convert.ToDouble(dt.Rows[1]["BAR_LEN"]));

            // Another table type is refused.
            Assert.Throws<ArgumentException>(() => BarViewTable.Build(new System.Data.DataTable(), entered));
        }

        private static WorkstationPath Path(params string[] names)
        {
            var path = new WorkstationPath();
            path.AddRange(names.Select(name => new Workstation { Name = name }));
            return path;
        }

        private static WsHandlingPath HandlingPath(int barId, int seconds, string trfId, string wsName = "SAW")
        {
            var ws = new WsHandling { Name = wsName, WsId = 3, ParentId = -1, Rank = 0 };
            ws.Add(new Operation { Name = "Cutting", Time = TimeSpan.FromSeconds(seconds) });
            var path = new WsHandlingPath { FabjobId = 1, BundleId = 0, BarId = barId, PcsId = 40 };
            path.Add(ws);
            path.Transforms.Add(new Transform { TrfId = trfId });
            return path;
        }
    }
}
