/*
 * Flat feedback row for one production entity: sent flag, processing and entity identifiers,
 * feedback entity type, job number, cutting sheet, number, profile, material, treatment and
 * painting as identifier and name pairs, length, bar quantity and next workstation.
 */
using ZalneBex.Enums.Feedback;

namespace Jalvavel.Logic.Objects.Feedback.Interfaces
{
    public interface IViewFeedbackMan : ILogicObject
    {
        bool Sent { get; set; }
        int ProcessingId { get; set; }
        int ProductionEntityId { get; set; }
        FeedbackEntityType Type { get; set; }
        string JobNumber { get; set; }

        string CuttingSheet { get; set; }

        int Number { get; set; }

        int ProfileId { get; set; }

        string ProfileName { get; set; }

        int MaterialId { get; set; }

        string MaterialName { get; set; }

        int TreatmentId { get; set; }

        string TreatmentName { get; set; }

        int PaintingId { get; set; }

        string PaintingName { get; set; }
        double Length { get; set; }
        int BarQuantity { get; set; }

        string NextWorkstation { get; set; }
    }
}
