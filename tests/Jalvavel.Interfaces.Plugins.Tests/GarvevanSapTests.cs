using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Interfaces.Garvevan.Sap;
using SapFeedback = Jalvavel.Interfaces.Garvevan.Sap.FeedbackImport;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Of the five links of 057 (the production-order and stock imports, the feedback import and export, the job export) the
    // feedback import is in; the others are still out of the build (their reasons are in the part's project file). Its run
    // asks SAP and the PLM database, so here the loader builds it and its options are written and read back as the program
    // stores them. The SAP client and the connection control's test are in (GarvevanSapClientTests). These tests also run
    // the rules the jobs rest on that are built: the piece code the package feedback takes its workshop and position from,
    // and the quantities the feedback import counts per production order.
    public class GarvevanSapTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Garvevan.Sap";

        [Fact]
        public void The_loader_finds_only_the_feedback_import_whose_options_are_written_and_read_back()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.Empty(loader.LinkObjectCollection.GetItems(new List<LinkType>
            {
                LinkType.ProjectImport, LinkType.NestingStockImport, LinkType.FabricationJobExport, LinkType.FeedbackDataExport
            }));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FeedbackDataImport, -1));
            Assert.Equal(typeof(SapFeedback.Import).FullName, item.TypeObject.FullName);
            // Building it stops at the licence manager, as for the other feedback imports here.
            Assert.IsType<TargetInvocationException>(Record.Exception(() => Activator.CreateInstance(item.TypeObject, true)));

            var import = (SapFeedback.Import)FormatterServices.GetUninitializedObject(item.TypeObject);
            import.SetOptions(new SapFeedback.ImportOptions { Division = "D100", TimeStamp = new DateTime(2024, 5, 6, 7, 8, 9) });
            var reloaded = (SapFeedback.Import)FormatterServices.GetUninitializedObject(item.TypeObject);
            reloaded.DeserializeOptions(import.SerializeOptions());
            var options = Assert.IsType<SapFeedback.ImportOptions>(reloaded.GetOptions());
            Assert.Equal("D100", options.Division);
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), options.TimeStamp);
            Assert.NotNull(options.ConnectionOptions);

            // Options of another link are refused; unreadable text gives fresh options.
            Assert.Throws<ArgumentOutOfRangeException>(() => reloaded.SetOptions(new Jalvavel.Interfaces.Garvevan.Sap.FeedbackExport.ExportOptions()));
            reloaded.DeserializeOptions("<not options/>");
            Assert.Null(((SapFeedback.ImportOptions)reloaded.GetOptions()).Division);
        }

        [Fact]
        public void A_piece_code_splits_into_position_order_workshop_and_material_and_empty_segments_are_dropped()
        {
            SpPartCode code = SpPartCode.FromPceCod(" 42_1000123_W1_S355 ");
            Assert.Equal("42", code.Position);
            Assert.Equal("1000123", code.OdP);
            Assert.Equal("W1", code.Workshop);
            Assert.Equal("S355", code.Material);

            SpPartCode shifted = SpPartCode.FromPceCod("P1__W");
            Assert.Equal("W", shifted.OdP);
            Assert.Null(shifted.Workshop);
            Assert.Equal("P1_W__", shifted.ToString());
        }

        [Fact]
        public void The_import_flag_counts_good_and_faulty_quantities_from_an_empty_row()
        {
            var table = new DataTable();
            foreach (string column in new[] { "MOI_ODP", "MOI_WS", "MOI_QTY", "MOI_QTY_ERR" })
                table.Columns.Add(column);
            var row = new GarvevanOdpImpFlag_Row(table);

            row.IncrementQuantity(3);
            row.IncrementQuantity(2);
            row.IncrementErrorQuantity(1);

            Assert.Equal("5", row.MOI_QTY.ToString());
            Assert.Equal("1", row.MOI_QTY_ERR.ToString());
        }
    }
}
