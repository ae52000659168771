/*
 * Describes a plate offcut by name, length and width, optional weight, a Reusable value, profile
 * and material identifiers, optional treatment and a tracking number.
 */
namespace Jalvavel.Logic.Objects.Nesting
{
    /// <summary>
    /// The PlateOffcut interface
    /// </summary>
    public interface IPlateOffcut : ILogicObject
    {
        #region SQL PROPERTIES

        int Id { get; set; }

        string Name { get; set; }

        double Length { get; set; }
        double Width { get; set; }
        double? Weight { get; set; }

        /// <summary>
        /// Reusable is an int, not a bool.
        /// </summary>
        int Reusable { get; set; }

        int ProfileId { get; set; }
        int MaterialId { get; set; }
        int? TreatmentId { get; set; }

        string TrackingNumber { get; set; }        

        #endregion
    }
}
