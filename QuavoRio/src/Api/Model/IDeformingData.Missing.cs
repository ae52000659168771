
namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece (no file holds it): camber, shortening and angles of a part.
    /// </summary>
    public interface IDeformingData : ITekla
    {
        double Angle { get; set; }
        double Angle2 { get; set; }
        double Cambering { get; set; }
        double Shortening { get; set; }
    }
}
