using System;
using Jalvavel.Interfaces.Bit.IxveNia;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Bit's stock import (IxveNia) reads the ERP's stock rows over an ODBC source, finds or creates
    // their profiles and materials in the PLM database and sends orders and deliveries to the back-end; before any of it
    // the run takes a whole-database lock in the PLM's lock table. None of these is on this machine, so the run stops
    // at the lock: the test runs the import's own rule for a failed run.
    public class BitStockImportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Bit";

        [Fact]
        public void A_failed_run_stamps_the_last_run_in_the_saved_options_so_the_service_waits_an_interval()
        {
            var import = (IFeedbackDataImport)PluginLoader.Load(Plugin, LinkType.FeedbackDataImport);
            import.DeserializeOptions("<ImportStockOptions><Interval>60</Interval></ImportStockOptions>");
            DateTime before = DateTime.Now;

            Assert.ThrowsAny<Exception>(() => import.Run(new string[0], null));

            var options = (ImportStockOptions)import.GetOptions();
            Assert.True(options.SaveAfterRun);
            Assert.InRange(options.LastRun, before, DateTime.Now);

            var again = (IFeedbackDataImport)PluginLoader.Load(Plugin, LinkType.FeedbackDataImport);
            again.DeserializeOptions(import.SerializeOptions());
            Assert.Equal(options.LastRun, ((ImportStockOptions)again.GetOptions()).LastRun);
            Assert.Equal(60, ((ImportStockOptions)again.GetOptions()).Interval);
        }

        [Fact]
        public void The_options_screen_edits_the_library_and_locks_the_last_run_date_once_a_run_is_stamped()
        {
            var options = new ImportStockOptions { LastRun = new DateTime(2026, 12, 1, 8, 0, 0) };
            using (var manager = new FormImportStockOptionsManager(options, false))
            {
                manager.Load();
                manager.Form.Show();
                Assert.False(manager.Form.dtLastRunDate.Enabled);
                manager.Form.Controls.Find("tbLibrary", true)[0].Text = "STOCKLIB";
                manager.Form.Close();
            }
            Assert.Equal("STOCKLIB", options.Library);
        }
    }
}
