namespace NormeLin.Plm.OptimizeCuttingView
{
    public partial class OptimizeCutting
    {
        // Column names of the part GUID table (OptimizeCuttingViewTable.DtFabdetGuid) that the cut-to-length piece reads; nothing
        // shows their names: each is named after itself (chosen).
        private const string FAB_DIM_ASSEMBLYGUID = "FAB_DIM_ASSEMBLYGUID";
        private const string FAB_DIM_ASSEMBLYID = "FAB_DIM_ASSEMBLYID";
        private const string FAB_DIM_ASSEMBLYNAME = "FAB_DIM_ASSEMBLYNAME";
        private const string FAB_DIM_DRAWINGID = "FAB_DIM_DRAWINGID";
        private const string FAB_DIM_DRAWINGNAME = "FAB_DIM_DRAWINGNAME";
        private const string FAB_DIM_JOBID = "FAB_DIM_JOBID";
        private const string FAB_DIM_KEYDIM_ID = "FAB_DIM_KEYDIM_ID";
        private const string FAB_DIM_KEYRIGHT_ID = "FAB_DIM_KEYRIGHT_ID";
        private const string FAB_DIM_PARTGUID = "FAB_DIM_PARTGUID";
        private const string FAB_DIM_PREASSI_ID = "FAB_DIM_PREASSI_ID";
        private const string FAB_DIM_QTY = "FAB_DIM_QTY";
        private const string FAB_DIM_QTY_USE = "FAB_DIM_QTY_USE";
    }
}
