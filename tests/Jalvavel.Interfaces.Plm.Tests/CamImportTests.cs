using System;
using System.IO;
using System.Reflection;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using CamImport = Jalvavel.Interfaces.Plm.Cam.Import;
using Cam3DImport = Jalvavel.Interfaces.Plm.Cam3D.Import;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // Building the CAM (3DCUT) import and the CAM3D import stops under Mono at their BackgroundImport's worker form (user32
    // GetActiveWindow). Past it, the CAM import's run stops at its first CAM header key (Variables.CAM_Key_ProfileName, a
    // hidden string whose id did not come), and the CAM3D import checks the TEKLAImport feature, then refuses every file: this
    // version's Cam3DFile.CheckVersion gives none of the statuses (Accepted, ...) the import tells apart.
    public class CamImportTests
    {
        private static LinkDllLoader Loader()
        {
            return LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
        }

        [Theory]
        [InlineData(0, typeof(CamImport))]
        [InlineData(10, typeof(Cam3DImport))]
        public void The_loader_lists_the_import_under_its_link_id_and_building_it_stops_at_the_worker_form(int linkId, Type type)
        {
            LinkTypeObject item = Assert.Single(Loader().LinkObjectCollection.GetItems(LinkType.ProjectImport, linkId));
            Assert.Equal(type.FullName, item.TypeObject.FullName);

            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
        }
    }
}
