using System;
using System.IO;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using Xunit;
using BomFile = Jalvavel.Interfaces.Ralnenex.Import.FileBLM;
using Export = Jalvavel.Interfaces.Ralnenex.Export;
using PartsFile = Jalvavel.Interfaces.Ralnenex.Import.File;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Building the import stops at its constructor's licence manager (VelviLor.Manager, over the missing native
    // Sentinel library), and its run checks the licence before it opens a file; its options (and so its options
    // screen) stop at the hidden property names of 171's NotchTransformOptions. Each file is read by the parts-file or
    // the bill-of-materials reader these tests run. The export builds without a licence; its run stops at its first
    // line, the culture of 108's Variables (the language list's hidden names), and past it reads the parts of a
    // selection or a project from the database before it writes its file.
    public class RalnenexTests : IDisposable
    {
        private const string Plugin = "Jalvavel.Interfaces.Ralnenex";
        private readonly string file = Path.Combine(Path.GetTempPath(), "ralnenex-" + Guid.NewGuid().ToString("N") + ".srv");

        public void Dispose()
        {
            File.Delete(this.file);
        }

        [Fact]
        public void The_loader_lists_the_parts_import_and_the_export()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.Equal(typeof(Jalvavel.Interfaces.Ralnenex.Import.Import).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, -1)).TypeObject.FullName);
            Assert.Equal(typeof(Export.Export).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectExport, 0)).TypeObject.FullName);
        }

        [Fact]
        public void The_export_the_loader_builds_keeps_its_file_grouping_through_the_loaders_xml()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            var export = (Jalvavel.Processes.Base.Link.IProjectExport)loader.LinkObjectCollection.GetItems(LinkType.ProjectExport, 0)[0].GetInstance();
            export.SetOptions(new Export.ExportOptions { DataGrouping = (int)Export.GroupType.Project });

            export.DeserializeOptions(export.SerializeOptions());

            Assert.Equal(Export.GroupType.Project, (Export.GroupType)((Export.ExportOptions)export.GetOptions()).DataGrouping);
        }

        [Fact]
        public void The_export_options_screen_opens_on_the_stored_grouping()
        {
            var options = new Export.ExportOptions { DataGrouping = (int)Export.GroupType.Project };
            using (var manager = new Export.FormExportOptionsManager(options, false))
            {
                manager.Load();
                Assert.Equal((int)Export.GroupType.Project, manager.Form.pnlGroup.Value);
            }
        }

        [Fact]
        public void A_parts_file_gives_each_line_as_a_part_with_its_notch_and_its_holes_in_millimetres()
        {
            File.WriteAllText(this.file,
                "J1,PH1,3,600S162-54,A1,C1,10-6,0-2,LE,NA,RI,0-6," +
                "0-1 1/2,Round,DIA HOLE 1/2,LE,1-0," +
                "0-1,Slot,1 X 2,RI,2-0," +
                "0-1,Round,DIA HOLE 1/2,LE,NA\n");

            var parts = new PartsFile.File(this.file);
            parts.Lire();

            var part = Assert.Single(parts.Parts);
            Assert.Equal("J1", part.ProjectSequence);
            Assert.Equal(3, part.Quantity);
            Assert.Equal("600S162-54", part.Profile.Name);
            Assert.Equal(3200.4, part.Length, 6);          // 10'-6"
            Assert.Equal(50.8, part.Notch.Front, 6);
            Assert.Equal(0, part.Notch.Back);              // NA
            Assert.Equal(152.4, part.Notch.WebHeight, 6);
            Assert.Equal(PartsFile.Side.B, part.Notch.Side2);

            Assert.Equal(3, part.Holes.Count);
            Assert.Equal(12.7, ((PartsFile.DiaHole)part.Holes[0].HoleType).Diameter, 6);
            Assert.Equal(38.1, part.Holes[0].YGageLine, 6);
            Assert.Equal(304.8, part.Holes[0].X, 6);
            var slot = (PartsFile.SlotHole)part.Holes[1].HoleType;
            Assert.Equal(new[] { 25.4, 50.8 }, new[] { Math.Round(slot.X, 6), Math.Round(slot.Y, 6) });
            Assert.Equal(PartsFile.Side.B, part.Holes[1].Side);
            Assert.Null(part.Holes[2]);                    // location NA: no hole
        }

        [Fact]
        public void A_parts_line_with_a_quantity_that_is_not_a_whole_number_names_the_quantity_field()
        {
            File.WriteAllText(this.file, "J1,PH1,2.0,600S162-54,A1,C1,10-6,NA,LE,NA,RI,NA\n");

            var e = Assert.Throws<ArgumentException>(() => new PartsFile.File(this.file).Lire());

            Assert.StartsWith("Field Qty Invalid", e.Message);
        }

        [Fact]
        public void A_bill_of_materials_keeps_the_rows_with_a_known_shape_and_puts_each_hole_on_the_sides_it_names()
        {
            File.WriteAllText(this.file,
                "JOB,PHASE,QTY,SHAPE,ASSEMBLY,COMPONENT,LENGTH,X,DIMENSION,DESCRIPTION,SIDE,POS\n" +
                "j1,ph1,2,4\" X 4\" X 1/2\" L,a1,c1,10-0,2,R,3/4,A&C,1-0\n" +
                "j1,ph1,1,W8X31,a1,c2,10-0,2,R,3/4,A,1-0\n" +
                "j1,ph1,x,4\" X 4\" X 1/2\" L,a1,c3,10-0,2,R,3/4,A,1-0\n");

            var bom = new BomFile.File(this.file);
            bom.Read();

            var part = Assert.Single(bom.Parts);           // W8X31 is no known shape; x is no quantity
            Assert.Equal("C1", part.ComponentName);
            Assert.Equal(2, part.Quantity);
            Assert.Equal(3048, part.Length, 6);            // 10'-0"
            Assert.Equal(101.6, part.Profile.LenH, 6);
            Assert.Equal(63.5, part.Profile.LenA, 6);      // the usual gauge of a 4" leg
            Assert.Equal(new[] { BomFile.Side.Lev1, BomFile.Side.Lev3 }, part.Holes.ConvertAll(h => h.Side).ToArray());
            Assert.All(part.Holes, h =>
            {
                Assert.Equal(BomFile.ElemType.HoleRound, h.Type);
                Assert.Equal(19.05, h.Diameter, 6);
                Assert.Equal(304.8, h.X, 6);
                Assert.Equal(50.8, h.Y, 6);
            });
        }

        [Fact]
        public void A_pipe_name_with_a_schedule_drops_its_prefix_and_reads_its_sizes()
        {
            var profile = new BomFile.Profile("UMCNA4 X 2 X SCH40");

            Assert.Equal("4 X 2 X SCH40", profile.Name);
            Assert.Equal(101.6, profile.LenB, 6);
            Assert.Equal(50.8, profile.LenH, 6);
        }
    }
}
