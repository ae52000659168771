using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Jalvavel.Interfaces.Dorlafen.Converter;
using Jalvavel.Interfaces.Dorlafen.Xml;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    public class Dorlafen3DImportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Dorlafen";

        private const string File3cm =
            "<ProfileData>" +
            "<DesignData>" +
            "<Product Title=\"HP200-1\" />" +
            "<Profile CuttingLength=\"1500mm\" Density=\"7850kg/m³\" Material=\"S355\" />" +
            "<CrossSection Name=\"HP200\" FlangeWidth=\"100mm\" WebHeight=\"200mm\" WebThickness=\"6mm\" FlangeThickness=\"-1mm\" />" +
            "<Openings><Opening Name=\"O1\" ContourType=\"Rund\"><Geometry><Arc ID=\"1\"><Radius R=\"15mm\" /></Arc></Geometry></Opening>" +
            "<Opening Name=\"O2\" ContourType=\"Rund\"><Geometry><Arc ID=\"1\"><Radius R=\"9mm\" /></Arc></Geometry></Opening></Openings>" +
            "</DesignData>" +
            "<ManufacturingData><Openings><OpeningPreparation DesignName=\"O1\" DistanceFromStart=\"400mm\" DistanceFromBottom=\"30mm\" /></Openings></ManufacturingData>" +
            "</ProfileData>";

        [Fact]
        public void The_loader_finds_the_3cm_import_as_a_project_import()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.NotNull(loader);
            Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, -1));
        }

        [Fact]
        public void A_3cm_file_becomes_one_part_with_its_profile_material_and_the_round_opening_that_has_a_preparation()
        {
            Xml3DFile file;
            using (var reader = new StringReader(File3cm))
                file = (Xml3DFile)new XmlSerializer(typeof(Xml3DFile)).Deserialize(reader);

            Cam3D cam = Xml3DConverter.ToCam3D(file);

            var part = cam.ProjectStructure.Parts.Single();
            Assert.Equal(PartAnalysis.Imported, part.Analysis);
            var profile = (BF_Profile)part.ItemCam3D.BaseData.Profiles.Cast<object>().Single();
            Assert.Equal(200, profile.H);
            Assert.Equal(8, profile.R);     // the fillet of a 200 mm web
            Assert.Equal(0, profile.C);     // a negative flange thickness is clamped
            Assert.Equal(7.85, part.ItemCam3D.BaseData.Materials.Cast<Material>().Single().Density, 6);
            Assert.Equal(1500, part.GetProfileItem().Length);

            // O2 has no manufacturing preparation and is skipped.
            var hole = (PartHole)part.GetToolings().Cast<object>().Single();
            Assert.Equal(30, hole.Diameter);
            Assert.True(part.CreateCam);
        }

        [Fact]
        public void A_corner_opening_without_a_radius_is_left_out_and_the_rest_of_the_file_converts()
        {
            string xml = File3cm
                .Replace("</Openings></DesignData>", "<Opening Name=\"E1\" ContourType=\"Eck\" /></Openings></DesignData>")
                .Replace("</Openings></ManufacturingData>", "<OpeningPreparation DesignName=\"E1\" DistanceFromStart=\"0mm\" DistanceFromBottom=\"20mm\" /></Openings></ManufacturingData>");
            Xml3DFile file;
            using (var reader = new StringReader(xml))
                file = (Xml3DFile)new XmlSerializer(typeof(Xml3DFile)).Deserialize(reader);

            Cam3D cam = Xml3DConverter.ToCam3D(file);

            // The corner opening has no size to cut; the round opening is still there.
            var part = cam.ProjectStructure.Parts.Single();
            var hole = (PartHole)part.GetToolings().Cast<object>().Single();
            Assert.Equal(30, hole.Diameter);
        }
    }
}
