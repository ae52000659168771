/*
 * Describes one stock label for a report, with identifier, Guid string, type and keys, name and
 * text, QR code data, code, quantity, optional stock article, location and plate offcut links, and
 * optional dimensions and weight.
 */
namespace Jalvavel.Logic.Objects.Base
{
    public interface IReportStockLabel : ILogicObject
    {
        int Id { get; set; }

        string Guid { get; set; }

        string Type { get; set; }

        int Key { get; set; }

        int? Key1 { get; set; }
        string Name { get; set; }

        string Text { get; set; }

        /// <summary>
        /// Typed as object, so consumers must know the concrete payload type to read it.
        /// </summary>
        object QRCodeData { get; set; }

        string Code { get; set; }

        int Quantity { get; set; }

        int? StockarticleId { get; set; }

        int? LocationId { get; set; }

        double? Length { get; set; }

        double? Width { get; set; }

        double? Weight { get; set; }

        int? PlateOffcutId { get; set; }
    }
}
