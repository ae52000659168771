using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Objects.Stock;
/// <summary>
/// Interface décrivant toutes les caractéristiques d'un <see cref="Logic.Objects.Stock.Tracking"/>.
/// </summary>
/// <seealso cref="ICharacteristics" />
/// <seealso cref="ITrackingSave" />
/// <seealso cref="Tracking"/>
public interface ITrackingCharacteristics : ICharacteristics
{
    /// <inheritdoc cref="Tracking.Number"/>
    string TrackingNumber { get; set; }

    /// <inheritdoc cref="Tracking.LocationId"/>
    public int LocationId { get; set; }
}
