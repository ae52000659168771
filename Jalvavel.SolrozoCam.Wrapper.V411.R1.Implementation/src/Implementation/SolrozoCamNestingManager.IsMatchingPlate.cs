/*
 * Checks whether a stock plate belongs to the stored format by comparing the plate's Id with
 * formatId.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, Wrapper.Interface.ISolrozoCamNestingManager
    {
        private sealed partial class r
        {
            internal bool IsMatchingPlate(Jalvavel.Solrozo.Base.Model.StockPlate plate)
            {
                // Only an exact Id match counts; no other plate property is compared.
                return plate.Id == formatId;
            }
        }
    }
}
