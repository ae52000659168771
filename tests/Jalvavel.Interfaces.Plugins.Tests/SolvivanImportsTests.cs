using System;
using System.Reflection;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Solvivan's job import (PNI fabrication jobs) and stock import (PNI stock for the nestings): the loader
    // finds each by its link type; each asks the licence manager in its constructor, whose type initializer needs the licence
    // library (lsapiw32), which is not here, so building stops there, before anything of theirs runs.
    public class SolvivanImportsTests
    {
        [Fact]
        public void The_loader_finds_the_job_import_whose_building_stops_at_the_licence_manager()
        {
            AssertStopsAtLicenceManager(LinkType.FabricationJobImport, typeof(global::Jalvavel.Interfaces.Solvivan.JobImport.JobImport));
        }

        [Fact]
        public void The_loader_finds_the_stock_import_whose_building_stops_at_the_licence_manager()
        {
            AssertStopsAtLicenceManager(LinkType.NestingStockImport, typeof(global::Jalvavel.Interfaces.Solvivan.StockImport.StockImport));
        }

        private static void AssertStopsAtLicenceManager(LinkType linkType, Type linkClass)
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.Solvivan"));

            Assert.NotNull(loader);
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(linkType, -1));
            Assert.Equal(linkClass.FullName, item.TypeObject.FullName);
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.Equal("VelviLor.Manager", Assert.IsType<TypeInitializationException>(error.InnerException).TypeName);
        }
    }
}
