using System.Reflection;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using Xunit;
using FabjobExport = Jalvavel.Interfaces.Dalsanix.FabjobExport;
using NestingExport = Jalvavel.Interfaces.Dalsanix.NestingExport;
using StockImport = Jalvavel.Interfaces.Dalsanix.StockImport;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Building any of the three links stops at its constructor's first line, the licence manager (VelviLor.Manager, over
    // the missing native Sentinel library). Past it, both exports read their job from the database; the files they write
    // (Nesting, Fabjob) and the stock service's request and reply (ServiceParam, ServiceResponse) take the program's culture
    // (Variables.Culture, whose language list is a hidden string) when first used, and the stock import's options and its
    // request's default warehouse are hidden strings too (c.ae): the encrypted resource did not come with the commit.
    public class DalsanixTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Dalsanix";

        [Fact]
        public void The_loader_lists_the_stock_import_and_the_two_job_exports_by_their_ids()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.Equal(typeof(StockImport.Import).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.NestingStockImport, -1)).TypeObject.FullName);
            Assert.Equal(typeof(NestingExport.Export).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobExport, 0)).TypeObject.FullName);
            Assert.Equal(typeof(FabjobExport.Export).FullName, Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobExport, 1)).TypeObject.FullName);
        }

        [Fact]
        public void The_nesting_export_options_screen_shows_both_options_and_writes_the_changes_back()
        {
            var options = new NestingExport.ExportOptions();
            using (var manager = new NestingExport.FormExportOptionsManager(options, false))
            {
                manager.Load();
                manager.Form.Show();
                CheckBoxX chooseFileName = Field(manager.Form, "chbChooseFileName");
                CheckBoxX renameProfile = Field(manager.Form, "chbRenameProfile");
                Assert.True(chooseFileName.Checked);
                Assert.False(renameProfile.Checked);

                chooseFileName.Checked = false;
                renameProfile.Checked = true;
                manager.Form.Close();
            }

            Assert.False(options.CanChooseFileName);
            Assert.True(options.RenameProfile);
        }

        private static CheckBoxX Field(NestingExport.FormExportOptions form, string name)
        {
            return (CheckBoxX)typeof(NestingExport.FormExportOptions).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }
    }
}
