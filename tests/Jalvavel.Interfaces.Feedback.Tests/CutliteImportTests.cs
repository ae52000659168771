using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using Jalvavel.Interfaces.Feedback.Cutlite.Import;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using NormeLin.Base.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Feedback.Tests
{
    // The Cutlite import reads the closed work reports from the cutting machine's PostgreSQL database (Npgsql) and writes
    // feedback rows into the PLM database; its worker stops earlier, at the hidden strings (see below).
    public class CutliteImportTests
    {
        [Fact]
        public void A_run_starts_its_worker_and_stops_at_the_hidden_strings_of_the_culture_before_connecting()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Feedback.dll"));
            // The import carries no link id: the program finds it among the links without one.
            var import = (Import)loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataImport, -1).Single(i => i.TypeObject.FullName == typeof(Import).FullName).GetInstance();
            Assert.Equal("Cutlite", import.Name);
            import.LinkData = new Link_Row(new DataTable());
            import.SetOptions(new ImportOptions { WorkstationName = "", MachineConnectionString = "Host=127.0.0.1;Port=<Port>;Database=smp_db" });
            RunWorkerCompletedEventArgs completed = null;
            var done = new ManualResetEventSlim();
            import.Completed += (sender, e) => { completed = (RunWorkerCompletedEventArgs)e; done.Set(); };

            import.Run(new string[0], null);

            // The worker first takes the program's culture (Variables.Culture), whose language list is read through the
            // hidden-string runtime; the encrypted resource did not come, so the run ends there, before any connection.
            Assert.True(done.Wait(TimeSpan.FromSeconds(30)));
            Assert.IsType<TypeInitializationException>(completed.Error);
            Assert.Null(import.LastException);
        }

        [Fact]
        public void The_options_screens_restore_button_puts_the_default_machine_settings_into_the_options_and_the_fields()
        {
            var options = new ImportOptions { Port = 1, DataBaseName = "X" };
            using (var manager = new FormImportOptionsManager(options, false))
            {
                manager.Load();
                manager.Form.Show();

                manager.Form.btnRestoreDefault.PerformClick();
                manager.Form.Close();

                Assert.Equal(5437u, options.Port);
                Assert.Equal("CutLITE", options.DataBaseName);
                Assert.Equal(options.MachineConnectionString, manager.Form.tbMachineConnectionString.Text);
            }
        }

        [Fact]
        public void The_machine_connection_string_gets_the_port_and_keeps_the_host_when_no_workstation_is_named()
        {
            var options = new ImportOptions { MachineConnectionString = "Host=<POSTGRESQLHOST>;Port=<POSTGRESQL.PORT>;Database=smp_db", Port = 5440, WorkstationName = " " };

            Assert.Equal("Host=<POSTGRESQLHOST>;Port=5440;Database=smp_db", Import.FormatMachineConnectionString(options));
        }
    }
}
