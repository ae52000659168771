using System;
using System.IO;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Nibbling;
using ValvoNia.Services.Cad.Converters;
using ValvoNia.Services.Cad.Extensions;
using ValvoNia.Services.Cad.Scribing;
using Xunit;

namespace ValvoNia.Services.Cad.Tests
{
    public class ScribingAndExportTests
    {
        [Fact]
        public void Scribing_without_an_assembly_is_aborted_with_no_result()
        {
            Exception aborted = null;
            using (var process = new ComputeScribingProcess())
            {
                process.Aborted += (s, e) => aborted = e.Exception;

                var result = process.Run(new ComputeScribingProcessRunArgs());

                Assert.Null(result);
            }
            Assert.IsType<ArgumentNullException>(aborted);
        }

        [Fact]
        public void Scribing_a_single_part_used_once_does_nothing()
        {
            var cam3d = new ValvoNia.Cad.Cam3D.Cam3D();
            var part = new Part("P1");
            cam3d.ProjectStructure.Parts.Add(part);
            var assembly = new Assembly();
            cam3d.ProjectStructure.Assemblies.Add(assembly);
            assembly.MainPartId = part.Id;
            part.Assemblies.Add(new PartAssembly(assembly.Id, 1));
            Exception aborted = null;

            using (var process = new ComputeScribingProcess())
            {
                process.Aborted += (s, e) => aborted = e.Exception;

                Assert.Null(process.Run(new ComputeScribingProcessRunArgs(assembly)));
            }
            Assert.Null(aborted);
        }

        [Fact]
        public void Nibbling_a_part_replaces_its_hole_by_the_tool_strokes()
        {
            var cam3d = new ValvoNia.Cad.Cam3D.Cam3D();
            var part = new Part("P1");
            cam3d.ProjectStructure.Parts.Add(part);
            var hole = new PartHole(PartHoleGeometry.Rectangle) { Length = 40, Width = 10, Diameter = 10 };
            hole.RefPoints = new PartHoleRefPoints(hole, PartPlane.FrontWeb, PartHoleReference.Middle, new Point3D(0, 0, 0));
            part.AddTooling(hole, -1);
            var options = new NibblingOptions { ActivateConversion = true, Roughness = 0.5, Tools = { new NibblingTool { Length = 20, Width = 10, Diameter = 0 } } };

            part.NibbleHoles(options);

            var holes = part.GetToolings().Holes;
            Assert.NotEmpty(holes);
            Assert.All(holes, h => Assert.Equal(20, h.Length, 6));
        }

        [Fact]
        public void An_ewx_export_stops_at_the_hidden_profile_texts_and_writes_no_file()
        {
            // I 300 x 150 beam, 1000 long. The EWX notes read the profile's dimension labels through
            // ValvoNia.Cad's hidden-string table, whose resources did not come with the commit.
            var cam3d = new ValvoNia.Cad.Cam3D.Cam3D();
            var profile = new I_Profile(300, 150, 7.1, 10.7);
            var item = new PartProfileItem { Length = 1000 };
            var part = new Part("P1");
            cam3d.ProjectStructure.Parts.Add(part);
            cam3d.BaseData.Profiles.Add(profile);
            cam3d.ProfileItems.PartProfileItems.Add(item);
            item.ProfileId = profile.Id;
            part.ProfileItemId = item.Id;
            string folder = Path.Combine(Path.GetTempPath(), "ewx-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                Assert.ThrowsAny<TypeInitializationException>(() => EwxConverter.WritePart(part, folder, null, ""));
                Assert.Empty(Directory.GetFiles(folder));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void An_ewx_export_needs_a_part()
        {
            Assert.Throws<ArgumentNullException>(() => EwxConverter.WritePart(null, Path.GetTempPath(), null, ""));
        }
    }
}
