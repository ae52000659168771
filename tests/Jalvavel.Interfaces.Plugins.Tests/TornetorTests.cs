using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Jalvavel.Interfaces.Tornetor.CustomerImport;
using Jalvavel.Interfaces.Tornetor.FeedbackExport;
using Jalvavel.Interfaces.Tornetor.ProjectExport;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Base.Enums;
using VelviLor;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Tornetor (122): the loader finds the customer import (ODBC to the PLM customers), the project
    // export (list file and ODBC cycle rows) and the feedback export (ODBC). Building any of them stops at its
    // constructor's first line, the licence manager (VelviLor.Manager, over the missing native Sentinel library); past it,
    // the exports refuse without a valid licence, and the import reads its ODBC query, then the PLM database's customers
    // and addresses (whose column names are hidden strings). These tests run each link up to the licence check.
    public class TornetorTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Tornetor";

        [Fact]
        public void The_loader_finds_the_customer_import_whose_building_stops_at_the_licence_manager()
        {
            AssertStopsAtLicenceManager(Find(LinkType.FeedbackDataImport, typeof(CustomerImport)));
        }

        [Fact]
        public void The_loader_finds_the_project_export_whose_building_stops_at_the_licence_manager()
        {
            AssertStopsAtLicenceManager(Find(LinkType.ProjectExport, typeof(ProjectExport)));
        }

        [Fact]
        public void The_loader_finds_the_feedback_export_whose_building_stops_at_the_licence_manager()
        {
            AssertStopsAtLicenceManager(Find(LinkType.FeedbackDataExport, typeof(FeedbackExport)));
        }

        [Fact]
        public void Stored_options_keep_the_last_run_and_reset_gives_back_the_default_connection()
        {
            var lastRun = new DateTime(2024, 5, 6, 10, 0, 0);
            string xml = LinkDllLoader.Serialize(new CustomerImportOptions { OdbcConnection = "DSN=erp", LastRun = lastRun, Interval = 60 });
            var options = (CustomerImportOptions)LinkDllLoader.Deserialize(xml, typeof(CustomerImportOptions));
            Assert.Equal(lastRun, options.LastRun);
            Assert.Equal(60, options.Interval);
            Assert.Equal("DSN=erp", options.OdbcConnection);

            using (var manager = new FormCustomerImportOptionsManager(options, false))
            {
                manager.Load();
                manager.Form.Show();
                Assert.Equal("DSN=erp", manager.Form.tbOdbc.Text);
                manager.Form.btnReset.PerformClick();
                Assert.Equal(new CustomerImportOptions().OdbcConnection, manager.Form.tbOdbc.Text);
                manager.Form.Close();
            }
            Assert.Equal(new CustomerImportOptions().OdbcConnection, options.OdbcConnection);
        }

        [Fact]
        public void Without_a_valid_licence_the_project_export_tells_the_user_and_writes_nothing()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tornetor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var threading = new RecordingThreading();
                Unbuilt<ProjectExport>().Run(null, threading, dir, null);

                Assert.Equal(1, threading.Invoked);
                Assert.Empty(Directory.GetFiles(dir));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Without_a_valid_licence_the_feedback_export_refuses_to_run()
        {
            Assert.Throws<ProtectException>(() => Unbuilt<FeedbackExport>().Run(null, new RecordingThreading(), Path.GetTempPath(), null));
        }

        private static LinkTypeObject Find(LinkType type, Type expected)
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(type, -1));
            Assert.Equal(expected.FullName, item.TypeObject.FullName);
            return item;
        }

        private static void AssertStopsAtLicenceManager(LinkTypeObject item)
        {
            // GetInstance fails; after the constructor's error it searches the loaded assemblies, and which error comes out
            // depends on their order under Mono, so the constructor's cause is checked by calling it as GetInstance does.
            Assert.NotNull(Record.Exception(() => item.GetInstance()));
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<TypeInitializationException>(error.InnerException);
        }

        // The link as its constructor leaves it when the licence manager is not initialized (no licence information).
        private static T Unbuilt<T>()
        {
            return (T)FormatterServices.GetUninitializedObject(typeof(T));
        }

        /// <summary>Counts what an export hands to the export window's thread (a message box), without showing it.</summary>
        private sealed class RecordingThreading : IExportThreadingManager
        {
            public int Invoked;
            public bool CancellationPending => false;
            public bool CanLog => true;
            public Control Control => null;
            public bool LogEnabled { get; set; } = true;
            public bool WorkerReportsProgress => true;
            public void AddLogMessage(string message) { }
            public void AddLogMessage(Exception exception) { }
            public void ReportProgress(int percentProgress) { }
            public void SetExportName(string exportName, bool reportProgress) { }
            public void ShowLog(bool autoclose) { }
            public void InvokMethod(MethodInvoker methodInvoker) { Invoked++; }
        }
    }
}
