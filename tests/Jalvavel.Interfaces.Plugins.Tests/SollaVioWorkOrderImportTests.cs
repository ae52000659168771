using System.IO;
using Jalvavel.Interfaces.Job.SollaVio.ImpC.File;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 034: the SollaVio job imports (over the API: FabJob; from a work-order file: ImpC). Building or running
    // them asks the licence manager first (native library, not here), so the tests stop at the loader and at the
    // work-order file the import reads.
    public class SollaVioWorkOrderImportTests
    {
        private const string WorkOrder =
            "<SollaVioWorkOrder xmlns=\"http://www.sollavio.com/XML_Schemas/SollaVioWorkOrder0101.xsd\">" +
            "<WorkOrderID>WO17</WorkOrderID>" +
            "<WorkOrderParts><WorkOrderPart><JobNumber>j100</JobNumber><Sequence>S1</Sequence><MainMark>B1</MainMark>" +
            "<PieceMark>p1</PieceMark><Quantity>3</Quantity><WorkPackageNumber>WP2</WorkPackageNumber></WorkOrderPart></WorkOrderParts>" +
            "<AvailableInventory><InventoryItem><ID>7</ID><Quantity>ANY</Quantity><Shape>W</Shape>" +
            "<Dimensions Metric=\"false\">8X31</Dimensions><Grade>A992</Grade><Length UOM=\"in\">240</Length>" +
            "<Width UOM=\"MM\">150</Width></InventoryItem></AvailableInventory>" +
            "</SollaVioWorkOrder>";

        [Fact]
        public void The_loader_lists_the_api_job_import_and_the_work_order_import_under_its_link_identifier_0()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.SollaVio.API"));
            // The API job import (FabJob) carries no link identifier; the work-order file import is [LinkObjectInfo(0)].
            LinkTypeObject api = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobImport, -1));
            Assert.Equal(typeof(Jalvavel.Interfaces.SollaVio.API.FabJob.Import.Import).FullName, api.TypeObject.FullName);
            LinkTypeObject workOrder = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabricationJobImport, 0));
            Assert.Equal(typeof(Jalvavel.Interfaces.Job.SollaVio.ImpC.Import.Import).FullName, workOrder.TypeObject.FullName);
        }

        [Fact]
        public void A_work_order_without_cnc_data_reads_into_its_parts_and_inventory_and_imports_without_dstv()
        {
            string path = Path.Combine(Path.GetTempPath(), "a064-workorder.xml");
            File.WriteAllText(path, WorkOrder);

            fsSollaVioWorkOrder wo = fsSollaVioWorkOrder.LoadFromFile(path);

            Assert.Equal("WO17", wo.WorkOrderID);
            fsWorkOrderPart part = Assert.Single(wo.WorkOrderParts);
            Assert.Equal(new[] { "j100", "S1", "B1", "p1", "WP2" }, new[] { part.JobNumber, part.Sequence, part.MainMark, part.PieceMark, part.WorkPackageNumber });
            Assert.Equal(3, part.Quantity);
            Assert.True(wo.IsImporWithoutDSTV);
            fsInventoryItem bar = Assert.Single(wo.AvailableInventory);
            Assert.Equal("8X31", bar.Dimensions.Value);
            Assert.Equal(fsUOM.@in, bar.Length.UOM);
            Assert.Equal(240m, bar.Length.Value);
            Assert.Equal(Unite.Imperial, bar.Length.GetUnit());
            Assert.Equal(150m, bar.Width.Value);
            Assert.Null(bar.PlateThickness);
        }
    }
}
