namespace Jalvavel.Logic.Objects.Stock;

/// <summary>
/// Interface décrivant un l'origine d'un <see cref="ITracking"/>.
/// </summary>
/// <seealso cref="ILogicObject" />
public interface ITrackingOrigin : ILogicObject
{
    /// <summary>
    /// Gets or sets ID de l'origine
    /// </summary>
    /// <value>
    /// The identifier.
    /// </value>
    int TrackingId { get; set; }

    /// <summary>
    /// Id of the origin batch that TrackingIdOrigin points to.
    /// </summary>
    int TrackingIdOriginId { get; set; }
        
    /// <summary>
    /// Gets or sets de l'origine
    /// </summary>
    /// <value>
    /// The tracking.
    /// </value>
    ITracking TrackingIdOrigin { get; set; }
}
