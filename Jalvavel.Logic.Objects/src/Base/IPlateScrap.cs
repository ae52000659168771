/*
 * Plate scrap settings per company, with thickness and scrap length and width all nullable so each
 * may stay unset.
 */
namespace Jalvavel.Logic.Objects.Base
{
    public interface IPlateScrap : ILogicObject
    {
        int Id { get; set; }
        int CompanyId { get; set; }
        double? Thickness { get; set; }
        double? ScrapLength { get; set; }
        double? ScrapWidth { get; set; }
    }
}
