namespace Jalvavel.Processes.Plm.ProductionTree
{
    public enum TransformErrorType
    {
        Length
    }
}
