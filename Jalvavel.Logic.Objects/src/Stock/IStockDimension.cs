/*
 * Length and width of stock, plus an optional plate offcut id and name.
 */
namespace Jalvavel.Logic.Objects.Stock
{
    public interface IStockDimension
    {
        double Length { get; set; }
        double Width { get; set; }
        int? PlateOffcutId { get; set; }
        string PlateOffcutName { get; set; }
    }
}
