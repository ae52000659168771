using System.Collections.Generic;
using Jalvavel.Interfaces.WA.DraneRa.Export;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Export;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // The export's Run reads its bars from the database (NestBar_Factory), so these stop before it: the options the
    // program stores for the link and the rotations the L-profile symmetry asks for.
    public class DraneRaExportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.WA.DraneRa.Export";

        private static Export LoadExport()
        {
            return (Export)PluginLoader.Load(Plugin, LinkType.PostPro);
        }

        [Fact]
        public void Options_stored_by_the_program_come_back_through_the_loader()
        {
            ILinkPostPro export = LoadExport();
            var options = (ExportOptions)export.GetOptions();
            options.ExportPath = "/tmp/draneRa";
            options.CuttingOffset = 2.5;
            options.Export.Symmetries.LProfileSymmetry = SymmetryType.Y;
            string xml = export.SerializeOptions();

            ILinkPostPro other = LoadExport();
            other.DeserializeOptions(xml);
            var back = (ExportOptions)other.GetOptions();
            Assert.Equal("/tmp/draneRa", back.ExportPath);
            Assert.Equal(2.5, back.CuttingOffset);
            Assert.Equal(SymmetryType.Y, back.Export.Symmetries.LProfileSymmetry);

            // Xml that gives back no options leaves the defaults.
            other.DeserializeOptions("<NotOptions />");
            Assert.Equal(2555, ((ExportOptions)other.GetOptions()).CuttingOffset);
        }

        [Fact]
        public void The_L_profile_symmetry_gives_the_bar_rotations()
        {
            Export export = LoadExport();
            SymmetriesExportOptions symmetries = ((ExportOptions)export.GetOptions()).Export.Symmetries;

            symmetries.LProfileSymmetry = SymmetryType.Both;
            Assert.Equal(new List<RotationType> { RotationType.RotY, RotationType.RotXY }, export.GetRotationFromControl(null));
            symmetries.LProfileSymmetry = SymmetryType.Y;
            Assert.Equal(new List<RotationType> { RotationType.RotXY }, export.GetRotationFromControl(null));
            symmetries.LProfileSymmetry = SymmetryType.X;
            Assert.Equal(new List<RotationType> { RotationType.RotX }, export.GetRotationFromControl(null));
            symmetries.LProfileSymmetry = SymmetryType.None;
            Assert.Empty(export.GetRotationFromControl(null));
        }
    }
}
