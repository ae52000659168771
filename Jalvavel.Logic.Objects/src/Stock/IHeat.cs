/*
 * Describes a heat number and its check number, tied to exactly one tracking id.
 */
namespace Jalvavel.Logic.Objects.Stock
{
    public interface IHeat : ILogicObject
    {
        int Id { get; set; }
        string Number { get; set; }
        int TrackingId { get; set; }

        string CheckNumber { get; set; }
    }
}
