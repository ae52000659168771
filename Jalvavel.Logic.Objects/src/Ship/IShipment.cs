using System;
using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Objects.Ship
{
    /// <summary>
    /// A shipment of products; it always belongs to a project since ProjectId is not nullable.
    /// </summary>
    public interface IShipment: ILogicObject
    {
        int Id { get; set; }

        string Name { get; set; }

        /// <summary>
        /// Nullable: a shipment may have no forecast departure yet.
        /// </summary>
        DateTime? DepartureForecastDate { get; set; }

        DateTime? PreparationDate { get; set; }

        /// <summary>
        /// Values values are Open (1) and Closed (2), Ready for delivery (3) and Delivered (4)
        /// </summary>
        PackageStatus Status { get; set; }

        /// <summary>
        /// Nullable: a shipment may not be tied to one drawing.
        /// </summary>
        int? DrawingId { get; set; }

        string DrawingName { get; set; }

        int ProjectId { get; set; }

        string ProjectName { get; set; }
    }
}
