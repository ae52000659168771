using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Interfaces.Plm.Kiss.Import;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Collections;
using Xunit;
using LinkType = ValvoNia.Base.Enums.LinkType;
using KissImport = Jalvavel.Interfaces.Plm.Kiss.Import.Import;
using ImportOptions = Jalvavel.Interfaces.Plm.Kiss.Import.ImportOptions;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The KISS import (project import 3). Building it stops under Mono (its BackgroundImport's worker form, user32), and its run checks
    // the licence first; what its first pass writes in each CAM head comes from the file through the property mapping
    // (getPartDetailInfos), run here on a KISS file read by the import's own KissFile.
    public class KissImportTests
    {
        [Fact]
        public void The_loader_lists_the_KISS_import_and_building_it_stops_under_Mono()
        {
            var loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, (int)Common.LinkObjectInfoId.Kiss));
            Assert.Equal(typeof(KissImport).FullName, item.TypeObject.FullName);

            Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
        }

        [Fact]
        public void A_project_head_value_comes_from_the_header_field_its_mapping_names()
        {
            string path = Path.Combine(Path.GetTempPath(), "kiss_" + Guid.NewGuid().ToString("N") + ".kss");
            File.WriteAllLines(path, new[] { "KISS,1.1,TEST", "H,J7,BRIDGE,ACME,20260102,10:00:00,M,0", "D,DWG1,0,A1,P1,2,PL,10,S355,500,NONE,,P1,CC,1,1,1", "W,DWG1,0,TITLE,20260102,JD", "M,A1,1,ASM1,B,DESC,CC,1,1,1,1,1" });
            try
            {
                Type fileType = typeof(KissImport).Assembly.GetType("Jalvavel.Interfaces.Plm.Kiss.File.KissFile");
                object kissFile = Activator.CreateInstance(fileType, true);
                fileType.GetMethod("ReadFrom").Invoke(kissFile, new object[] { path });

                var options = new ImportOptions();
                options.Properties = new SortableBindingList<PropertyMapping>
                {
                    new PropertyMapping(PlmEntity.Drawing, PlmProperty.Description, KissEntity.Detail, KissProperty.DrawingNumber),
                    new PropertyMapping(PlmEntity.Project, PlmProperty.Description, KissEntity.Header, KissProperty.JobName),
                };
                var import = (KissImport)FormatterServices.GetUninitializedObject(typeof(KissImport));
                typeof(KissImport).GetField("importOptions", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(import, options);
                MethodInfo detail = typeof(KissImport).GetMethod("getPartDetailInfos", BindingFlags.NonPublic | BindingFlags.Instance);

                object part = Assert.Single((System.Collections.IEnumerable)fileType.GetProperty("Parts").GetValue(kissFile));

                Assert.Equal("BRIDGE", detail.Invoke(import, new object[] { PlmEntity.Project, PlmProperty.Description, part, kissFile, null }));
                Assert.Equal("DWG1", detail.Invoke(import, new object[] { PlmEntity.Drawing, PlmProperty.Description, part, kissFile, null }));
                Assert.Equal(string.Empty, detail.Invoke(import, new object[] { PlmEntity.Project, PlmProperty.Comment1, part, kissFile, null }));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void Dates_in_the_slashed_form_and_a_six_digit_time_are_read_as_the_header_gives_them()
        {
            string path = Path.Combine(Path.GetTempPath(), "kiss_" + Guid.NewGuid().ToString("N") + ".kss");
            File.WriteAllLines(path, new[] { "KISS,1.1,TEST", "H,J7,BRIDGE,ACME,2026/01/02,100000,M,0", "D,DWG1,0,A1,P1,2,PL,10,S355,500,NONE,,P1,CC,1,1,1", "W,DWG1,0,TITLE,2026/01/02,JD", "M,A1,1,ASM1,B,DESC,CC,1,1,1,1,1" });
            try
            {
                Type fileType = typeof(KissImport).Assembly.GetType("Jalvavel.Interfaces.Plm.Kiss.File.KissFile");
                object kissFile = Activator.CreateInstance(fileType, true);
                fileType.GetMethod("ReadFrom").Invoke(kissFile, new object[] { path });

                Assert.True((bool)fileType.GetProperty("IsValid").GetValue(kissFile));
                object header = fileType.GetProperty("Header").GetValue(kissFile);
                Assert.Equal(new DateTime(2026, 1, 2), header.GetType().GetProperty("CreatedDateTime").GetValue(header));
                Assert.Equal(new TimeSpan(10, 0, 0), header.GetType().GetProperty("CreatedTimeSpan").GetValue(header));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
