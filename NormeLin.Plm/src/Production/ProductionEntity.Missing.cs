using System;
using System.Collections.Generic;
using System.Data;

namespace NormeLin.Plm.Production
{
    /// <summary>
    /// Routines that the pieces of ProductionEntity call and that came without a body; each throws.
    /// </summary>
    public abstract partial class ProductionEntity
    {
        // Places the processing of the quantity on the way, from the source processing.
        protected void Process(Processing_Row processingSrc, int qty, int mefId, List<int> bradavanUsi, int way, int wsWay, int level, bool usedProcessingSrcQuantity)
        {
            throw new NotSupportedException("ProductionEntity.Process: its body did not come with the commit");
        }

        protected void AddProcessForWay(Processing_Row processingSrc, int qty, int mefId, List<int> bradavanUsi, int pcsIdWs, int wayStart, int wsIdEnd, bool usedProcessingSrcQuantity)
        {
            throw new NotSupportedException("ProductionEntity.AddProcessForWay: its body did not come with the commit");
        }

        protected bool IsCutDoneBefore(int way, int level, List<int> bradavanToolingAlreadyDo)
        {
            throw new NotSupportedException("ProductionEntity.IsCutDoneBefore: its body did not come with the commit");
        }

        protected List<List<Grp_Ws_Way.WayValid_Row>> SplitChemin(List<Grp_Ws_Way.WayValid_Row> wsPath)
        {
            throw new NotSupportedException("ProductionEntity.SplitChemin: its body did not come with the commit");
        }

        protected void AdjustWayQuantities(int wsToId, DataRow wayValidRow, List<WayQuantity> originalChildWqty, List<WayQuantity> childWqty, bool isOriginalCase)
        {
            throw new NotSupportedException("ProductionEntity.AdjustWayQuantities: its body did not come with the commit");
        }

        protected bool IsWsTool(int pcsId)
        {
            throw new NotSupportedException("ProductionEntity.IsWsTool: its body did not come with the commit");
        }

        protected void DisableOblig(Processing_Row processingRow, int qty)
        {
            throw new NotSupportedException("ProductionEntity.DisableOblig: its body did not come with the commit");
        }

        protected void CreateProcessToolingRemovedCore(int newWsId, int tolId, WayQuantity wayQuantity, int level, int mefId, Processing_Row processingRowSrc, List<int> bradavanNewProcess)
        {
            throw new NotSupportedException("ProductionEntity.CreateProcessToolingRemovedCore: its body did not come with the commit");
        }

        protected void CompleteProcessing(Processing_Row processingRow, int qty)
        {
            throw new NotSupportedException("ProductionEntity.CompleteProcessing: its body did not come with the commit");
        }

        public static bool DefineByStandardQuantity(int pcsId)
        {
            throw new NotSupportedException("ProductionEntity.DefineByStandardQuantity: its body did not come with the commit");
        }

        protected bool WayTestIsRequired()
        {
            throw new NotSupportedException("ProductionEntity.WayTestIsRequired: its body did not come with the commit");
        }

        protected void SetErrors4Sim()
        {
            throw new NotSupportedException("ProductionEntity.SetErrors4Sim: its body did not come with the commit");
        }

        protected void LoadWaysByPe(int pdeId, DataRow processingRow, WayQuantity wayQuantity, List<WayQuantity> wayQuantityList, bool defineSrc)
        {
            throw new NotSupportedException("ProductionEntity.LoadWaysByPe: its body did not come with the commit");
        }

        protected void LoadWaysByPeProcessingSrc(int pdeId, DataRow processingRow, List<WayQuantity> wayQuantityList, bool defineSrc)
        {
            throw new NotSupportedException("ProductionEntity.LoadWaysByPeProcessingSrc: its body did not come with the commit");
        }
    }
}

namespace NormeLin.Plm.Production
{
    /// <summary>Routines that the pieces of ProductionEntity_Part call and that came without a body; each throws.</summary>
    public partial class ProductionEntity_Part
    {
        // Fields whose declarations came in no piece; their uses pin the types: the route keys LoadWayWs has
        // expanded, the subcontracted set SubContractWay fills and ProcessSubContractTooling reads, and the
        // tools AddToolingSubContract records for the parent.
        private List<string> loadedWayKeys = new List<string>();
        // The WPC_PROC value of the cutting steps of a way (chosen: nothing in the tree gives it).
        private const int WPC_PROC_CUT = 1;
        private HashSet<int> subContractIds;
        private List<int> parentSubContractToolIds = new List<int>();

        private void CreateWayValid(int way)
        {
            throw new NotSupportedException("ProductionEntity_Part.CreateWayValid: its body did not come with the commit");
        }

        private void RecursiveGetToolIdSrc(int pcsId, Dictionary<int, int> processTooling, int qty)
        {
            throw new NotSupportedException("ProductionEntity_Part.RecursiveGetToolIdSrc: its body did not come with the commit");
        }

        private void RecursiveAddTolingProcessTolingRow(int pcsId, int tolId, List<Processing_Tooling_Row> bradavanProcessToolingRow)
        {
            throw new NotSupportedException("ProductionEntity_Part.RecursiveAddTolingProcessTolingRow: its body did not come with the commit");
        }
    }
}
