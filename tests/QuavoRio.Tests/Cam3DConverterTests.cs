using System.Reflection;
using QuavoRio.Api;
using QuavoRio.Api.Catalogs;
using QuavoRio.Api.Model;
using QuavoRio.ExportCAM3D;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using ValvoNia.Cad.Cam3D.BaseData;
using Xunit;

namespace QuavoRio.Tests
{
    /// <summary>The Cam3D export's base data records, made from the catalog's profiles and materials by its converter.</summary>
    public class Cam3DConverterTests : TeklaModel
    {
        /// <summary>The export as it stands once connected and exporting, through the 2026 version.</summary>
        private static QuavoRio.ExportCAM3D.ExportCAM3D Export(out IApi api)
        {
            api = TeklaHelper.GetApiManager(null, ValvoNia.Cad.Tekla.TeklaVersion.Tekla2026, true);
            api.ConnectToCurrentModel();
            // It connects only to a running Tekla Structures and makes its converter when an export starts, so both are given here.
            var export = new QuavoRio.ExportCAM3D.ExportCAM3D((QuavoRio.Application.TeklaApplication)null);
            typeof(TeklaStructures).GetField("api", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(export, api);
            typeof(QuavoRio.ExportCAM3D.ExportCAM3D).GetField("converter", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(export, new Cam3DConverter(export));
            return export;
        }

        /// <summary>Converts a catalog profile with the given parameters as the export does.</summary>
        private static ValvoNia.Cad.Cam3D.BaseData.Profile Convert(ProfileItem.ProfileItemTypeEnum type, ProfileItem.ProfileItemSubTypeEnum subType, params (string Property, double Value)[] parameters)
        {
            LibraryProfileItem item = new LibraryProfileItem { ProfileName = "P", ProfileItemType = type, ProfileItemSubType = subType };
            foreach (var parameter in parameters)
                item.aProfileItemParameters.Add(new ProfileItemParameter { Property = parameter.Property, Value = parameter.Value });
            var export = Export(out IApi api);
            return export.Converter.ConvertProfile((IProfileItem)api.CreateInstanceFrom(item), "P");
        }

        [Fact]
        public void HotRolledI_TakesHeightWebFlangeAndFilletFromTheCatalog()
        {
            I2_Profile profile = Assert.IsType<I2_Profile>(Convert(ProfileItem.ProfileItemTypeEnum.PROFILE_I, ProfileItem.ProfileItemSubTypeEnum.PROFILE_I_HOT_ROLLED,
                ("aHeight", 190), ("ProfileFlangeWidth1", 200), ("aWeb", 6.5), ("aFlangeThickness1", 10), ("aInnerFilletRadius1", 18)));

            Assert.Equal(190, profile.H);
            Assert.Equal(6.5, profile.B);
            Assert.Equal(10, profile.E);
            Assert.Equal(200, profile.R);
        }

        [Fact]
        public void SymmetricalZZ_TakesItsRadius()
        {
            Z3_Profile profile = Assert.IsType<Z3_Profile>(Convert(ProfileItem.ProfileItemTypeEnum.PROFILE_ZZ, ProfileItem.ProfileItemSubTypeEnum.PROFILE_ZZ_SYMMETRICAL,
                ("HEIGHT", 200), ("UPPER_WIDTH", 70), ("LOWER_WIDTH", 70), ("STIFFENER_WIDTH", 20), ("RADIUS", 4)));

            Assert.Equal(200, profile.H);
            Assert.Equal(4, profile.R);
        }

        [Fact]
        public void SymmetricalCW_TakesEveryDimension()
        {
            C4_Profile profile = Assert.IsType<C4_Profile>(Convert(ProfileItem.ProfileItemTypeEnum.PROFILE_CW, ProfileItem.ProfileItemSubTypeEnum.PROFILE_CW_SYMMETRICAL,
                ("PA0:W3", 1), ("PA1:S1", 2), ("PA0:R5", 3), ("PA0:T2", 4), ("PA0:ANGL", 5), ("PA1:PART_POS", 6)));

            Assert.Equal(new[] { 1.0, 2.0, 2.0, 3.0, 4.0, 5.0, 6.0 }, new[] { profile.H1, profile.B1, profile.A, profile.B, profile.H, profile.R, profile.C });
        }

        [Fact]
        public void SymmetricalCU_TakesItsReturnWidthAndRadius()
        {
            C3_Profile profile = Assert.IsType<C3_Profile>(Convert(ProfileItem.ProfileItemTypeEnum.PROFILE_CU, ProfileItem.ProfileItemSubTypeEnum.PROFILE_CU_SYMMETRICAL,
                ("HEIGHT_H", 200), ("WIDTH_C1", 15), ("DEPTH_R", 3)));

            Assert.Equal(200, profile.H);
            Assert.Equal(15, profile.C1);
            Assert.Equal(3, profile.R);
        }

        [Fact]
        public void MaterialMissingFromTheCatalog_IsLeftUnknown()
        {
            Beam beam = new Beam(new Point(0, 0, 0), new Point(1000, 0, 0));
            beam.Material.MaterialString = "S355J2";
            Assert.True(beam.Insert());
            var export = Export(out IApi api);
            IModelObjectEnumerator all = api.CurrentModel.GetModelObjectSelector().GetAllObjects();
            Assert.True(all.MoveNext());
            var cam3D = new ValvoNia.Cad.Cam3D.Cam3D();

            var material = new QuavoRio.ExportCAM3D.Export.BaseData.Material(export, (IPart)api.CreateInstanceFrom(all.Current));
            material.GetMaterial(cam3D);

            // No material is made up for it, so the part is reported with an unknown material.
            Assert.Null(material.Cam3dMaterial);
            Assert.Equal(0, cam3D.BaseData.Materials.Count);
        }
    }
}
