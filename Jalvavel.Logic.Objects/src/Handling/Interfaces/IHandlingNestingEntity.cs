/*
 * Flat row describing a nested bar for handling: processing and bar identifiers, job number,
 * cutting sheet, number, profile, material, treatment and painting as identifier and name pairs,
 * lengths, bar quantity, next workstation, tracking identifier, warehouse and storage location.
 */
namespace Jalvavel.Logic.Objects.Handling.Interfaces
{
    public interface IHandlingNestingEntity : ILogicObject
    {
        int ProcessingId { get; set; }

        int BarId { get; set; }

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

        double RemnantLength { get; set; }

        /// <summary>
        /// Width is the only nullable number, so it can be unset while both lengths are plain
        /// doubles.
        /// </summary>
        double? Width { get; set; }

        int BarQuantity { get; set; }

        string NextWorkstation { get; set; }

        string TrackingId { get; set; }

        string Warehouse { get; set; }

        string StorageLocation { get; set; }
    }
}
