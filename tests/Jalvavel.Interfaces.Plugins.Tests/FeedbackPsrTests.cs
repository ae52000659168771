using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web.Http;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Psr;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // The loader finds the production status report export; building it stops at its constructor's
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

        [Fact]
        public void The_web_api_link_maps_its_controller_and_reads_a_report_body_as_the_interface_service_hosts_it()
        {
            var api = Assert.IsAssignableFrom<ILinkWebApi>(PluginLoader.Load(Plugin, LinkType.WebApi));
            Assert.Equal(typeof(Jalvavel.Interfaces.Feedback.Psr.WebApi.PsrController), api.ControlerType);

            var config = new HttpConfiguration();
            api.MapRoutes(config.Routes);
            api.Configure(config);
            Assert.Equal("Psr/{action}", config.Routes["Psr"].RouteTemplate);

            const string xml = "<?xml version=\"1.0\"?><PSRFile><Program>Ext</Program></PSRFile>";
            using (var body = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                var psr = (ProductionStatusReport)config.Formatters.XmlFormatter.ReadFromStreamAsync(typeof(ProductionStatusReport), body, null, null).Result;
                Assert.Equal("Ext", psr.Program);
            }
        }

        [Fact]
        public void A_report_asked_for_with_a_date_that_does_not_read_as_a_date_is_answered_bad_request()
        {
            var controller = new Jalvavel.Interfaces.Feedback.Psr.WebApi.PsrController();

            var result = controller.ExportPsr("not a date");

            Assert.Equal(System.Net.HttpStatusCode.BadRequest, result.Response.StatusCode);
        }
    }
}
