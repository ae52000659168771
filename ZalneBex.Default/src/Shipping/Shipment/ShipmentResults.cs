/*
 * Holds the result shape for shipment dashboard cards. It carries a shipment's identity, dates,
 * status and project, plus its drawings, phases and jobs as Id, Name and Count tuples.
 */
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.Shipping.Shipment;

public class ShipmentResults
{
    public sealed record ForDashBoardCards(
        int Id,
        string Name,
        DateTime? StartDate,
        DateTime? EndDate,
        ShipmentStatusEntity Status,
        int ProjectId,
        string ProjectName,

        List<(int Id, string Name, int Count)> Drawings,
        List<(int Id, string Name, int Count)> Phases,
        List<(int Id, string Name, int Count)> Jobs,
        string AdditionalData)
    {
        /// <summary>
        /// Leaves the text fields null and the status Pending. Each tuple list starts empty but is
        /// never null.
        /// </summary>
        public ForDashBoardCards()
            : this(0, null, null, null, ShipmentStatusEntity.Pending, 0, null,
                new List<(int Id, string Name, int Count)>(),
                new List<(int Id, string Name, int Count)>(),
                new List<(int Id, string Name, int Count)>(),
                null)
        {
        }
    }
}
