using System;
using System.Reflection;
using Jalvavel.Interfaces.Telvabex.FeedbackImport;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // The Telvabex feedback import moves each remonte file to its work name and runs BtrieveRemonteProcess on it, which asks the
    // remoting host (Jalvavel.Win32, which the program starts, over the Btrieve engine) for its record reader and saves the records
    // through 030's Feedbacks data set in the PLM database. Building the import stops at the licence manager; without a started
    // host the process stops at RemotingManager.RemotingControl.
    public class TelvabexFeedbackImportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Telvabex.FeedbackImport";

        [Fact]
        public void The_loader_lists_the_feedback_import_whose_building_stops_at_the_licence_manager()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataImport, -1));
            Assert.Equal(typeof(Import).FullName, item.TypeObject.FullName);

            // GetInstance then searches the loaded assemblies for a copy of the type, where ElnoRa's WPF types do not load under Mono.
            var error = Assert.IsType<TargetInvocationException>(Record.Exception(() => Activator.CreateInstance(item.TypeObject)));
            Assert.IsType<TypeInitializationException>(error.InnerException);
        }

        [Fact]
        public void Without_the_remoting_host_the_process_aborts_and_still_gives_a_failed_result()
        {
            Exception aborted = null;
            using (var process = new BtrieveRemonteProcess())
            {
                process.Aborted += (s, e) => aborted = e.Exception;

                BtrieveRemonteProcessResult result = process.Run(new BtrieveRemonteProcessArgs { CompanyId = 1, RemonteFilePath = "remonte_wrk.dat" });

                Assert.False(result.Ok);
                Assert.Equal(0, result.NbProcessed);
            }
            Assert.IsType<NullReferenceException>(aborted);
            Assert.Contains("RemotingManager.get_RemotingControl", aborted.StackTrace);
        }

        [Fact]
        public void The_options_screen_opens_on_the_links_options()
        {
            var options = new ImportOptions();
            var manager = new FormImportOptionsManager(options, false);
            try
            {
                manager.Load();
                Assert.Same(options, manager.Form.bsOptions.DataSource);
            }
            finally
            {
                ((IDisposable)manager).Dispose();
            }
        }
    }
}
