using System;
using System.IO;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;
using EasyCheckExport = Jalvavel.Interfaces.Plm.EasyCheck.Export;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // Building the EasyCheck export stops at its constructor's licence lookup (VelviLor.Manager, over the missing native Sentinel
    // library); its run checks the EasyCheck feature first, then reads the job's or selection's assemblies from the PLM database
    // and writes their 3D previews. The test lists it as the PLM does.
    public class EasyCheckExportTests
    {
        [Fact]
        public void The_loader_lists_the_export_under_its_link_id()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectExport, 36));
            Assert.Equal(typeof(EasyCheckExport).FullName, item.TypeObject.FullName);
        }
    }
}
