namespace Jalvavel.Processes.Plm.ProductionTree.Legacy
{
    public static partial class ProductionTreeHelperV1
    {
    }
}
