/*
 * Describes a nested bar in handling as a plain property bag with no behavior: processing and bar
 * ids, job number and cutting sheet, profile, material, treatment and painting details, length and
 * remnant length, an optional width, bar quantity, next workstation, tracking id, warehouse and
 * storage location.
 */
using Jalvavel.Logic.Objects.Handling.Interfaces;

namespace Jalvavel.Logic.Objects.Handling
{
    public class HandlingNestingEntity : IHandlingNestingEntity
    {

        #region Properties

        public int ProcessingId { get; set; }

        public int BarId { get; set; }

        public string JobNumber { get; set; }

        public string CuttingSheet { get; set; }

        public int Number { get; set; }

        public int ProfileId { get; set; }

        public string ProfileName { get; set; }

        public int MaterialId { get; set; }

        public string MaterialName { get; set; }

        public int TreatmentId { get; set; }

        public string TreatmentName { get; set; }

        public int PaintingId { get; set; }

        public string PaintingName { get; set; }

        public double Length { get; set; }

        public double RemnantLength { get; set; }

        /// <summary>
        /// Width is nullable while Length and RemnantLength are not, so a missing width stays null
        /// instead of reading as 0.
        /// </summary>
        public double? Width { get; set; }

        public int BarQuantity { get; set; }

        public string NextWorkstation { get; set; }

        public string TrackingId { get; set; }

        public string Warehouse { get; set; }

        public string StorageLocation { get; set; }

        #endregion
    }
}
