/*
 * One project and the weight to assign to it, both required.
 */
namespace Jalvavel.Logic.Objects.Stock
{
    public interface IStockMovementProjectCreation : ILogicObject
    {
        int ProjectId { get; set; }
        double Weight { get; set; }
    }
}
