using System;
using System.Collections.Generic;
using System.Data;

namespace NormeLin.Plm.Production
{
    /// <summary>
    /// Routines that the pieces of ProcessProductionManager call and that came without a body. The two look-ups
    /// whose names and callers show what they do are written; the others throw.
    /// </summary>
    public partial class ProcessProductionManager
    {
        // The processing of the entity on the workstation (the first one), or null.
        private Processing_Row GetProcessingRow(int pdeId, int wsId)
        {
            return processProductionData.ProcessingTable.SelectFirst("PDE_ID = " + pdeId + " AND WS_ID = " + wsId);
        }

        // The tools of a processing: the TOL_ID of its tooling rows.
        private List<int> GetToolsOfProcessing(Processing_Row processingRow)
        {
            List<int> tools = new List<int>();
            foreach (DataRow row in processProductionData.ProcessingToolingTable.SelectDataRows("PCS_ID = " + ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(processingRow.PCS_ID, 0)))
                tools.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row["TOL_ID"], 0));
            return tools;
        }

        // The other version's names for the events this class raises, and the step ids the export collects.
        private NestbarUpdateHandler NestbarUpdated => NestbarUpdate;
        private readonly List<int> exportClearedProcessingIds = new List<int>();

        private void dwayNoLongerActive(ProductionEntity productionEntity, int way, int tolId, int wscutId)
        {
            throw new NotSupportedException("ProcessProductionManager.dwayNoLongerActive: its body did not come with the commit");
        }

        // The core overload the other MoveProductionEntity overloads hand on to (the ninth argument, "no extra
        // processing" at every call, is taken as a processing row).
        public void MoveProductionEntity(ProductionEntity productionEntity, int wsIdSrc, int wsIdDest, int qty, bool reinit, List<WayQuantity> bradavanWay, List<int> bradavanWs, Processing_Row processingSrc, Processing_Row processingExtra, bool possibleQuantity)
        {
            throw new NotSupportedException("ProcessProductionManager.MoveProductionEntity: its body did not come with the commit");
        }

        // Another version's four-argument move that 053's send-to-production screen calls; which reinit it stands for is
        // shown nowhere (its callers pass both true and false to the five-argument one), so it throws.
        public void MoveProductionEntity(ProductionEntity productionEntity, int wsIdSrc, int wsIdDest, int qty)
        {
            throw new NotImplementedException("ProcessProductionManager.MoveProductionEntity(4 arguments): its reinit is shown nowhere");
        }

        private Dictionary<int, int> GetChildren(ProductionEntity productionEntity, int wsId, int qty, bool contractWsTo, bool contractWsFrom, List<int> bradavanWsExtStopDone, out List<int> bradavanProcessingFilter, ref Processing_Row processingRow)
        {
            throw new NotSupportedException("ProcessProductionManager.GetChildren: its body did not come with the commit");
        }

        private void InitProgress(ProductionEntity productionEntity, int wsId, int qty, bool contractWsTo, bool contractWsFrom, List<int> bradavanWsExtStopDone, out List<int> bradavanWscut, ref Processing_Row processingRow)
        {
            throw new NotSupportedException("ProcessProductionManager.InitProgress: its body did not come with the commit");
        }

        private void PrepareProcessing()
        {
            throw new NotSupportedException("ProcessProductionManager.PrepareProcessing: its body did not come with the commit");
        }

        private void Run(object sender, NestbarUpdateEventArgs e)
        {
            throw new NotSupportedException("ProcessProductionManager.Run: its body did not come with the commit");
        }

        private List<int> ExtractWsForRange(Processing_Row processingRow, List<int> bradavanWsOnWay)
        {
            throw new NotSupportedException("ProcessProductionManager.ExtractWsForRange: its body did not come with the commit");
        }

        private void CreateNestBar(List<int> bradavanPdeTpl)
        {
            throw new NotSupportedException("ProcessProductionManager.CreateNestBar: its body did not come with the commit");
        }

        private void ChangeBradavanWscutToDisableAndChangeQty(Processing_Row processingRow, out List<int> bradavanWscut)
        {
            throw new NotSupportedException("ProcessProductionManager.ChangeBradavanWscutToDisableAndChangeQty: its body did not come with the commit");
        }
    }
}
