using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Interfaces.Plm.Tallalor.Xml;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using VelviLor;
using Xunit;
using TallalorExport = Jalvavel.Interfaces.Plm.Tallalor.Export;
using TallalorOptions = Jalvavel.Interfaces.Plm.Tallalor.ExportOptions;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The Tallalor export (project export 21) as the PLM lists it: building it stops at its
    // constructor's licence lookup (VelviLor.Manager, over the missing native Sentinel library). An export made without its
    // constructor holds no welding-export feature: it takes its stored options, and both its options screen and its run
    // refuse before anything is written.
    public class TallalorExportTests
    {
        [Fact]
        public void The_loader_lists_the_export_and_without_a_licence_it_writes_nothing()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectExport, 21));
            Assert.Equal(typeof(TallalorExport).FullName, item.TypeObject.FullName);
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.Equal("VelviLor.Manager", Assert.IsType<TypeInitializationException>(error.InnerException).TypeName);

            TallalorExport export = (TallalorExport)FormatterServices.GetUninitializedObject(item.TypeObject);
            export.DeserializeOptions(LinkDllLoader.Serialize(new TallalorOptions { ExplodeQuantity = true, UseRealProfiles = false }));
            var options = (TallalorOptions)export.GetOptions();
            Assert.True(options.ExplodeQuantity);
            Assert.False(options.UseRealProfiles);

            string folder = Path.Combine(Path.GetTempPath(), "tallalor_export_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                Assert.False(export.CheckLicense());
                Assert.Throws<ProtectException>(() => export.ShowDialogOptions());
                Assert.Throws<ProtectException>(() => export.Run(null, null, folder, null));
                Assert.Empty(Directory.GetFileSystemEntries(folder));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void A_T_section_takes_one_flange_and_one_root_radius_off_its_internal_depth()
        {
            var cam3d = new ValvoNia.Cad.Cam3D.Cam3D();
            var profile = new T1_Profile(100, 100, 8, 10, 12) { Name = "T100" };
            cam3d.BaseData.Profiles.Add(profile);
            var item = new PartProfileItem { ProfileId = profile.Id, Length = 1000 };
            cam3d.ProfileItems.PartProfileItems.Add(item);
            var part = new Part("T1") { ProfileItemId = item.Id };
            cam3d.ProjectStructure.Parts.Add(part);

            var export = (TallalorExport)FormatterServices.GetUninitializedObject(typeof(TallalorExport));
            var accessory = new TAccessoryItem();
            typeof(TallalorExport).GetMethod("SetITypeProfile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(export,
                new object[] { accessory, new TAssemblyItem(), new ValvoNia.Cad.Cam3D.ProjectStructure.Assembly("A1"), new AssemblyItem(), part, new PartItem() });

            var section = Assert.IsType<TSection_Profile_I_Type>(accessory.PartProfile);
            Assert.Equal(100.0, section.OverallDepth);
            Assert.Equal(100.0 - 10 - 12, section.InternalDepth);
        }
    }
}
