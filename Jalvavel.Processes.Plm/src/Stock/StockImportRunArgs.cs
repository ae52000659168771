/*
 * Holds two lock-release flags fixed at construction. Both setters are internal, so code outside
 * the assembly can set them only through the constructor.
 */
namespace Jalvavel.Processes.Plm.Stock
{
    /// <summary>
    /// Args for stock import run
    /// </summary>
    public class StockImportRunArgs
    {
        #region Properties

        public bool ReleaseLocks { get; internal set; }
        public bool ForceRelease { get; internal set; }

        #endregion

        #region Constructors

        public StockImportRunArgs(bool releaseLocks, bool forceRelease)
        {
            ForceRelease = forceRelease;
            ReleaseLocks = releaseLocks;
        }

        #endregion

    }
}
