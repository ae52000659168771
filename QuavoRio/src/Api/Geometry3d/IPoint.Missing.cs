
namespace QuavoRio.Api.Geometry3d
{
    /// <summary>
    /// Written piece (no file holds it): a 3D point, as TPoint and the versions' points implement it.
    /// </summary>
    public interface IPoint : ITekla
    {
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }
    }
}
