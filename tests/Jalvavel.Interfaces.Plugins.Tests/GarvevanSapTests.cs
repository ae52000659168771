using System.Collections.Generic;
using System.Data;
using Jalvavel.Interfaces.Garvevan.Sap;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // The five links of 057 (the production-order and stock imports, the feedback import and export, the job export) are
    // still out of the build (their reasons are in the part's project file); so the loader opens the DLL and finds no link
    // in it. The SAP client and the connection control's test are in (GarvevanSapClientTests). These tests run the rules the jobs rest on that are built: the piece
    // code the package feedback takes its workshop and position from, and the quantities the feedback import counts per
    // production order.
    public class GarvevanSapTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Garvevan.Sap";

        [Fact]
        public void The_loader_opens_the_dll_and_finds_no_link_while_the_links_are_out()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            Assert.NotNull(loader);
            Assert.Empty(loader.LinkObjectCollection.GetItems(new List<LinkType>
            {
                LinkType.ProjectImport, LinkType.NestingStockImport, LinkType.FabricationJobExport,
                LinkType.FeedbackDataImport, LinkType.FeedbackDataExport
            }));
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
