using System;
using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Objects.Ship
{
    /// <summary>
    /// A shipping unit with planning dates and a status; ProjectId is nullable here, unlike on
    /// packages and shipments.
    /// </summary>
    public interface ICarriage: ILogicObject
    {
        int Id { get; set; }

        string Name { get; set; }

        /// <summary>
        /// Nullable: a carriage may have no forecast departure yet.
        /// </summary>
        DateTime? DepartureForecastDate { get; set; }

        DateTime? PreparationDate { get; set; }

        /// <summary>
        /// Values values are Open (1) and Closed (2), Ready for delivery (3) and Delivered (4)
        /// </summary>
        PackageStatus Status { get; set; }

        int? DrawingId { get; set; }

        string DrawingName { get; set; }

        int? ProjectId { get; set; }

        string ProjectName { get; set; }
    }
}
