using System;
using System.IO;
using System.Reflection;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using Xunit;
using IfcApiImport = Jalvavel.Interfaces.Plm.Ifc_Api.Import;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The IFC-API import (it sends the IFC files to the back end's IFC conversion and maps the answer) is listed as the PLM
    // lists its project imports; building it stops at its background worker form (user32 under Mono), as the other imports do.
    public class IfcApiImportTests
    {
        [Fact]
        public void The_loader_lists_the_ifc_api_import_and_building_it_stops_at_the_worker_form()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, (int)Common.LinkObjectInfoId.Ifc_Api));
            Assert.Equal(typeof(IfcApiImport).FullName, item.TypeObject.FullName);
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
        }
    }
}
