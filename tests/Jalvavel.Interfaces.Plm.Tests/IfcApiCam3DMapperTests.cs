using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.BaseData;
using Xunit;
using ZalneBex.Cad.Cam3D;
using ZalneBex.Cad.Cam3D.BaseData.CadProfiles;
using ZalneBex.Cad.Cam3D.ProfileItems;
using ZalneBex.Cad.Cam3D.ProjectStructure;
using ZalneBex.Cad.Metadata;

namespace Jalvavel.Interfaces.Plm.Tests
{
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;

    // The IFC-API import hands the model the conversion service gives back to its (internal) Cam3DDtoMapper; run here as
    // the import runs it (new mapper, ConvertCam3D(model)) on a small model: one I beam part in one assembly.
    public class IfcApiCam3DMapperTests
    {
        [Fact]
        public void A_service_model_maps_into_the_parts_and_profiles_of_a_Cam3D()
        {
            var identity = new double[4, 4] { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } };
            var dto = new Cam3DDto();
            dto.BaseData.Profiles.Add(new IBeamDto { Id = 1, Name = "IPE200", Width = 100, Height = 200, WebThickness = 5.6, FlangeThickness = 8.5, WebRadius = 12 });
            dto.ProfileItems.Add(new ProfileItemDto { Id = 10, ProfileId = 1, Length = 2500 });
            dto.ProjectStructure.Assemblies.Add(new AssemblyDto { Id = 3, Name = "A1", AssemblyItems = { new AssemblyItemDto { Id = 30, DrawingId = 7, Matrix = new MatrixDto { Values = identity }, InternalGuid = "ai" } } });
            var part = new PartDto { Id = 5, Name = "P1", Unit = ZalneBex.Cad.UnitSystem.Imperial, ProfileItemId = 10 };
            part.Metadata = new MetadataDto { Sets = { new MetadataSetDto { Name = "UserInfo", Items = { new MetadataItemDto { Key = "Comment1", Value = "first" } } } } };
            part.PartItems.Add(new PartItemDto { Id = 50, AssemblyId = 3, AssemblyItemId = 30, Matrix = new MatrixDto { Values = identity }, InternalGuid = "pi" });
            dto.ProjectStructure.Parts.Add(part);

            Type mapperType = typeof(Jalvavel.Interfaces.Plm.Ifc.Import).Assembly.GetType("Jalvavel.Interfaces.Plm.Ifc_Api.Mappers.Cam3DDtoMapper", true);
            var cam = (Cam3D)mapperType.GetMethod("ConvertCam3D").Invoke(Activator.CreateInstance(mapperType), new object[] { dto });

            var profile = Assert.IsType<I1_Profile>(cam.BaseData.Profiles.Cast<object>().Single());
            Assert.Equal(200, profile.H);
            var mapped = cam.ProjectStructure.Parts.Cast<ValvoNia.Cad.Cam3D.ProjectStructure.Part>().Single();
            Assert.Equal("P1", mapped.Name);
            Assert.Equal(Unite.Imperial, mapped.Unit);
            Assert.Equal("first", mapped.Comment1);
            Assert.Equal(1, mapped.Assemblies.Cast<ValvoNia.Cad.Cam3D.ProjectStructure.PartAssembly>().Single(a => a.AssemblyId == 3).Quantity);
            Assert.Equal("pi", mapped.PartItems.Cast<ValvoNia.Cad.Cam3D.ProjectStructure.PartItem>().Single().Guids.Cast<ValvoNia.Cad.Cam3D.ProjectStructure.PartGuid>().Single().InternalGuid);
            var item = cam.ProfileItems.PartProfileItems.Cast<ValvoNia.Cad.Cam3D.ProfileItems.PartProfileItem>().Single();
            Assert.Equal(2500, item.Length);
            Assert.Equal(ValvoNia.Cad.Cam3D.ProfileType.Beam, item.ProfileType);
            Assert.Single(cam.ProjectStructure.Assemblies.Cast<ValvoNia.Cad.Cam3D.ProjectStructure.Assembly>().Single().AssemblyItems.Cast<object>());
        }
    }
}
