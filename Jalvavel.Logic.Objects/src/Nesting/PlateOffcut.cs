/*
 * Plain data holder for a plate offcut: id, name, length, width, optional weight, a reuse
 * indicator, profile and material ids, optional treatment id and tracking number.
 */
using ValvoNia.Base;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Nesting
{
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}, Length={this.Length}, Width={this.Width}, ProfileId={this.ProfileId}, MaterialId={this.MaterialId}, TreatmentId={this.TreatmentId}")]
    public class PlateOffcut : IPlateOffcut
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public double Length { get; set; }

        public double Width { get; set; }

        public double? Weight { get; set; }

        /// <summary>
        /// Reusable is an int rather than a bool, so nothing here restricts its values.
        /// </summary>
        public int Reusable { get; set; }

        public int ProfileId { get; set; }

        public int MaterialId { get; set; }

        public int? TreatmentId { get; set; }

        public string TrackingNumber { get; set; }
    }
}
