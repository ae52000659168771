using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Interfaces.Plm.Nomenclature.Import;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The Advance Steel BOM import (project import 32) is listed as the PLM lists it; building it stops at BackgroundImport's worker form
    // (user32 under Mono), as the Excel BOM import does. Its ComputeBomCam3d reads an Advance Steel model extract through 171's AdvanceSteelConverter.
    public class AdvanceSteelBomImportTests
    {
        [Fact]
        public void The_advance_steel_bom_import_is_listed_and_reads_a_model_extract_into_its_parts()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, 32));
            Assert.Equal(typeof(AdvanceSteelBomImport).FullName, item.TypeObject.FullName);

            AdvanceSteelBomImport import = (AdvanceSteelBomImport)FormatterServices.GetUninitializedObject(item.TypeObject);
            MethodInfo compute = typeof(AdvanceSteelBomImport).GetMethod("ComputeBomCam3d", BindingFlags.Instance | BindingFlags.NonPublic);

            string path = Path.Combine(Path.GetTempPath(), "asbom_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path,
                "<modelExtract><header><project><name>Hall</name><number>J42</number></project></header>" +
                "<tables><profileSection key=\"EU#HEA#HEA200\" sectionClass=\"STEEL_I_Section\" /></tables>" +
                "<parts>" +
                "<mainpart num=\"A1\" quantity=\"2\"><proxy>" +
                "<singlepart num=\"P1\" quantity=\"1\"><part class=\"STEEL_Beam_Part\"><material name=\"S235\" /><density>7850</density>" +
                "<section name=\"HEA200\" /><length>3000</length></part></singlepart>" +
                "<singlepart num=\"PL1\" quantity=\"2\"><part class=\"STEEL_Plate_Part\"><material name=\"S235\" /><thickness>10</thickness>" +
                "<length>200</length><width>150</width></part></singlepart>" +
                "</proxy></mainpart>" +
                "</parts></modelExtract>");
            try
            {
                var cam3D = (ValvoNia.Cad.Cam3D.Cam3D)compute.Invoke(import, new object[] { path });

                Assert.Equal("J42", cam3D.ProjectStructure.Projects[0].Name);
                var asm = Assert.Single(cam3D.ProjectStructure.Assemblies.Cast<ValvoNia.Cad.Cam3D.ProjectStructure.Assembly>());
                Assert.Equal("A1", asm.Name);
                Assert.Equal(2, asm.AssemblyItems.Count);

                var beam = cam3D.ProjectStructure.Parts.FindByName("P1");
                Assert.Equal(asm.MainPartId, beam.Id);
                Assert.Equal("S235", beam.GetMaterial().Name);
                Assert.Equal(7.85, beam.GetMaterial().Density, 6);
                Assert.Equal("HEA200", beam.GetProfile().Name);

                // A plate part is named from its thickness and keeps its real size.
                var plate = cam3D.ProjectStructure.Parts.FindByName("PL1");
                Assert.Equal(2, plate.PartItems.Count);
                Assert.Equal("PLATE_10", plate.GetProfile().Name);
                var plateItem = cam3D.ProfileItems.PartProfileItems.Cast<ValvoNia.Cad.Cam3D.ProfileItems.PartProfileItem>().Single(p => p.Id == plate.ProfileItemId);
                Assert.Equal(ValvoNia.Cad.Cam3D.ProfileType.RealSize, plateItem.ProfileType);
                Assert.Equal(150, plateItem.Width);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
