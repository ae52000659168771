using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Jalvavel.Interfaces.Alnelix.Base;
using Jalvavel.Interfaces.Alnelix.Data;
using Jalvavel.Interfaces.Alnelix.JobExport;
using Jalvavel.Interfaces.Alnelix.ProjectImport;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Interfaces.BeltaDex;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Alnelix: the project import reads the ERP's work orders from the SQL Server database its options
    // name and turns each into a part through 156's BeltaDexFileProcess (whose converter no piece holds); the job export
    // writes the nested parts as part programs into that database. Building the import stops under Mono at its
    // BackgroundImport's worker form (user32), building the export at the licence manager (VelviLor.Manager, over the
    // missing native Sentinel library); both runs check the licence first. What runs before: the loader's listing, the
    // options and their screen with its connection box. Passwords go through ValvoNia.Single's cipher, whose key did not
    // come (it throws), so no password is set here.
    public class AlnelixTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Alnelix";

        [Fact]
        public void The_loader_finds_the_project_import_and_the_job_export_whose_building_stops_before_their_runs()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject import = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, -1));
            LinkTypeObject export = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobExport, -1));
            Assert.Equal(typeof(Import).FullName, import.TypeObject.FullName);
            Assert.Equal(typeof(Export).FullName, export.TypeObject.FullName);

            // GetInstance fails; after the constructor's error it searches the loaded assemblies, and which error comes out
            // depends on their order under Mono, so the constructors are called as it calls them.
            Assert.NotNull(Record.Exception(() => import.GetInstance()));
            Assert.IsType<EntryPointNotFoundException>(Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(import.TypeObject)).InnerException);
            Assert.IsType<TypeInitializationException>(Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(export.TypeObject)).InnerException);
        }

        [Fact]
        public void The_import_options_start_before_any_order_and_keep_the_last_order_and_connection_through_their_xml()
        {
            var options = new ImportOptions();
            Assert.Equal(-1, options.LastERPOrderId);
            Assert.True(options.ShiftSlots && options.SaveAfterRun && options.TransformBogieCenterlineAsMark);
            Assert.Equal(SlotOrientation.Horizontal, options.TopFlangeSlotOrientation);

            options.LastERPOrderId = 41;
            options.ConnectionOptions.Server = "127.0.0.1";
            options.ConnectionOptions.Database = "ERP";
            var back = Assert.IsType<ImportOptions>(LinkDllLoader.Deserialize(LinkDllLoader.Serialize(options), typeof(ImportOptions)));

            Assert.Equal(41, back.LastERPOrderId);
            Assert.Equal("127.0.0.1\\ERP", back.ConnectionOptions.ToDbString());
        }

        [Fact]
        public void The_export_options_screen_opens_on_the_connection_and_keeps_the_dialog_open_without_a_server()
        {
            // The lengths are left at 0: a measure box given another value names its property through 038's hidden strings.
            var options = new ExportOptions { ToolOverlap = 0, NotchLength1 = 0, NotchLength2 = 0 };
            options.ConnectionOptions.Database = "PROD";
            using (var manager = new FormExportOptionsManager(options, false))
            {
                manager.Load();
                manager.Form.Show();
                Assert.Same(manager.Form.tiConnection, manager.Form.tsGeneral.SelectedTab);
                Assert.Equal("PROD", manager.Form.connectionOptionsControl1.tbDatabaseName.Text);
                Assert.Equal("352", manager.Form.tbCode1.Text);

                // OK (the manager's Accept) checks the connection's server and database first.
                MethodInfo accept = manager.GetType().GetMethod("Accept", BindingFlags.Instance | BindingFlags.NonPublic);
                accept.Invoke(manager, null);
                Assert.NotEqual(System.Windows.Forms.DialogResult.OK, manager.Form.DialogResult);

                manager.Form.connectionOptionsControl1.tbServer.Text = "127.0.0.1";
                accept.Invoke(manager, null);
                Assert.Equal(System.Windows.Forms.DialogResult.OK, manager.Form.DialogResult);
            }
            Assert.Equal("127.0.0.1", options.ConnectionOptions.Server);
        }

        [Fact]
        public void The_import_options_screen_edits_the_import_options()
        {
            var options = new ImportOptions { ToolOverlap = 0, NotchLength1 = 0, NotchLength2 = 0 };
            using (var manager = new FormImportOptionsManager(options, false))
            {
                manager.Load();
                manager.Form.Show();
                Assert.False(manager.Form.grpPiece.Visible);
                manager.Form.connectionOptionsControl1.chbServerIntegretedSecurity.Checked = true;
                Assert.False(manager.Form.connectionOptionsControl1.tbUser.Enabled);
                manager.Form.Close();
            }
            Assert.True(options.ConnectionOptions.IntegratedSecurity);
        }

        [Fact]
        public void An_erp_order_names_its_id_work_order_part_chassis_and_hole_pattern()
        {
            var table = new System.Data.DataTable();
            foreach (var column in new[] { "ID", "WorkOrder", "PartCode", "ChassisNumber", "HolePatternNumber" })
            {
                table.Columns.Add(column);
            }
            var row = new ERPOrder_Row(table.Rows.Add("7", "W1", "P9", "C3", "2"));

            Assert.Equal("7.W1:P9<->C3e2", row.ToString());
        }

        [Fact]
        public void The_connection_setting_read_from_the_options_xml_names_the_server_and_database_trimmed()
        {
            const string xml = "<ConnectionOptions Name=\"Prod\"><Server> SRV01 </Server><Database>PLM </Database><User>sa</User><IntegratedSecurity>true</IntegratedSecurity></ConnectionOptions>";

            var connection = (ConnectionOptions)new XmlSerializer(typeof(ConnectionOptions)).Deserialize(new StringReader(xml));

            Assert.Equal("Prod", connection.Name);
            Assert.True(connection.IntegratedSecurity);
            Assert.Equal("SRV01\\PLM", connection.ToDbString());
            Assert.Equal(string.Empty, new ConnectionOptions { Server = "SRV01" }.ToDbString());
        }
    }
}
