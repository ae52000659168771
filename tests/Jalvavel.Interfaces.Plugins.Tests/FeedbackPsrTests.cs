using System;
using System.Reflection;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // The loader finds the production status report export (the web API link and its controller stay out: 082's
    // WorkstationMonitorReader and the controller's Link_Web_Data/SwaggerResponse); building it stops at its constructor's
    // first line, the licence manager (VelviLor.Manager, over the missing native Sentinel library). Its run reads the report
    // through 082's PsrCreator from the database, and its options screen did not come.
    public class FeedbackPsrTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Feedback.Psr.WebApi";

        [Fact]
        public void The_loader_finds_the_report_export_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataExport, -1));
            Assert.Equal(typeof(Jalvavel.Interfaces.Feedback.Psr.Export.Export).FullName, item.TypeObject.FullName);

            // GetInstance fails; after the constructor's error it searches the loaded assemblies, and which error comes out
            // depends on their order under Mono, so the constructor is called as it calls it.
            Assert.NotNull(Record.Exception(() => item.GetInstance()));
            Assert.IsType<TypeInitializationException>(Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject)).InnerException);
        }
    }
}
