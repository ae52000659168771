using System;
using System.Reflection;
using Jalvavel.Interfaces.Job.Fabtrol;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Fabtrol (113): the Fabtrol job import (with its options, nesting editor and project correspondence
    // screens) is in beside the feedback export. It reads the nesting solution file (FabtrolFile, tested in FabtrolTests) and
    // builds one job a file; its run checks the licence first, and numbers the job with a counter whose name nothing shows
    // (StandardLinksNames.FABTROL_NESTING throws, and the import logs that for the file).
    public class FabtrolJobImportTests
    {
        [Fact]
        public void The_loader_finds_the_job_import_whose_building_stops_at_its_worker_form()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.Fabtrol"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobImport, -1));
            Assert.Equal(typeof(global::Jalvavel.Interfaces.Job.Fabtrol.Import).FullName, item.TypeObject.FullName);

            // Building it stops before its own constructor's licence check, in its base BackgroundImport's worker form (user32).
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
        }

        [Fact]
        public void A_project_correspondence_chosen_in_a_run_is_kept_in_the_stored_options()
        {
            // The run adds the Fabtrol project name the user matched to a project, and saves the options after it, so that the
            // next runs find the project without asking.
            var stored = new ImportOptions { Format = FabtrolJobImportFileFormat.XML };
            stored.ProjectCorrespondences.Add(new ProjectCorrespondence { ProjectFabtrol = "P-12", COM_ID = 42 });

            var options = (ImportOptions)LinkDllLoader.Deserialize(LinkDllLoader.Serialize(stored), typeof(ImportOptions));

            ProjectCorrespondence kept = Assert.Single(options.ProjectCorrespondences);
            Assert.Equal("P-12", kept.ProjectFabtrol);
            Assert.Equal(42, kept.COM_ID);
            Assert.Equal(FabtrolJobImportFileFormat.XML, options.Format);
        }
    }
}
